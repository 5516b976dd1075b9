/*
 * Invoice states with Persian display names. None is zero, the default of an unset field, and
 * AutoGenerateField false hides it from generated UI.
 */
namespace Zennenex.POS.Model.Sales.Enums
{
    using System.ComponentModel.DataAnnotations;

    public enum FactureStatus
    {
        [Display(Name = "بدون مقدار",
          AutoGenerateField = false)]
        None = 0,

        [Display(Name = "ابطال شده")]
        IsDeleted = 1,

        [Display(Name = "تسویه شده")]
        IsPaidOff = 2,

        [Display(Name = "تسویه نشده")]
        IsNoPaid = 3,

        [Display(Name = "نسیه")]
        IsDebit = 4,
    }
}
