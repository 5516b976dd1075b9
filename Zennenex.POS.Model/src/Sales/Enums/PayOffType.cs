namespace Zennenex.POS.Model.Sales.Enums
{
    using System.ComponentModel.DataAnnotations;

    /// <summary>
    /// Starts at 1. CreditCard is hidden from generated UI fields.
    /// </summary>
    public enum PayOffType
    {

        [Display(Name  = "نقدی")]
        Cash = 1,

        [Display(Name = "کارتخوان")]
        BankCard = 2,

        [Display(Name = "شرکتی")]
        CompanyCard = 3,

        /// <summary>
        /// Per the summary below, a debit amount is not recorded. The facture still stays marked as
        /// debit after it is settled.
        /// </summary>
        [Display(Name = "کارت رستوران", AutoGenerateField = false)]
        CreditCard = 4,

        /// <summary>
        /// مبلغ نسیه ثبت نخواهد شد اما فاکتور مورد نظر میتواند اضافه شود
        /// این تنظیم باعث میشود تا پس از تسویه فاکتور همچنان فاکتور نسیه در سیستم باشد
        /// </summary>
        [Display(Name = "نسیه")]
        Debit = 5
    }
}
