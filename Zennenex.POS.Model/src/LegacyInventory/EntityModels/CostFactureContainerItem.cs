/*
 * Maps one item row of a cost invoice: the inventory it draws on, the item, its quantities in
 * primary and secondary units, and a unit price. Navigation properties link the row to its
 * invoice, inventory and item, and the display properties read names through them, using "--" when
 * a link is missing. Equality compares Id alone.
 */
using Zennenex.POS.Model.ModelBase;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class CostFactureContainerItem : IEquatable<CostFactureContainerItem> , IBaseEntity
    {
        [Column("COST_FACTURE_CONTAINER_ITEM_ID")]
        [Key]
        public int Id { get; set; }

        [Column("COST_FACTURE_ID")]
        public int CostFactureId { get; set; }

        /// <summary>
        /// Position of the row within its invoice; nothing in this class checks that it is unique.
        /// </summary>
        [Column("ROW_NUMBER_IN")]
        public int RowNumber { get; set; }

        [Column("INVENTORY_ID")]
        public int InventoryId { get; set; }

        [Column("ITEM_ID")]
        public int ItemId { get; set; }

        /// <summary>
        /// The primary quantity is a whole number, while the secondary quantity is a double and can
        /// hold fractions, for example 2 primary units alongside 1.5 secondary units.
        /// </summary>
        [Column("ITEM_PRIMARY_QUANTITY_IN")]
        public int PrimaryQuantity { get; set; }

        [Column("ITEM_SECONDARY_QUANTITY_FL")]
        public double SecondaryQuantity { get; set; }

        [Column("ITEM_PRIMARY_UNIT_PRICE_IN")]
        public int PrimaryUnitPrice { get; set; }

        [Column("ITEM_DESCRIPTION_VC"), StringLength(2000)]
        public string Descriptions { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }

        public virtual CostFacture CostFacture { get; set; }
        public virtual Inventory Inventory { get; set; }
        public virtual Item Item { get; set; }

        public bool Equals(CostFactureContainerItem other)
        {
            return this.Id == other.Id;
        }

        /// <summary>
        /// NotMapped, so it is never stored and holds only what code sets on this object while it
        /// is alive.
        /// </summary>
        [NotMapped]
        public int UnitRelation { get; set; }

        #region Display Data
        public string ItemPrimaryUnitName
        {
            get
            {
                // Checks Item and then PrimaryUnit before reading Name. A unit whose Name is null
                // still yields null rather than "--".
                return (this.Item == null || this.Item.PrimaryUnit == null) ? "--" : this.Item.PrimaryUnit.Name;
            }
        }
        public string ItemSecondaryUnitName
        {
            get
            {
                return (this.Item == null || this.Item.SecondaryUnit == null) ? "--" : this.Item.SecondaryUnit.Name;
            }
        }
        public string InventoryName
        {
            get
            {
                // Checks only Inventory, so an inventory whose Name is null yields null.
                return (this.Inventory == null) ? "--" : this.Inventory.Name;
            }
        }
        public string ItemName
        {
            get
            {
                // Also checks Item.Name, so both a missing item and a nameless item give "--".
                return (this.Item == null || this.Item.Name == null) ? "--" : this.Item.Name;
            }
        }
        #endregion
    }
}
