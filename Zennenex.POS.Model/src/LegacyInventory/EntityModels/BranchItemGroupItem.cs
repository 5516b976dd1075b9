/*
 * Maps one member row of a branch item group to Branch_ItemGroup_Item, linking a group, an item
 * and an item category by their ids. Each id has a navigation property beside it, and equality
 * compares Id alone.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    [Table("Branch_ItemGroup_Item")]
    public class BranchItemGroupItem : IEquatable<BranchItemGroupItem>
    {
        public BranchItemGroupItem()
        {
        }

        [Key]
        [Column("Id")]
        public int Id { get; set; }

        [Column("BranchItemGroupId")]
        public int BranchItemGroupId { get; set; }
        public virtual BranchItemGroup BranchItemGroup { get; set; }

        [Column("ItemId")]
        public int ItemId { get; set; }
        public virtual Item Item { get; set; }

        /// <summary>
        /// Kept in its own column beside ItemId, and nothing in this class keeps it in step with
        /// the linked Item's data.
        /// </summary>
        [Column("ItemTitle")]
        public string ItemTitle { get; set; }

        [Column("ItemCategoryId")]
        public int ItemCategoryId { get; set; }
        public virtual ItemCategory ItemCategory { get; set; }
        /// <summary>
        /// Compares only Id, so two rows for different items with the same Id count as equal.
        /// </summary>
        public bool Equals(BranchItemGroupItem other)
        {
            return this.Id == other.Id;
        }
    }
}
