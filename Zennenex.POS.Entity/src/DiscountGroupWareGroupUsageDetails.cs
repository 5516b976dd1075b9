/*
 * Child row of a DiscountGroupUsages entry that holds the double quantity used for one ware group,
 * with navigation to the usage and to WareGroups.
 */
namespace Zennenex.POS.Entity
{
    public partial class DiscountGroupWareGroupUsageDetails
    {
        public int Id { get; set; }
        public int DiscountGroupUsageId { get; set; }
        public int WareGroupId { get; set; }
        public double UsedQuantity { get; set; }
    
        public virtual DiscountGroupUsages DiscountGroupUsages { get; set; }
        public virtual WareGroups WareGroups { get; set; }
    }
}
