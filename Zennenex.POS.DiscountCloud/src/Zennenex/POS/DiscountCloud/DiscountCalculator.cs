/*
 * Works out the discount amount for one invoice from a discount code's type, rate and minimum and
 * maximum order bounds. A bound of zero means that bound is unset. The percent path picks one of
 * four cases by which bounds are set, while the fixed-amount path looks only at the minimum.
 */
using RenleZo.Client.Model;

namespace Zennenex.POS.DiscountCloud
{
    public class DiscountCalculator
    {
        /// <summary>
        /// Integer arithmetic truncates: 9,999 at 15% gives 1,499. The product total times rate is
        /// taken in long, so large totals do not overflow before the division.
        /// </summary>
        public int CalculateInvoiceDiscount(DiscountCodeViewModel discountVM, int invoiceTotalPrice)
        {
            int discountValue = 0;
            bool IsPercent = discountVM.DiscountType.IsPercent;
            int MinOrderValue = discountVM.DiscountGroup.MinOrderDiscountValid;
            int MaxOrderValue = discountVM.DiscountGroup.MaxOrderDiscountValid;
            // Read as a percentage when IsPercent is true and as a currency amount otherwise.
            int discountrate = discountVM.DiscountGroup.Value;
            if (IsPercent)
            {
                // A negative bound matches none of the four branches, so the discount stays 0.
                if (MinOrderValue == 0 && MaxOrderValue == 0)
                {
                    discountValue = (int)((long)invoiceTotalPrice * discountrate / 100);
                }
                else if (MinOrderValue == 0 && MaxOrderValue > 0)
                {
                    // With only a maximum set, the maximum caps the base the percentage applies
                    // to. With a maximum of 500,000 at 10%, an 800,000 total gives 50,000, while a
                    // 300,000 total gives 30,000.
                    if (MaxOrderValue > invoiceTotalPrice)
                    {
                        discountValue = (int)((long)invoiceTotalPrice * discountrate / 100);
                    }
                    else
                    {
                        discountValue = (int)((long)MaxOrderValue * discountrate / 100);
                    }

                }
                else if (MinOrderValue > 0 && MaxOrderValue > 0)
                {
                    // Both bounds are inclusive. A total below the minimum earns nothing, and
                    // above the maximum the percentage applies to the maximum instead of the
                    // total.
                    if (invoiceTotalPrice >= MinOrderValue && invoiceTotalPrice <= MaxOrderValue)
                    {
                        discountValue = (int)((long)invoiceTotalPrice * discountrate / 100);
                    }
                    else if (invoiceTotalPrice > MaxOrderValue)
                    {
                        discountValue = (int)((long)MaxOrderValue * discountrate / 100);
                    }
                    else if (invoiceTotalPrice < MinOrderValue)
                    {
                        discountValue = 0;
                    }
                }
                else if (MinOrderValue > 0 && MaxOrderValue == 0)
                {
                    if (invoiceTotalPrice >= MinOrderValue)
                    {
                        discountValue = (int)((long)invoiceTotalPrice * discountrate / 100);
                    }
                    else
                    {
                        discountValue = 0;
                    }
                }
            }
            else
            {
                // A fixed discount never exceeds the invoice: a rate of 50,000 on a 30,000 total
                // gives 30,000.
                if (MinOrderValue == 0)
                {
                    if (invoiceTotalPrice > discountrate)
                    {
                        discountValue = discountrate;
                    }
                    else
                    {
                        discountValue = invoiceTotalPrice;
                    }
                }
                else
                {
                    // The total must exceed the minimum strictly, so a total equal to
                    // MinOrderValue gets 0, unlike the inclusive check on the percent path.
                    if (invoiceTotalPrice > MinOrderValue)
                    {
                        if (invoiceTotalPrice > discountrate)
                        {
                            discountValue = discountrate;
                        }
                        else
                        {
                            discountValue = invoiceTotalPrice;
                        }
                    }
                    else
                    {
                        discountValue = 0;
                    }
                }
            }
            return discountValue;

        }
    }
   
}
