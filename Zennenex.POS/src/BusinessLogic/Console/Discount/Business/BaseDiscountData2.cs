/*
 * Carries one discount's name, price, percent and source type, with a selection flag that callers
 * can change only through two methods.
 */
using Zennenex.POS.Model.Discount.Enums;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Business
{
    public class BaseDiscountData2
    {
        public string Name { get; set; }
        public int Price { get; set; }
        public int Percent { get; set; }
        public DiscountSourceType DiscountType { get; set; }
        /// <summary>
        /// Starts false until SetSelectedDiscount is called.
        /// </summary>
        public bool IsSelected { get; private set; }
        public void ResetSelectedDiscount()
        {
            IsSelected = false;
        }
        public void SetSelectedDiscount()
        {
            IsSelected = true;
        }
    }
}
