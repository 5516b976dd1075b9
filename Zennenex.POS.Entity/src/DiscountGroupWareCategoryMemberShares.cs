/*
 * Tracks a member's remaining share count for one discount group and ware category;
 * LastUpdatedDate is an int, not a DateTime, while the all-wares table names its field
 * LastUpdatedMonth.
 */
namespace Zennenex.POS.Entity
{
    public partial class DiscountGroupWareCategoryMemberShares
    {
        public int Id { get; set; }
        public int MemberId { get; set; }
        public int DiscountGroupId { get; set; }
        public int WareCategoryId { get; set; }
        public int RemainingShareCount { get; set; }
        public int LastUpdatedDate { get; set; }
    
        public virtual DiscountGroups DiscountGroups { get; set; }
        public virtual MEMBER MEMBER { get; set; }
        public virtual WARE_CATEGORY WARE_CATEGORY { get; set; }
    }
}
