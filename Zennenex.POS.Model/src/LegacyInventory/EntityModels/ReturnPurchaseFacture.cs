using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;
using Zennenex.Utility.Extenstion;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// A return against a purchase. PurchaseFactureId is nullable, so a return may stand without a
    /// source facture.
    /// </summary>
    public class ReturnPurchaseFacture : IEquatable<ReturnPurchaseFacture>,
                                         IBaseEntity
    {
        #region Constructors

        /// <summary>
        /// Containers start empty so that lines can be added before the return is saved.
        /// </summary>
        public ReturnPurchaseFacture()
        {
            this.ReturnPurchaseFactureContainers = new HashSet<ReturnPurchaseFactureContainer>();
        }

        #endregion //Constructors

        #region Properties 

        /// <summary>
        /// gets primary key
        /// </summary>
        [Column("RETURN_PURCHASE_FACTURE_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// gets foreign key
        /// </summary>
        [Column("FINANCIAL_YEAR_ID")]
        public int FinancialYearId { get; set; }

        /// <summary>
        /// gets foreign key
        /// </summary>
        [Column("PURCHASE_FACTURE_ID")]
        public int? PurchaseFactureId { get; set; }

        /// <summary>
        /// gets primary purchasePurchase Serial Number
        /// </summary>
        [Column("RETURN_PURCHASE_FACTURE_NUMBER_IN")]
        public int SerialNumber { get; set; }

        /// <summary>
        /// gets the BUYER Account Id as a foreign key
        /// </summary>
        [Column("RETURN_PURCHASE_FACTURE_BUYER_ACCOUNT_ID")]
        public int BuyerAccountId { get; set; }

        /// <summary>
        /// gets the userId foreign key
        /// </summary>
        [Column("RETURN_PURCHASE_FACTURE_OWNER_ID")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// gets the datTIME
        /// </summary>
        [Column("RETURN_PURCHASE_FACTURE_TIMEDATE_DT")]
        public DateTime? Date { get; set; }

        /// <summary>
        /// gets the discount if any
        /// </summary>
        [Column("RETURN_PURCHASE_FACTURE_DISCOUNT_IN")]
        public int? DiscountPrice { get; set; }

        /// <summary>
        /// gets the pay_off status
        /// </summary>
        [Column("RETURN_PURCHASE_FACTURE_IS_PAID_BL")]
        public bool? IsPaidOff { get; set; }

        /// <summary>
        /// gets payoff date time
        /// </summary>
        [Column("RETURN_PURCHASE_FACTURE_PAID_TIMEDATE_DT")]
        public DateTime? PayoffDate { get; set; }

        /// <summary>
        /// gets description of current facture if any
        /// </summary>
        [Column("RETURN_PURCHASE_FACTURE_DESCRIPTION_VC")]
        [StringLength(2000)]
        public string Descriptions { get; set; }

        /// <summary>
        /// gets or sets that if this purchase facture is saved
        /// to the stock
        /// </summary>
        public bool IsInventorySaved { get; set; }

        /// <summary>
        /// gets or sets the shipping date
        /// </summary>
        public DateTime? InventorySaveDate { get; set; }

        /// <summary>
        /// gets or sets that if this purchase facture is saved
        /// to the accounting
        /// </summary>
        public bool IsAccountingSaved { get; set; }

        /// <summary>
        /// gets or sets the invoice date
        /// </summary>
        public DateTime? AccountingSaveDate { get; set; }

        #region Relations

        /// <summary>
        /// gets or sets the related purchase facture
        /// </summary>
        public virtual PurchaseFacture PurchaseFacture { get; set; }

        /// <summary>
        /// gets or sets the branch ID on which this record was initially created
        /// </summary>
        public int? BranchId { get; set; }

        /// <summary>
        /// gets or sets the branchEntityId on which this record was initially created
        /// </summary>
        public int? BranchEntityId { get; set; }

        /// <summary>
        /// gets or sets the related return purchase facture containers
        /// </summary>
        public virtual ICollection<ReturnPurchaseFactureContainer> ReturnPurchaseFactureContainers { get; set; }

        #endregion //Relations
        #endregion Properties

        #region Method

        /// <summary>
        /// Indicates whether the current return purchase facture is equal to an 
        /// other return purchase facture object.
        /// </summary>
        /// <param name="other">An object to compare with the current
        /// object</param>
        /// <returns> true if the current ReturnPurchaseFacture is equal to the other parameter; 
        /// otherwise, false</returns>
        public bool Equals(ReturnPurchaseFacture other)
        {
            // Equality is by key alone. New unsaved returns with Id 0 all compare equal.
            return this.Id == other.Id;
        }


        /// <summary>
        /// gets the date presneted as localized
        /// </summary>
        public string DateString => this.Date.HasValue ? this.Date.Value.ToLocalizedString("YYYY/MM/DD") : "--";

        /// <summary>
        /// gets the inventory save date as a string representation
        /// </summary>
        public string InventorySaveDateString => this.InventorySaveDate.HasValue ? this.InventorySaveDate.Value.ToLocalizedString("YYYY/MM/DD") : "--";

        /// <summary>
        /// gets the accounting save date as a string
        /// representation
        /// </summary>
        public string AccountingSaveDateString => this.AccountingSaveDate.HasValue ? this.AccountingSaveDate.Value.ToLocalizedString("YYYY/MM/DD") : "--";

        /// <summary>
        /// gets the pay off date as a string
        /// representation
        /// </summary>
        public string PayoffDateString => this.PayoffDate.HasValue ? this.PayoffDate.Value.ToLocalizedString("YYYY/MM/DD") : "--";

        #endregion //Method
    }//class
}//ns
