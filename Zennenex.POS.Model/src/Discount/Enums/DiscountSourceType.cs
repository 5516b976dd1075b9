namespace Zennenex.POS.Model.Discount.Enums
{
    using System.ComponentModel.DataAnnotations;


    /// <summary>
    /// Values start at 1, so a default zero matches no discount source. The Display names are the
    /// labels users see.
    /// </summary>
    public enum DiscountSourceType
    {
        /// <summary>
        /// تخفیف دستی
        /// </summary>
        [Display(Name = "تخفیف دستی")]
        Manual = 1,

        /// <summary>
        /// بر اساس رنج تاریخی فاکتور
        /// </summary>
        [Display(Name = "تخفیف بر اساس تاریخ فاکتور")]
        ByFactureDate = 2,

        /// <summary>
        /// بر اساس قیمت
        /// </summary>
        [Display(Name = "تخفیف بر اساس قیمت فاکتور")]
        ByFacturePrice = 3,

        /// <summary>
        /// تخفیف عضو
        /// </summary>
        [Display(Name = "تخفیف پیش فرض اشتراک")]
        MemberDefaultDiscount = 4,

        /// <summary>
        /// تخفیف عضو بر اساس تعداد خرید
        /// </summary>
        [Display(Name = "تخفیف ترکیبی اشتراک")]
        MemberCompoundDiscount = 5,

        /// <summary>
        /// کارت تخفیف
        /// </summary>
        [Display(Name = "کارت تخفیف")]
        DiscountCard = 6,

        [Display(Name = "تخفیف گروهی مشترکین")]
        DiscountGroup = 7,

        [Display(Name = "تخفیف دوره ای مشترکین")]
        NewGiftDiscount = 8,

        [Display(Name = "تخفیف پیش فرض روی رسته ها")]
        WareCategoryDefaultDiscount = 9,

        /// <summary>
        /// Values 10 and 11 have no summary. Only their Display names describe them.
        /// </summary>
        [Display(Name = "کد تخفیف")]
        OnlineDiscount = 10,

        [Display(Name = "باشگاه مشتریان")]
        OnlineSmartWifi = 11,
    }

}
