/*
 * Holds one all-wares tier of a discount group: a ware count with restaurant and group discount
 * percents, keyed by DiscountGroupId.
 */
namespace Zennenex.POS.Model.Members.EntityModels
{
    public class DiscountGroupAllWaresDiscount
    {
        public int Id { get; set; }
        public int DiscountGroupId { get; set; }
        public int WareCount { get; set; }
        public int RestaurantDiscountPercent { get; set; }
        public int GroupDiscountPercent { get; set; }
        public virtual DiscountGroup DiscountGroup { get; set; }
    }
}
