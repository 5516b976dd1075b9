using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// One line of a purchase facture: an item bought into an inventory, with its quantity in
    /// primary and secondary units, its unit price and its discount.
    /// </summary>
    public class PurchaseFactureContainer : IEquatable<PurchaseFactureContainer> ,
        IBaseEntity                            
    {
        /// <summary>
        /// gets primary hey
        /// </summary>
        [Column("PURCHASE_FACTURE_CONTAINER_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// gets foreign  key 
        /// </summary>
        [Column("PURCHASE_FACTURE_ID")]
        public int PurchaseFactureId { get; set; }

        /// <summary>
        /// gets respected row number
        /// </summary>
        [Column("ROW_NUMBER_IN")]
        public int RowNumber { get; set; }

        /// <summary>
        /// gets the item Id
        /// </summary>
        [Column("ITEM_ID")]
        public int ItemId { get; set; }

        /// <summary>
        /// gets the inventory Id
        /// </summary>
        [Column("INVENTORY_ID")]
        public int InventoryId { get; set; }

        /// <summary>
        /// gets the primary quantity
        /// </summary>
        [Column("ITEM_PRIMARY_QUANTITY_IN")]
        public int PrimaryQuantity { get; set; }

        /// <summary>
        /// gets the secondary quantity
        /// </summary>
        [Column("ITEM_SECONDARY_QUANTITY_FL")]
        public double SecondaryQuantity { get; set; }

        /// <summary>
        /// gets the primary unit
        /// </summary>
        [Column("ITEM_PRIMARY_UNIT_PRICE_IN")]
        public int PrimaryUnitPrice { get; set; }

        /// <summary>
        /// gets the item discount
        /// </summary>
        [Column("ITEM_DISCOUNT_IN")]
        public int DiscountPrice { get; set; }

        /// <summary>
        /// gets item description if any
        /// </summary>
        [Column("ITEM_DESCRIPTION_VC")]
        [StringLength(2000)]
        public string Descriptions { get; set; }

        /// <summary>
        /// gets the item tax.
        /// </summary>
        [Column("ITEM_Tax_IN")]
        public int? ItemTax { get; set; }

        /// <summary>
        /// gets or sets the branch ID on which this record was initially created
        /// </summary>
        public int? BranchId { get; set; }

        /// <summary>
        /// gets or sets the branchEntityId on which this record was initially created
        /// </summary>
        public int? BranchEntityId { get; set; }
        #region Relations

        /// <summary>
        /// gets or sets the respected inventory instance
        /// </summary>
        public virtual Inventory Inventory { get; set; }

        /// <summary>
        /// gets or sets the item instance
        /// </summary>
        public virtual Item Item { get; set; }

        /// <summary>
        /// gets or sets the respected
        /// </summary>
        public virtual PurchaseFacture PurchaseFacture { get; set; }

        #endregion //Relations

        /// <summary>
        /// Indicates whether the current facture container is equal to an 
        /// other facture container object.
        /// </summary>
        /// <param name="other">An object to compare with the current
        /// object</param>
        /// <returns> true if the current PurchaseFactureContainer is equal to the other parameter; 
        /// otherwise, false</returns>
        public bool Equals(PurchaseFactureContainer other)
        {
            // Both Id and ItemId must match, so changing a line's item makes it unequal to its
            // stored copy.
            return this.Id == other.Id && this.ItemId == other.ItemId;
        }

        #region Properties

        /// <summary>
        /// gets the relation for unit relaated to the item
        /// </summary>
        [NotMapped] public int UnitRelation { get; set; }

        /// <summary>
        /// gets primary unitname of the current item
        /// </summary>
        public string ItemPrimaryUnitName => (this.Item == null || this.Item.PrimaryUnit == null) ? "--" : this.Item.PrimaryUnit.Name;

        /// <summary>
        /// gets the current item secondary unit name
        /// </summary>
        public string ItemSecondaryUnitName => (this.Item == null || this.Item.SecondaryUnit == null) ? "--" : this.Item.SecondaryUnit.Name;

        /// <summary>
        /// gets item name
        /// </summary>
        public string ItemName => (this.Item == null || this.Item.Name == null) ? "--" : this.Item.Name;

        /// <summary>
        /// gets price of container
        /// </summary>
        public int Price
        {
            // UnitRelation is not mapped. It must be set by the caller from the item's unit
            // relation before reading Price, or the secondary quantity is ignored.
            get
            {
                // A zero relation is routed to the catch block below, which prices the primary
                // quantity only.
                try
                {
                    // Without this check the double division would give Infinity or NaN rather
                    // than throw, and the int cast would then give an undefined result.
                    if (this.UnitRelation == 0)
                        throw new DivideByZeroException();

                    // Price is primary price × primary quantity plus the secondary quantity priced
                    // as a share of a primary unit. For example, with price 1000, quantity 2,
                    // secondary 3 and relation 4: 2000 + 750 = 2750. The cast truncates any
                    // fraction toward zero.
                    var containerPrice = (int)(this.PrimaryUnitPrice * this.PrimaryQuantity +
                                               (this.SecondaryQuantity * this.PrimaryUnitPrice / this.UnitRelation));

                    // The discount is a whole-line amount, not a per-unit one. With a discount of
                    // 100, the example above gives 2650.
                    if (this.DiscountPrice != 0)
                        containerPrice -= this.DiscountPrice;

                    return containerPrice;
                }
                catch (DivideByZeroException)
                {
                    // Fallback when UnitRelation is 0. The secondary quantity is ignored, so the
                    // example gives 2000 − 100 = 1900.
                    var containerPrice = this.PrimaryUnitPrice * this.PrimaryQuantity;

                    if (this.DiscountPrice != 0)
                        containerPrice -= this.DiscountPrice;
                    return containerPrice;
                }
            }
        }

        /// <summary>
        /// gets the inventory name
        /// </summary>
        public string InventoryName => (this.Inventory == null || this.Inventory.Name == null) ? "--" : this.Inventory.Name;

        #endregion //Properties

    }//class
}//ns
