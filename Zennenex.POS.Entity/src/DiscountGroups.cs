/*
 * Defines a discount group: its name, discount type, usage period type and optional usage count,
 * an active flag and two flags for applying the restaurant and group discounts on the facture. It
 * also holds share-saving settings and optional branch keys. Its rules come in three parallel
 * sets, one for all wares, one per ware category and one per ware group, and each set has matching
 * member-share rows. DiscountGroupUsages records where the group was applied, and MEMBER lists its
 * members. The constructor starts all eight collections empty and leaves
 * DiscountGroupDiscountTypes, the one single reference, null.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class DiscountGroups
    {
        public DiscountGroups()
        {
            this.DiscountGroupAllWaresDiscounts = new HashSet<DiscountGroupAllWaresDiscounts>();
            this.DiscountGroupAllWaresMemberShares = new HashSet<DiscountGroupAllWaresMemberShares>();
            this.DiscountGroupUsages = new HashSet<DiscountGroupUsages>();
            this.DiscountGroupWareCategoryDiscounts = new HashSet<DiscountGroupWareCategoryDiscounts>();
            this.DiscountGroupWareCategoryMemberShares = new HashSet<DiscountGroupWareCategoryMemberShares>();
            this.DiscountGroupWareGroupDiscounts = new HashSet<DiscountGroupWareGroupDiscounts>();
            this.DiscountGroupWareGroupMemberShares = new HashSet<DiscountGroupWareGroupMemberShares>();
            this.MEMBER = new HashSet<MEMBER>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
        public int DiscountTypeId { get; set; }
        public int UsagePeriodType { get; set; }
        /// <summary>
        /// Nullable, unlike UsagePeriodType, so a group can exist with no usage count set.
        /// </summary>
        public Nullable<int> UsageCount { get; set; }
        public bool IsActive { get; set; }
        public bool ApplyRestaurantDiscountOnFacture { get; set; }
        public bool ApplyGroupDiscountOnFacture { get; set; }
        public bool UseFamilyMemberCount { get; set; }
        /// <summary>
        /// A flag separate from SaveShareMonthCount; the count is a plain int that defaults to zero
        /// whatever this flag holds.
        /// </summary>
        public bool SavePreviousMonthesShare { get; set; }
        public int SaveShareMonthCount { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
    
        public virtual ICollection<DiscountGroupAllWaresDiscounts> DiscountGroupAllWaresDiscounts { get; set; }
        public virtual ICollection<DiscountGroupAllWaresMemberShares> DiscountGroupAllWaresMemberShares { get; set; }
        public virtual DiscountGroupDiscountTypes DiscountGroupDiscountTypes { get; set; }
        public virtual ICollection<DiscountGroupUsages> DiscountGroupUsages { get; set; }
        public virtual ICollection<DiscountGroupWareCategoryDiscounts> DiscountGroupWareCategoryDiscounts { get; set; }
        public virtual ICollection<DiscountGroupWareCategoryMemberShares> DiscountGroupWareCategoryMemberShares { get; set; }
        public virtual ICollection<DiscountGroupWareGroupDiscounts> DiscountGroupWareGroupDiscounts { get; set; }
        public virtual ICollection<DiscountGroupWareGroupMemberShares> DiscountGroupWareGroupMemberShares { get; set; }
        public virtual ICollection<MEMBER> MEMBER { get; set; }
    }
}
