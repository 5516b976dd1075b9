namespace Zennenex.Infrastructure.Enums
{
    /// <summary>
    ///     نوع سرویس ها
    /// </summary>
    public enum ServiceType
    {
        /// <summary>
        ///     هیچکدام
        /// </summary>
        None = -1,

        /// <summary>
        ///     سالنی
        /// </summary>
        Saloon,

        /// <summary>
        ///     بسته بندی
        /// </summary>
        Packaging,

        /// <summary>
        ///     پیک
        /// </summary>
        Delivery,

        /// <summary>
        ///     آنلاین
        /// </summary>
        Online,

        Common,
        Account,
        Network
    }
}
