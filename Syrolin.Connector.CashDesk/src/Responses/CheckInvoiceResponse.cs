/*
 * Pairs an invoice with its payment; SendInvoice's event fills only Invoice, leaving
 * InvoicePayment null.
 */
using Syrolin.Connector.CashDesk.Models;

namespace Syrolin.Connector.CashDesk.Responses
{
    public class CheckInvoiceResponse
    {
        public Invoice Invoice { get; set; }
        public InvoicePayment InvoicePayment { get; set; }
    }
}
