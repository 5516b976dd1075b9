/*
 * For each discount group and ware group, holds a ware count with int restaurant and group
 * percents; it has the same shape as the category variant but points at WareGroups.
 */
namespace Zennenex.POS.Entity
{
    public partial class DiscountGroupWareGroupDiscounts
    {
        public int Id { get; set; }
        public int DiscountGroupId { get; set; }
        public int WareGroupId { get; set; }
        public int WareCount { get; set; }
        public int RestaurantDiscountPercent { get; set; }
        public int GroupDiscountPercent { get; set; }
    
        public virtual DiscountGroups DiscountGroups { get; set; }
        public virtual WareGroups WareGroups { get; set; }
    }
}
