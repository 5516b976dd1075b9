/*
 * Child row of a DiscountGroupUsages entry that holds the double quantity used for one ware
 * category, with navigation to both the usage and the category.
 */
namespace Zennenex.POS.Entity
{
    public partial class DiscountGroupWareCategoryUsageDetails
    {
        public int Id { get; set; }
        public int DiscountGroupUsageId { get; set; }
        public int WareCategoryId { get; set; }
        public double UsedQuantity { get; set; }
    
        public virtual DiscountGroupUsages DiscountGroupUsages { get; set; }
        public virtual WARE_CATEGORY WARE_CATEGORY { get; set; }
    }
}
