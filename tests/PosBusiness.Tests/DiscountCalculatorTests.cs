using RenleZo.Client.Model;
using Xunit;
using Zennenex.POS.DiscountCloud;

namespace PosBusiness.Tests
{
    public class DiscountCalculatorTests
    {
        /// <summary>
        /// Type 1 is a percentage and type 2 a fixed amount. A min or max of 0 means no limit.
        /// </summary>
        private static int discount(int typeId, int value, int min, int max, int total)
        {
            var vm = new DiscountCodeViewModel
            {
                DiscountType = new DiscountType { Id = typeId },
                DiscountGroup = new DiscountGroup { Value = value, MinOrderDiscountValid = min, MaxOrderDiscountValid = max }
            };
            return new DiscountCalculator().CalculateInvoiceDiscount(vm, total);
        }

        [Fact]
        public void PercentWithoutLimitsTruncatesTheWholeInvoice()
        {
            // 9999 × 15 / 100 is 1499.85, truncated to 1499.
            Assert.Equal(1499, discount(1, 15, 0, 0, 9999));
        }

        [Fact]
        public void PercentWithoutLimitsOfATotalOfTensOfMillionsIsNotOverflowed()
        {
            // 40000000 × 60 is 2400000000, above int.MaxValue (2147483647), so the product needs a
            // wider type.
            Assert.Equal(24000000, discount(1, 60, 0, 0, 40000000));
        }

        [Fact]
        public void PercentAboveTheMinimumOfATotalOfTensOfMillionsIsNotOverflowed()
        {
            Assert.Equal(24000000, discount(1, 60, 100000, 0, 40000000));
        }

        [Fact]
        public void PercentIsTakenOnTheCapAboveTheMaximum()
        {
            // 10% is taken on the 300000 cap, giving 30000 rather than 50000 on the full total.
            Assert.Equal(30000, discount(1, 10, 0, 300000, 500000));
        }

        [Fact]
        public void PercentBelowTheMinimumGivesNothing()
        {
            Assert.Equal(0, discount(1, 10, 100000, 300000, 99999));
        }

        [Fact]
        public void FixedAmountNeedsMoreThanTheMinimumAndNeverExceedsTheTotal()
        {
            // A total equal to the minimum gives nothing, so the total must be strictly above it.
            Assert.Equal(0, discount(2, 50000, 100000, 0, 100000));
            // The 50000 amount is cut to the 30000 total.
            Assert.Equal(30000, discount(2, 50000, 0, 0, 30000));
        }
    }
}
