/*
 * Tracks a member's remaining share count for one discount group and ware group, with
 * LastUpdatedDate kept as an int and navigation to the group, the member and WareGroups.
 */
namespace Zennenex.POS.Entity
{
    public partial class DiscountGroupWareGroupMemberShares
    {
        public int Id { get; set; }
        public int MemberId { get; set; }
        public int DiscountGroupId { get; set; }
        public int WareGroupId { get; set; }
        public int RemainingShareCount { get; set; }
        public int LastUpdatedDate { get; set; }
    
        public virtual DiscountGroups DiscountGroups { get; set; }
        public virtual MEMBER MEMBER { get; set; }
        public virtual WareGroups WareGroups { get; set; }
    }
}
