/*
 * Represents a cost facture: a numbered header in one financial year, with an owner id, an
 * optional cost account and a date, carrying its own item rows and ware rows. Separate flag and
 * date pairs record whether and when the facture was saved to inventory and to accounting. The
 * constructor starts both row sets empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class COST_FACTURE
    {
        public COST_FACTURE()
        {
            this.COST_FACTURE_CONTAINER_ITEM = new HashSet<COST_FACTURE_CONTAINER_ITEM>();
            this.COST_FACTURE_CONTAINER_WARE = new HashSet<COST_FACTURE_CONTAINER_WARE>();
        }
    
        public int COST_FACTURE_ID { get; set; }
        public int FINANCIAL_YEAR_ID { get; set; }
        public int COST_FACTURE_NUMBER_IN { get; set; }
        public int COST_FACTURE_OWNER_ID { get; set; }
        public Nullable<int> COST_FACTURE_COST_ACCOUNT_ID { get; set; }
        public Nullable<System.DateTime> COST_FACTURE_TIMEDATE_DT { get; set; }
        public string COST_FACTURE_DESCRIPTION_VC { get; set; }
        /// <summary>
        /// Each saved flag is nullable, so null, false and true are three separate states, and its
        /// date is a separate nullable value that nothing in this class keeps in step with the
        /// flag.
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
        public virtual USERS USERS1 { get; set; }
    }
}
