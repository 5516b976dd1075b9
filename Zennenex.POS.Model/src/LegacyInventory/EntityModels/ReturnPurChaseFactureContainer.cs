using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// represents the return purchase facture container
    /// </summary>
    public class ReturnPurchaseFactureContainer : IEquatable<ReturnPurchaseFactureContainer> ,
        IBaseEntity                                   
    {
        #region Properties

        /// <summary>
        /// gets the primary key
        /// </summary>
        [Column("RETURN_PURCHASE_FACTURE_CONTAINER_ID")]
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// gets the foreign key
        /// </summary>
        [Column("RETURN_PURCHASE_FACTURE_ID")]
        public int ReturnPurchaseFactureId { get; set; }

        /// <summary>
        /// gets the row number
        /// </summary>
        [Column("ROW_NUMBER_IN")]
        public int RowNumber { get; set; }

        /// <summary>
        /// gets the corresponding item Id
        /// </summary>
        [Column("ITEM_ID")]
        public int ItemId { get; set; }

        /// <summary>
        /// gets the inventory ID
        /// </summary>
        [Column("INVENTORY_ID")]
        public int? InventoryId { get; set; }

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
        /// gets or sets the branch ID on which this record was initially created
        /// </summary>
        public int? BranchId { get; set; }

        /// <summary>
        /// gets or sets the branchEntityId on which this record was initially created
        /// </summary>
        public int? BranchEntityId { get; set; }
        #endregion Properties

        #region Relations

        /// <summary>
        /// gets or sets the respective inventory instance
        /// </summary>
        public virtual Inventory Inventory { get; set; }

        /// <summary>
        /// gets or sets the respected item instance
        /// </summary>
        public virtual Item Item { get; set; }

        /// <summary>
        /// gets or sets the related return puchase facture
        /// </summary>
        public virtual ReturnPurchaseFacture ReturnPurchaseFacture { get; set; }

        #endregion //Relations

        #region Method

        /// <summary>
        /// Indicates whether the current return purchase facture container is equal to an 
        /// other return purchase facture container object.
        /// </summary>
        /// <param name="other">An object to compare with the current
        /// object</param>
        /// <returns> true if the current ReturnPurchaseFactureContainer is equal to the other parameter; 
        /// otherwise, false</returns>
        public bool Equals(ReturnPurchaseFactureContainer other)
        {
            // Both Id and ItemId must match for two return lines to be equal.
            return this.Id == other.Id && this.ItemId == other.ItemId;
        }

        #endregion //Method

        #region Properties

        /// <summary>
        /// gets the relation for unit relaated to the item
        /// </summary>
        [NotMapped] public int UnitRelation { get; set; }

        /// <summary>
        /// gets primary unitname of the current item
        /// </summary>
        public string ItemPrimaryUnitName => (this.Item == null || this.Item.PrimaryUnit == null) ? 
                                             "--" : this.Item.PrimaryUnit.Name;

        /// <summary>
        /// gets the current item secondary unit name
        /// </summary>
        public string ItemSecondaryUnitName => (this.Item == null || this.Item.SecondaryUnit == null) 
                                                ? "--" : 
                                                this.Item.SecondaryUnit.Name;

        /// <summary>
        /// gets item name
        /// </summary>
        public string ItemName => (this.Item == null || this.Item.Name == null) 
                                    ? "--" : this.Item.Name;

        /// <summary>
        /// gets price of container
        /// </summary>
        public int Price
        {
            // UnitRelation is not mapped and must be set by the caller before reading Price. While
            // it is 0, only the primary quantity is priced.
            get
            {
                // A zero relation jumps to the catch block, which prices the primary quantity
                // only.
                try
                {
                    // Division of a double by zero would not throw. This check is what sends a
                    // zero relation to the fallback.
                    if (this.UnitRelation == 0)
                        throw new DivideByZeroException();

                    // Same formula as a purchase line. With price 1000, quantity 2, secondary 3
                    // and relation 4: 2000 + 3×1000/4 = 2750, truncated to int.
                    var containerPrice = (int)(this.PrimaryUnitPrice * this.PrimaryQuantity +
                                               (this.SecondaryQuantity * this.PrimaryUnitPrice / this.UnitRelation));

                    // The discount is taken once from the line total. For example, 2750 − 100 =
                    // 2650.
                    if (this.DiscountPrice != 0)
                        containerPrice -= this.DiscountPrice;

                    // The return amount is based on the line's own stored unit price, not on the
                    // source purchase line.
                    return containerPrice;
                }
                catch (DivideByZeroException)
                {
                    // Fallback for UnitRelation 0. With the numbers above it gives 2000 − 100 =
                    // 1900.
                    var containerPrice = this.PrimaryUnitPrice * this.PrimaryQuantity;

                    // The same whole-line discount is applied as in the normal path.
                    if (this.DiscountPrice != 0)
                        containerPrice -= this.DiscountPrice;
                    // May be negative when the discount exceeds the primary-only total.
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
