using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;
using Zennenex.Utility.Extenstion;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// Purchase facture entity class
    /// </summary>        
    /// <remarks>
    /// all the relations has been added
    /// none the less , <see cref="SellerAccountId"/>
    /// , and <see cref="ItemRequests"/> denote 
    /// un code first releations
    /// <see cref="ItemRequests"/> mainatined for any
    /// items which this facture satisfies
    /// </remarks>
    public class PurchaseFacture : IEquatable<PurchaseFacture>,
                                   IBaseEntity
    {
        #region Constructors

        /// <summary>
        /// Both collections start empty so that lines can be added before saving. ItemRequests is
        /// left null and must be set before use.
        /// </summary>
        public PurchaseFacture()
        {
            this.PurchaseFactureContainers = new HashSet<PurchaseFactureContainer>();
            this.ReturnPurchaseFactureContainers = new HashSet<ReturnPurchaseFacture>();
        }

        #endregion //Constructors

        #region Properties

        /// <summary>
        /// gets primary key
        /// </summary>
        [Column("PURCHASE_FACTURE_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// gets foregin key 
        /// </summary>
        [Column("FINANCIAL_YEAR_ID")]
        public int FinancialYearId { get; set; }

        /// <summary>
        /// gets or sets respected purchase facture serial number
        /// </summary>
        [Column("PURCHASE_FACTURE_NUMBER_IN")]
        public int SerialNumber { get; set; }

        /// <summary>
        /// gets or sets the date
        /// </summary>
        [Column("PURCHASE_FACTURE_TIMEDATE_DT")]
        public DateTime? Date { get; set; }

        /// <summary>
        /// gets or sets the userId foreign key
        /// </summary>
        [Column("PURCHASE_FACTURE_OWNER_ID")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// gets or sets the account foreign key
        /// for seller
        /// </summary>
        [Column("PURCHASE_FACTURE_SELLER_ACCOUNT_ID")]
        public int SellerAccountId { get; set; }

        /// <summary>
        /// gets or sets the respected facture total amount 
        /// of discount
        /// </summary>
        [Column("PURCHASE_FACTURE_DISCOUNT_IN")]
        public int? DiscountPrice { get; set; }

        /// <summary>
        /// gets or sets how facture is in status of pay off
        /// </summary>
        [Column("PURCHASE_FACTURE_IS_PAID_BL")]
        public bool IsPaidOff { get; set; }

        /// <summary>
        /// gets or sets the date when facture has been paid
        /// </summary>
        [Column("PURCHASE_FACTURE_PAID_TIMEDATE_DT")]
        public DateTime? PayOffDate { get; set; }

        /// <summary>
        /// gets or sets the description of respected
        /// purchase facture if any
        /// </summary>
        [Column("PURCHASE_FACTURE_DESCRIPTION_VC")]
        [StringLength(2000)]
        public string Descriptions { get; set; }

        /// <summary>
        /// gets or sets the ecventual transportation costs
        /// </summary>
        [Column("PURCHASE_FACTURE_TransportationCost_IN")]
        public int? TransportationCost { get; set; }

        /// <summary>
        /// gets or sets that is purchase facture is saved
        /// to inventory which means is purchase facture was fully
        /// approved
        /// </summary>
        public bool IsInventorySaved { get; set; }

        /// <summary>
        /// gets or sets the date when purchase facture is saved
        /// </summary>
        public DateTime? InventorySaveDate { get; set; }

        /// <summary>
        /// gets or sets how is the purchase facture editied at all
        /// . this value describes that if meanwhile changes were
        /// applied afterSAVE state
        /// i.e it is the same as <see cref="IsInventorySaved"/>
        /// only meant to be consistent with other code
        /// </summary>
        public bool IsAccountingSaved { get; set; }

        /// <summary>
        /// gets or sets the date when purchase facture is edited
        /// </summary>
        public DateTime? AccountingSaveDate { get; set; }

        /// <summary>
        /// gets or sets the branch ID on which this record was initially created
        /// </summary>
        public int? BranchId { get; set; }

        /// <summary>
        /// gets or sets the branchEntityId on which this record was initially created
        /// </summary>
        public int? BranchEntityId { get; set; }

        #region  Relations

        /// <summary>
        /// gets or sets the facture containers
        /// </summary>
        public virtual ICollection<PurchaseFactureContainer> PurchaseFactureContainers { get; set; }

        /// <summary>
        /// gets or sets the returned containers
        /// </summary>
        public virtual ICollection<ReturnPurchaseFacture> ReturnPurchaseFactureContainers { get; set; }

        /// <summary>
        ///  gets or sets the item requests 
        /// </summary>
        public virtual ICollection<ItemRequest> ItemRequests { get; set; }



        #endregion  //Relations
        #endregion Properties

        #region Method

        /// <summary>
        /// Indicates whether the current purchase facture is equal to an 
        /// other purchase facture object.
        /// </summary>
        /// <param name="other">An object to compare with the current
        /// object</param>
        /// <returns> true if the current PurchaseFacture is equal to the other parameter; 
        /// otherwise, false</returns>
        public bool Equals(PurchaseFacture other)
        {
            // Equality is by key alone. Two unsaved factures both with Id 0 compare equal.
            return this.Id == other.Id;
        }
        #endregion //Method

        #region Properties

        /// <summary>
        /// gets the date presneted as localized
        /// </summary>
        public string DateString => this.Date.HasValue ? this.Date.Value.ToLocalizedString("YYYY/MM/DD") : "--";

        /// <summary>
        /// Uses the same "YYYY/MM/DD" pattern as DateString, and gives "--" when no inventory save
        /// date is set.
        /// </summary>
        public string InventorySaveDateString => this.InventorySaveDate.HasValue ? this.InventorySaveDate.Value.ToLocalizedString("YYYY/MM/DD") : "--";

        /// <summary>
        /// Gives "--" until the accounting save date is set.
        /// </summary>
        public string AccountingSaveDateString => this.AccountingSaveDate.HasValue ? this.AccountingSaveDate.Value.ToLocalizedString("YYYY/MM/DD") : "--";

        /// <summary>
        /// Gives "--" while the facture is unpaid or the pay-off date is unknown.
        /// </summary>
        public string PayOffDateString => this.PayOffDate.HasValue ? this.PayOffDate.Value.ToLocalizedString("YYYY/MM/DD") : "--";

        #endregion //Properties        
    }//class
}//ns
