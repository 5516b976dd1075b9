/*
 * Tracks one member's remaining share count in a discount group for one ware category. Unlike the
 * all-wares share, its integer stamp is named LastUpdatedDate rather than LastUpdatedMonth.
 */
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Members.EntityModels
{
    public class DiscountGroupWareCategoryMemberShare
    {
        public int Id { get; set; }
        public int MemberId { get; set; }
        public int DiscountGroupId { get; set; }
        public int WareCategoryId { get; set; }
        public int RemainingShareCount { get; set; }
        public int LastUpdatedDate { get; set; }
        public virtual DiscountGroup DiscountGroup { get; set; }
        public virtual WareCategory WareCategory { get; set; }
    }
}
