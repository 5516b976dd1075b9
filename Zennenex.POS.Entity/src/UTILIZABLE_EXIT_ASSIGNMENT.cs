/*
 * Holds the header of a numbered document within a financial year: its owner, cost account, time
 * and description, plus its rows in UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER, which the constructor
 * starts as an empty set. Two flag-and-date pairs cover inventory and accounting saving. The class
 * does not keep each flag in step with its date, so either one can be set without the other.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;

    public class UTILIZABLE_EXIT_ASSIGNMENT
    {
        public UTILIZABLE_EXIT_ASSIGNMENT()
        {
            this.UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER = new HashSet<UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER>();
        }

        public int UTILIZABLE_EXIT_ASSIGNMENT_ID { get; set; }
        /// <summary>
        /// These four ids are non-nullable ints, so on a new instance they read 0 until set.
        /// </summary>
        public int FINANCIAL_YEAR_ID { get; set; }
        public int UTILIZABLE_EXIT_ASSIGNMENT_NUMBER_IN { get; set; }
        public int UTILIZABLE_EXIT_ASSIGNMENT_OWNER_ID { get; set; }
        public int UTILIZABLE_EXIT_ASSIGNMENT_COST_ACCOUNT_ID { get; set; }
        public Nullable<System.DateTime> UTILIZABLE_EXIT_ASSIGNMENT_TIMEDATE_DT { get; set; }
        public string UTILIZABLE_EXIT_ASSIGNMENT_DESCRIPTION_VC { get; set; }
        public Nullable<bool> IsInventorySaved { get; set; }
        public Nullable<System.DateTime> InventorySaveDate { get; set; }
        public Nullable<bool> IsAccountingSaved { get; set; }
        public Nullable<System.DateTime> AccountingSaveDate { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
    
        public virtual ACCOUNT ACCOUNT { get; set; }
        public virtual Branches Branches { get; set; }
        public virtual FINANCIAL_YEAR FINANCIAL_YEAR { get; set; }
        public virtual USERS USERS { get; set; }
        public virtual System.Collections.Generic.ICollection<UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER> UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER { get; set; }
    }
}
