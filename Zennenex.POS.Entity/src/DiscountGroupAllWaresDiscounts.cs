/*
 * For one DiscountGroups row, holds a ware count with int restaurant and group percents; unlike
 * the category and ware-group variants, it has no category or group key.
 */
namespace Zennenex.POS.Entity
{
    public partial class DiscountGroupAllWaresDiscounts
    {
        public int Id { get; set; }
        public int DiscountGroupId { get; set; }
        public int WareCount { get; set; }
        public int RestaurantDiscountPercent { get; set; }
        public int GroupDiscountPercent { get; set; }
    
        public virtual DiscountGroups DiscountGroups { get; set; }
    }
}
