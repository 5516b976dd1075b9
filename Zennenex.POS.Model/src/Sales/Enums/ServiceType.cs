namespace Zennenex.POS.Model.Sales.Enums
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// None is -1 so that Saloon can take 0, the default value. None is hidden from generated
    /// fields.
    /// </summary>
    public enum ServiceType
    {
        [Display(Name = "بدون مقدار", AutoGenerateField = false)]
        None = -1,

        /// <summary>
        /// خوردن داخل محیط رستوران
        /// </summary>
        [Display(Name = "داخلی")]
        Saloon = 0,

        /// <summary>
        /// بسته بندی
        /// </summary>
        [Display(Name = "بسته بندی")]
        Packaging = 1,

        /// <summary>
        /// پیک رستوران
        /// </summary>
        [Display(Name = "ارسال")]
        Delivery = 2,

        [Display(Name = "آنلاین")]
        Online = 3,
    }
}
