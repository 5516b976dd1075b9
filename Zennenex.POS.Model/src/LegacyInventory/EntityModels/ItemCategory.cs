/*
 * Maps an item category with a required name of at most 30 characters, a utilizable flag, an
 * optional inventory-side category id and branch fields. Items holds the items in the category and
 * is started empty by the constructor. Equality compares Id only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using Zennenex.POS.Model.ModelBase;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    /// <summary>
    /// A model class that represents a item's category.
    /// </summary>
    public class ItemCategory : IEquatable<ItemCategory>
    {
        #region Ctors
        public ItemCategory()
        {
            this.Items = new HashSet<Item>();
        }
        #endregion


        #region Properties
        [Column("ITEM_CATEGORY_ID")]
        [Key]
        public int Id { get; set; }

        [Column("ITEM_CATEGORY_NAME_VC")]
        [Required, StringLength(30)]
        public string Name { get; set; }

        [Column("ITEM_CATEGORY_IS_UTILIZABLE_BL")]
        public bool IsUtilizable { get; set; }

        /// <summary>
        /// The mapped column name is spelled INVENTORY_ITEM_CATEGROY_ID and must match the database
        /// column exactly.
        /// </summary>
        [Column("INVENTORY_ITEM_CATEGROY_ID")]
        public int? InventoryItemCategoryId { get; set; }

        [Column("DESCRIPTION_VC")]
        [StringLength(100)]
        public string Description { get; set; }

        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        public bool? IsDefinedOnServer { get; set; }
        #endregion


        #region Virtuals
        public virtual ICollection<Item> Items { get; set; }
        #endregion

        /// <summary>
        /// Id only, so two unsaved categories that both still have Id 0 compare equal.
        /// </summary>
        public bool Equals(ItemCategory other)
        {
            return this.Id == other.Id;
        }
    }
}
