/*
 * Maps one formula line of a description: an item with its quantity in primary and secondary
 * units, and an optional source inventory. The display properties read the item and its unit names
 * through the Item navigation property. Equality also compares the item and source inventory, not
 * just Id.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class DescriptionFormula : IEquatable<DescriptionFormula>
    {
        [Column("DESCRIPTION_FORMULA_ID")]
        [Key]
        public int Id { get; set; }

        [Column("DESCRIPTION_ID")]
        public int DescriptionId { get; set; }

        [Column("ITEM_ID")]
        public int ItemId { get; set; }

        /// <summary>
        /// Nullable, so a formula line may name no source inventory, in which case SourceInventory
        /// stays null.
        /// </summary>
        [Column("SOURCE_INVENTORY_ID")]
        public int? SourceInventoryId { get; set; }

        [Column("ITEM_PRIMARY_QUANTITY_IN")]
        public int PrimaryQuantity { get; set; }

        [Column("ITEM_SECONDARY_QUANTITY_FL")]
        public double SecondaryQuantity { get; set; }


        public virtual Description Description { get; set; }
        public virtual Item Item { get; set; }
        public virtual Inventory SourceInventory { get; set; }


        /// <summary>
        /// Virtual, so a derived class may override it. Both unit-name properties return "--" when
        /// Item or the unit is missing.
        /// </summary>
        public virtual string ItemPrimaryUnitName 
        { 
            get 
            {
                return (this.Item == null || this.Item.PrimaryUnit == null) ? "--" : this.Item.PrimaryUnit.Name;
            } 
        }
        public virtual string ItemSecondaryUnitName
        {
            get
            {
                return (this.Item==null || this.Item.SecondaryUnit == null) ? "--" : this.Item.SecondaryUnit.Name;
            }
        }
        public string ItemName
        {
            get
            {
                // Checks only Item, so an item whose Name is null yields null, not "--".
                return (this.Item == null) ? "--" : this.Item.Name;
            }
        }

        /// <summary>
        /// All three values must match. Two nullable SourceInventoryId values that are both null
        /// count as equal, while null and 5 do not.
        /// </summary>
        public bool Equals(DescriptionFormula other)
        {
            return this.Id == other.Id && this.ItemId == other.ItemId && this.SourceInventoryId == other.SourceInventoryId;
        }
    }
}
