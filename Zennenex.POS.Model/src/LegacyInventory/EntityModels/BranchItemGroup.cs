/*
 * Maps a named group of branch items to the Branch_ItemGroup table and holds its member rows as a
 * navigation collection. Two groups count as equal when their Id values match, whatever their
 * Title or members.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    [Table("Branch_ItemGroup")]
    public class BranchItemGroup : IEquatable<BranchItemGroup>
    {
        public BranchItemGroup()
        {
            // Starts with an empty set, so members can be added to a new group before it is saved
            // without a null check.
            this.BranchItemGroupItems = new HashSet<BranchItemGroupItem>();
        }

        [Key]
        [Column("Id")]
        public int Id { get; set; }

        [Required]
        [Column("Title")]
        public string Title { get; set; }

        public virtual ICollection<BranchItemGroupItem> BranchItemGroupItems { get; set; }

        public bool Equals(BranchItemGroup other)
        {
            return this.Id == other.Id;
        }
    }
}
