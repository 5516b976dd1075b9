/*
 * Lists the three coupon kinds, each with a Persian label given by its Display attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace Zennenex.POS.Online.Core.Enums
{
    /// <summary>
    /// Numbering starts at 1, so a default or unset value of 0 matches no named kind.
    /// </summary>
    public enum CouponType
    {
        [Display(Name = "ارسال رایگان")]
        FreeDeliveryFee = 1,
        [Display(Name = "تخفیف")]
        Discount = 2,
        [Display(Name = "غذای اضافه")]
        ExtraItem = 3
    }
}
