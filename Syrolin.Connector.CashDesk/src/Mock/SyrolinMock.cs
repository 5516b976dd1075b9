/*
 * Fakes the backend: MockSendInvoice returns a copy of the given invoice with a 10% discount
 * applied, and MockCheckInvoice builds a random invoice for the given ID plus a payment covering
 * its whole amount. CreateInvoice draws its amounts from the one Random field.
 */
using System;
using Syrolin.Connector.CashDesk.Enums;
using Syrolin.Connector.CashDesk.Models;
using Syrolin.Connector.CashDesk.Responses;

namespace Syrolin.Connector.CashDesk.Mock
{
    class SyrolinMock
    {
        Random rnd = new Random();
        public SendInvoiceResponse MockSendInvoice(Invoice invoice, AuthenticationType authentication_type, string coupon_code )
        {
            // MemberwiseClone is shallow, so the copy shares User and Items with the caller's
            // invoice; only its amounts diverge.
            var send_invoice = (Invoice)invoice.Clone();
            // Example: Amount 250000 gives SyrolinDiscount 25000 and PayableAmount 225000.
            send_invoice.SyrolinDiscount = send_invoice.Amount * 0.1;
            send_invoice.PayableAmount = send_invoice.Amount - send_invoice.SyrolinDiscount;

            return new SendInvoiceResponse()
            {
                Invoice = send_invoice,
                InvoiceChanged = true,
                CallPos = true,
                
            };
        }

        public Invoice CreateInvoice(string invoice_id,int item_count)
        {
            // Next(1, 5000) yields 1 to 4999, so Amount falls between 1000 and 4999000.
            var amount= rnd.Next(1, 5000);
            return new Invoice()
            {
                ID=invoice_id,
                Amount=amount*1000,
                PayableAmount=amount*1000,
                
            };
        }
        public CheckInvoiceResponse MockCheckInvoice(string invoice_id)
        {
            var invoice= CreateInvoice(invoice_id,2);
            return new CheckInvoiceResponse()
            {
                Invoice = invoice,
                
                InvoicePayment = new InvoicePayment()
                {
                    InvoiceID = invoice_id,
                    Amount = invoice.Amount,
                    DateTime = DateTime.Now,
                    ReferenceNumber = "refrence number on "+DateTime.Now.ToShortDateString(),
                }
            };
        }
    }
}
