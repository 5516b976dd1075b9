/*
 * Tracks one member's remaining share count in a discount group across all wares, stamped with an
 * integer LastUpdatedMonth.
 */
namespace Zennenex.POS.Model.Members.EntityModels
{
    public class DiscountGroupAllWaresMemberShare
    {
        public int Id { get; set; }
        public int MemberId { get; set; }
        public int DiscountGroupId { get; set; }
        public int RemainingShareCount { get; set; }
        public int LastUpdatedMonth { get; set; }
        public virtual DiscountGroup DiscountGroup { get; set; }
    }
}
