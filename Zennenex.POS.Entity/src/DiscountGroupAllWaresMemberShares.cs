/*
 * Tracks, per member and discount group, an int RemainingShareCount and a LastUpdatedMonth stored
 * as a plain int; unlike the other member-share tables, it has no category or ware-group key.
 */
namespace Zennenex.POS.Entity
{
    public partial class DiscountGroupAllWaresMemberShares
    {
        public int Id { get; set; }
        public int MemberId { get; set; }
        public int DiscountGroupId { get; set; }
        public int RemainingShareCount { get; set; }
        public int LastUpdatedMonth { get; set; }
    
        public virtual DiscountGroups DiscountGroups { get; set; }
        public virtual MEMBER MEMBER { get; set; }
    }
}
