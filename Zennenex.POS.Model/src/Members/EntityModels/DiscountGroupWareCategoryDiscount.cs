/*
 * Holds one per-category tier of a discount group. For a WareCategory it stores a ware count with
 * restaurant and group discount percents, mirroring the all-wares tier but scoped by
 * WareCategoryId.
 */
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.POS.Model.Members.EntityModels
{
    public class DiscountGroupWareCategoryDiscount
    {
        public int Id { get; set; }
        public int DiscountGroupId { get; set; }
        public int WareCategoryId { get; set; }
        public int WareCount { get; set; }
        public int RestaurantDiscountPercent { get; set; }
        public int GroupDiscountPercent { get; set; }
        public virtual DiscountGroup DiscountGroup { get; set; }
        public virtual WareCategory WareCategory { get; set; }
    }
}
