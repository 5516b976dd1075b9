/*
 * Request reporting the discount credit used on one invoice, together with its total price,
 * discount code and phone number.
 */
namespace Zennenex.POS.Model.Sales.ViewModels
{
    public class ZennenexClubSetDiscountUsedRequest
    {
        public int InvoiceId { get; set; }

        public int TotalPrice { get; set; }

        public string DiscountCode { get; set; }

        public string Phone { get; set; }

        public int UsedCredit { get; set; }
    }
}
