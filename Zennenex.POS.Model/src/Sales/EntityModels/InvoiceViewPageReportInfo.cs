/*
 * Groups an edit count with the display names of the editing, deleting and paying users, the bank,
 * the company, the debit and the card, and has no behaviour of its own.
 */
namespace Zennenex.POS.Model.Sales.EntityModels
{
    public class InvoiceViewPageReportInfo
    {
        public int TotalEditCount { get; set; }
        public string EditUserName { get; set; }
        public string DeleteUserName { get; set; }
        public string PaidOffUserName { get; set; }
        public string BankName { get; set; }
        public string CompanyName { get; set; }
        public string DebitName { get; set; }
        public string CreditCardName { get; set; }
    }
}
