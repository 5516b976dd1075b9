using System.ComponentModel.DataAnnotations;

namespace Garnono.Core.Enums
{
    /// <summary>
    /// The <see cref="MerchandiseType"/> enum
    /// defines types of Zennenex merchandises
    /// </summary>
    public enum MerchandiseType
    {
        /// <summary>
        /// Foods in Zennenex System
        /// </summary>
        [Display(Name = "غذاهای سپند")]
        Food = 0,

        /// <summary>
        /// Substances (Raw material) in Zennenex System
        /// </summary>
        [Display(Name = "مواد اولیه")]
        Substance = 1,

        /// <summary>
        /// Ready to sell products
        /// </summary>
        [Display(Name = "محصولات آماده برای فروش")]
        ReadyToSaleProducts = 2,

        /// <summary>
        /// For other types of merchandises
        /// </summary>
        [Display(Name = "سایر")]
        Other = 3,
    }
}
