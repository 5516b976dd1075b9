namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    /// Starts at 1, giving Cash = 1 through Debit = 5; a value of 0 is no defined method.
    /// </summary>
    public enum PayOffType
    {
        /// <summary>
        ///     نقد
        /// </summary>
        Cash = 1,

        /// <summary>
        ///     خرید از کارت بانکی
        /// </summary>
        BankCard,

        /// <summary>
        ///     خرید از کارت سازمانی
        /// </summary>
        CompanyCard,

        /// <summary>
        ///     خرید از کارت اعتباری
        /// </summary>
        CreditCard,

        /// <summary>
        ///     خرید اعتباری
        /// </summary>
        Debit
    }
}
