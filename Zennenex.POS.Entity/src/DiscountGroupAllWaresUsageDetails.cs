/*
 * Holds a usage key and a double UsedQuantity, with no navigation property to the usage it names.
 */
namespace Zennenex.POS.Entity
{
    public partial class DiscountGroupAllWaresUsageDetails
    {
        public int Id { get; set; }
        public int DiscountGroupUsageId { get; set; }
        public double UsedQuantity { get; set; }
    }
}
