/*
 * Picks one discount for an invoice from a list of candidates. Percentage discounts first get
 * their Price computed from the discountable total. All selections are then cleared and one entry
 * is marked selected: the first high-priority one if any exists, otherwise the first with the
 * highest Price. The chosen Price is capped at the discountable total. The list given to the
 * constructor is changed in place, and the same list is returned.
 */
using Zennenex.POS.Model.Discount;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Business.Functionality
{
    public class DiscountSystem
    {
        /// <summary>
        /// Holds the caller's list rather than a copy, so the price and selection changes below are
        /// visible to the caller.
        /// </summary>
        private List<BaseDiscountData> baseDiscountDataList { get; set; }
        public DiscountSystem(List<BaseDiscountData> baseDiscountDataList)
        {
            this.baseDiscountDataList=baseDiscountDataList;
        }

        public List<BaseDiscountData> CalculationsSelectDiscount(int invoiceTotalDiscountablePrice)
        {
            List<BaseDiscountData> baseDiscountList = new List<BaseDiscountData>();

            for (int i = 0; i < baseDiscountDataList.Count; i++)
            {
                // A null or zero Percent leaves the stored Price as it is, so such an entry keeps
                // its fixed amount.
                if (baseDiscountDataList[i].DiscountMaster.Percent != null && baseDiscountDataList[i].DiscountMaster.Percent != 0)
                {
                    // Integer math truncates, e.g. 15 percent of 1999 gives 29985 / 100 = 299.
                    // Multiplying first in long arithmetic keeps precision for large totals.
                    int discountPrice = (int)((long)baseDiscountDataList[i].DiscountMaster.Percent.Value * invoiceTotalDiscountablePrice / 100);
                    baseDiscountDataList[i].DiscountMaster.Price = discountPrice;
                }
            }
            baseDiscountDataList.ForEach(f =>
            {
                f.DiscountInfo.IsSelected = false;
            });

            // بدست آوردن تخفیف هایی که اولویت بالا دارند
            BaseDiscountData baseDiscountDataHighPriority = baseDiscountDataList.FirstOrDefault(f => f.DiscountInfo.HighPriority);

            if (baseDiscountDataHighPriority == null)
            {

                // بدست آوردن تخفیف هایی که بیشترین قیمت را دارند
                int maxPrice = baseDiscountDataList.Max(m => m.DiscountMaster.Price.Value);
                BaseDiscountData baseDiscountData = baseDiscountDataList.FirstOrDefault(f => f.DiscountMaster.Price == maxPrice);
                baseDiscountData.DiscountInfo.IsSelected = true;

                int findIndex = baseDiscountDataList.FindIndex(f => f == baseDiscountData);
                // Example: a total of 1000 with a fixed 1200 discount and a 10 percent discount
                // priced at 100 selects the 1200 entry and caps it to 1000.
                if (baseDiscountData.DiscountMaster.Price > invoiceTotalDiscountablePrice)
                {
                    baseDiscountData.DiscountMaster.Price = invoiceTotalDiscountablePrice;

                }
                baseDiscountDataList[findIndex] = baseDiscountData;

            }
            else
            {
                // A high-priority entry is selected even when its Price is lower than the others.
                baseDiscountDataHighPriority.DiscountInfo.IsSelected = true;
                if (baseDiscountDataHighPriority.DiscountMaster.Price > invoiceTotalDiscountablePrice)
                {
                    baseDiscountDataHighPriority.DiscountMaster.Price = invoiceTotalDiscountablePrice;

                }
                int findIndex = baseDiscountDataList.FindIndex(f => f == baseDiscountDataHighPriority);
                baseDiscountDataList[findIndex] = baseDiscountDataHighPriority;

            }
            return baseDiscountDataList;

        }
    }
}
