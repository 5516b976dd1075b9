/*
 * Discount balance for one phone number: total granted, amount used and amount remaining.
 */
namespace Zennenex.POS.Model.Sales.ViewModels
{
    public class ZennenexClubDiscountResultDto
    {
        public string Phone { get; set; }

        public int TotalDiscount { get; set; }

        public int UsedDiscount { get; set; }

        public int RemainDiscount { get; set; }
    }
}
