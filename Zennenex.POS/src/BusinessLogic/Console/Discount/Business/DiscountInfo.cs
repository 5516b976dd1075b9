/*
 * Holds the per-discount flags that discount-building code sets: the source type, the priority
 * values and whether the discount is selected.
 */
using Zennenex.Infrastructure.Enums;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Business
{
    public class DiscountInfo
    {
        public bool HighPriority { get; set; }

        public int Priority { get; set; }

        public DiscountSourceType DiscountType { get; set; } 

        public bool IsSelected { get; set; }

    }
}
