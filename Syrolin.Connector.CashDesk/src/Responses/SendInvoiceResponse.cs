/*
 * Returned by SendInvoice with the adjusted invoice; the mock sets both flags true.
 */
using Syrolin.Connector.CashDesk.Models;

namespace Syrolin.Connector.CashDesk.Responses
{
    public class SendInvoiceResponse
    {
        public Invoice Invoice { get; set; }
        public bool InvoiceChanged { get; set; }
        public bool CallPos { get; set; }
    }
}
