/*
 * Defines a discount group: a named, typed set of usage and share rules that owns five child
 * collections of per-ware, per-category, per-member and per-facture records. Each child record
 * points back to its group through a DiscountGroupId and a DiscountGroup navigation.
 */
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Zennenex.POS.Model.Members.EntityModels
{
    public class DiscountGroup : System.IEquatable<DiscountGroup>
    {
        /// <summary>
        /// The five child collections start as empty hash sets, so code can add to a new group
        /// without null checks. The DiscountGroupDiscountType navigation starts null.
        /// </summary>
        public DiscountGroup()
        {
            DiscountGroupAllWaresDiscounts = new HashSet<DiscountGroupAllWaresDiscount>();
            DiscountGroupAllWaresMemberShares = new HashSet<DiscountGroupAllWaresMemberShare>();
            DiscountGroupUsages = new HashSet<DiscountGroupUsage>();
            DiscountGroupWareCategoryDiscounts = new HashSet<DiscountGroupWareCategoryDiscount>();
            DiscountGroupWareCategoryMemberShares = new HashSet<DiscountGroupWareCategoryMemberShare>();
        }

        public int Id { get; set; }
        [Required]
        [StringLength(500)]
        public string Name { get; set; }
        public int DiscountTypeId { get; set; }
        public int UsagePeriodType { get; set; }
        public int? UsageCount { get; set; }
        public bool IsActive { get; set; }
        public bool ApplyRestaurantDiscountOnFacture { get; set; }
        public bool ApplyGroupDiscountOnFacture { get; set; }
        public bool UseFamilyMemberCount { get; set; }
        public bool SavePreviousMonthesShare { get; set; }
        public int SaveShareMonthCount { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public virtual ICollection<DiscountGroupAllWaresDiscount> DiscountGroupAllWaresDiscounts { get; set; }
        public virtual ICollection<DiscountGroupAllWaresMemberShare> DiscountGroupAllWaresMemberShares { get; set; }
        public virtual DiscountGroupDiscountType DiscountGroupDiscountType { get; set; }
        public virtual ICollection<DiscountGroupUsage> DiscountGroupUsages { get; set; }
        public virtual ICollection<DiscountGroupWareCategoryDiscount> DiscountGroupWareCategoryDiscounts { get; set; }
        public virtual ICollection<DiscountGroupWareCategoryMemberShare> DiscountGroupWareCategoryMemberShares { get; set; }

        /// <summary>
        /// Equality looks only at Id. Two instances loaded separately for the same row compare
        /// equal even if other fields differ, and any two unsaved groups still at Id 0 also compare
        /// equal.
        /// </summary>
        public bool Equals(DiscountGroup other)
        {
            return Id == other.Id;
        }
    }
}
