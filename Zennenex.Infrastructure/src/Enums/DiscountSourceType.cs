namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Numbering starts at 1, so default(DiscountSourceType) (0) matches no member; the rest are
    /// sequential, e.g. DiscountCard = 6 and OnlineSmartWifi = 11. Inserting a member shifts every
    /// value after it, which changes the meaning of any stored number.
    /// </summary>
    public enum DiscountSourceType
    {
        /// <summary>
        ///     تخفیف دستی
        /// </summary>
        Manual = 1,

        /// <summary>
        ///     تخفیف بر اساس تاریخ فاکتور
        /// </summary>
        ByFactureDate,

        /// <summary>
        ///     تخفیف بر اساس قیمت فاکتور
        /// </summary>
        ByFacturePrice,

        /// <summary>
        ///     تخفیف پیش فرض عضویت
        /// </summary>
        MemberDefaultDiscount,

        /// <summary>
        ///     تخفیف مرکب عضویت
        /// </summary>
        MemberCompoundDiscount,

        /// <summary>
        ///     تخفیف کارت تخفیف
        /// </summary>
        DiscountCard,

        /// <summary>
        ///     تخفیف گروه تخفیف
        /// </summary>
        DiscountGroup,

        /// <summary>
        ///     تخفیف هدیه جدید
        /// </summary>
        NewGiftDiscount,

        /// <summary>
        ///     تخفیف پیش فرض طبقه کالا
        /// </summary>
        WareCategoryDefaultDiscount,

        /// <summary>
        ///     تخفیف آنلاین
        /// </summary>
        OnlineDiscount,

        /// <summary>
        ///     تخفیف آنلاین سمارت وای فای
        /// </summary>
        OnlineSmartWifi,

        // The names Zennenex.POS's discount selection gives: the cashier's own discount is the manual one,
        // the member's is the member default; charge and trust customers are their own sources.
        UserDiscount = Manual,
        MemberDiscount = MemberDefaultDiscount,
        ChargeCustomer = 12,
        TrustCustomer = 13
    }
}
