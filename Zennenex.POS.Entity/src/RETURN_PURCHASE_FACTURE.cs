/*
 * Holds a purchase-return header: its number, financial year, optional purchase facture id, buyer
 * account, owner, dates, discount, payment state and the inventory and accounting save state. Its
 * lines sit in RETURN_PURCHASE_FACTURE_CONTAINER, which the constructor starts empty so lines can
 * be added right after construction. No property validates or computes anything, so the code that
 * fills the record must keep its values consistent.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{

    public partial class RETURN_PURCHASE_FACTURE
    {
        public RETURN_PURCHASE_FACTURE()
        {
            this.RETURN_PURCHASE_FACTURE_CONTAINER = new HashSet<RETURN_PURCHASE_FACTURE_CONTAINER>();
        }

        public int RETURN_PURCHASE_FACTURE_ID { get; set; }
        public int FINANCIAL_YEAR_ID { get; set; }
        /// <summary>
        /// Nullable, so a return can exist with no purchase facture id.
        /// </summary>
        public Nullable<int> PURCHASE_FACTURE_ID { get; set; }
        public int RETURN_PURCHASE_FACTURE_NUMBER_IN { get; set; }
        public int RETURN_PURCHASE_FACTURE_BUYER_ACCOUNT_ID { get; set; }
        public int RETURN_PURCHASE_FACTURE_OWNER_ID { get; set; }
        public Nullable<System.DateTime> RETURN_PURCHASE_FACTURE_TIMEDATE_DT { get; set; }
        public Nullable<int> RETURN_PURCHASE_FACTURE_DISCOUNT_IN { get; set; }
        /// <summary>
        /// A Nullable&lt;bool&gt; has three states: true, false or null. Readers must handle null
        /// separately from false.
        /// </summary>
        public Nullable<bool> RETURN_PURCHASE_FACTURE_IS_PAID_BL { get; set; }
        public Nullable<System.DateTime> RETURN_PURCHASE_FACTURE_PAID_TIMEDATE_DT { get; set; }
        public string RETURN_PURCHASE_FACTURE_DESCRIPTION_VC { get; set; }
        /// <summary>
        /// Each save flag sits beside a nullable date, and nothing here keeps them in step, so a
        /// true flag with a null date can be stored.
        /// </summary>
        public Nullable<bool> IsInventorySaved { get; set; }
        public Nullable<System.DateTime> InventorySaveDate { get; set; }
        public Nullable<bool> IsAccountingSaved { get; set; }
        public Nullable<System.DateTime> AccountingSaveDate { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }

        public virtual ACCOUNT ACCOUNT { get; set; }
        public virtual Branches Branches { get; set; }
        public virtual FINANCIAL_YEAR FINANCIAL_YEAR { get; set; }
        public virtual PURCHASE_FACTURE PURCHASE_FACTURE { get; set; }
        public virtual ICollection<RETURN_PURCHASE_FACTURE_CONTAINER> RETURN_PURCHASE_FACTURE_CONTAINER { get; set; }
        public virtual USERS USERS { get; set; }
    }
}
