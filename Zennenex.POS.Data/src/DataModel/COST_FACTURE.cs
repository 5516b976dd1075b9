/*
 * Records a cost facture header for a financial year, with its item lines and ware lines in two
 * collections that both start empty. Flag and date pairs record whether and when the inventory
 * save and the accounting save happened. The header links to an optional cost account, a branch
 * and two USERS references.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public class COST_FACTURE
    {
        public COST_FACTURE()
        {
            this.COST_FACTURE_CONTAINER_ITEM = new HashSet<COST_FACTURE_CONTAINER_ITEM>();
            this.COST_FACTURE_CONTAINER_WARE = new HashSet<COST_FACTURE_CONTAINER_WARE>();
        }
    
        public int COST_FACTURE_ID { get; set; }
        public int FINANCIAL_YEAR_ID { get; set; }
        public int COST_FACTURE_NUMBER_IN { get; set; }
        /// <summary>
        /// There is a single owner id but two USERS references, USERS and USERS1, and nothing in
        /// this class ties either reference to this id.
        /// </summary>
        public int COST_FACTURE_OWNER_ID { get; set; }
        public Nullable<int> COST_FACTURE_COST_ACCOUNT_ID { get; set; }
        public Nullable<System.DateTime> COST_FACTURE_TIMEDATE_DT { get; set; }
        public string COST_FACTURE_DESCRIPTION_VC { get; set; }
        /// <summary>
        /// Each save flag is paired with a date, but the two are set separately, so a true flag
        /// with a null date is possible.
        /// </summary>
        public Nullable<bool> IsInventorySaved { get; set; }
        public Nullable<System.DateTime> InventorySaveDate { get; set; }
        public Nullable<bool> IsAccountingSaved { get; set; }
        public Nullable<System.DateTime> AccountingSaveDate { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
    
        public virtual ACCOUNT ACCOUNT { get; set; }
        public virtual Branches Branches { get; set; }
        public virtual ICollection<COST_FACTURE_CONTAINER_ITEM> COST_FACTURE_CONTAINER_ITEM { get; set; }
        public virtual ICollection<COST_FACTURE_CONTAINER_WARE> COST_FACTURE_CONTAINER_WARE { get; set; }
        public virtual FINANCIAL_YEAR FINANCIAL_YEAR { get; set; }
        public virtual USERS USERS { get; set; }
        /// <summary>
        /// These are two distinct references of the same type, and assigning one does not change
        /// the other.
        /// </summary>
        public virtual USERS USERS1 { get; set; }
    }
}
