/*
 * Maps a formula row that links a menu and a ware to an item drawn from a source inventory, with
 * an integer primary quantity and a fractional secondary quantity. Three read-only properties give
 * the item's name and its primary and secondary unit names, each falling back to "--" when the
 * item or unit is not loaded. Equality needs Id, ItemId and SourceInventoryId all to match.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public class WareFormula : IEquatable<WareFormula>
    {
        [Key]
        [Column("WARE_FORMULA_NEW_ID")]
        public int Id { get; set; }

        [Column("MENU_ID")]
        public int MenuId { get; set; }

        [Column("WARE_ID")]
        public int WareId { get; set; }

        [Column("ITEM_ID")]
        public int ItemId { get; set; }

        [Column("SOURCE_INVENTORY_ID")]
        public int SourceInventoryId { get; set; }

        [Column("ITEM_PRIMARY_QUANTITY_IN")]
        public int PrimaryQuantity { get; set; }

        [Column("ITEM_SECONDARY_QUANTITY_FL")]
        public double SecondaryQuantity { get; set; }

        public virtual Inventory SourceInventory { get; set; }

        public virtual string ItemPrimaryUnitName
        {
            get
            {
                // Item is checked before Item.PrimaryUnit, so an unloaded item gives "--" instead
                // of throwing; a loaded unit whose Name is null returns null, not "--".
                if (Item == null || Item.PrimaryUnit == null)
                    return "--";
                return Item.PrimaryUnit.Name;
            }
        }

        public virtual string ItemSecondaryUnitName
        {
            get
            {
                // Same fallback as the primary unit name, applied to Item.SecondaryUnit.
                if (Item == null || Item.SecondaryUnit == null)
                    return "--";
                return Item.SecondaryUnit.Name;
            }
        }

        public string ItemName
        {
            get
            {
                if (Item == null)
                    return "--";
                return Item.Name;
            }
        }

        public virtual Item Item { get; set; }

        public virtual Menu Menu { get; set; }

        public virtual Ware WARE { get; set; }

        /// <summary>
        /// Rows with Id 3, ItemId 8, source 2 and with Id 3, ItemId 8, source 4 are not equal;
        /// MenuId, WareId and both quantities are never compared.
        /// </summary>
        public bool Equals(WareFormula other)
        {
            return Id == other.Id && ItemId == other.ItemId && SourceInventoryId == other.SourceInventoryId;
        }
    }
}
