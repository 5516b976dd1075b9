/*
 * Records a payment against the invoice named by InvoiceID, with amount, reference and time.
 */
using System;

namespace Syrolin.Connector.CashDesk.Models
{
    public class InvoicePayment
    {
        public string InvoiceID { get; set; }
        public double Amount { get; set; }
        public string ReferenceNumber { get; set; }
        public DateTime? DateTime { get; set; }
    }
}
