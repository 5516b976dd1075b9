/*
 * Tied to one WARE_CATEGORY: for each group and category, holds a ware count with int restaurant
 * and group percents.
 */
namespace Zennenex.POS.Entity
{
    public partial class DiscountGroupWareCategoryDiscounts
    {
        public int Id { get; set; }
        public int DiscountGroupId { get; set; }
        public int WareCategoryId { get; set; }
        public int WareCount { get; set; }
        public int RestaurantDiscountPercent { get; set; }
        public int GroupDiscountPercent { get; set; }
    
        public virtual DiscountGroups DiscountGroups { get; set; }
        public virtual WARE_CATEGORY WARE_CATEGORY { get; set; }
    }
}
