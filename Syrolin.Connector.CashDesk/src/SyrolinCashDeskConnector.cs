/*
 * Public entry point that forwards every call to a private SyrolinMock. SendInvoice returns the
 * discounted copy and raises OnModifyInvoice with it; CheckInvoice returns a random invoice; Pay
 * looks up a mock invoice by the payment's InvoiceID and raises OnVerifyInvoicePayment with that
 * result before returning it. Handlers run synchronously on the calling thread.
 */
using Syrolin.Connector.CashDesk.Enums;
using Syrolin.Connector.CashDesk.Models;
using Syrolin.Connector.CashDesk.Responses;

namespace Syrolin.Connector.CashDesk
{
    using System;
    using Syrolin.Connector.CashDesk.Mock;

    public class SyrolinCashDeskConnector
    {
        private readonly SyrolinMock _syrolinMock = new SyrolinMock();

        public Responses.SendInvoiceResponse SendInvoice(Invoice invoice, PaymentType paymentType, AuthenticationType authentication_type = AuthenticationType.UserPhone, string coupon_code=null)
        {
            var response = _syrolinMock.MockSendInvoice(invoice,authentication_type,coupon_code) ;
            // Without subscribers no event argument is built.
            if (OnModifyInvoice == null)
                return response;

            // Listeners receive the discounted copy returned in the response; the caller's
            // invoice keeps its own values.
            OnModifyInvoice?.Invoke(this, new CheckInvoiceResponse()
            {
                Invoice = response.Invoice
            });

            return response;
        }

        public event EventHandler<CheckInvoiceResponse> OnModifyInvoice;


        public CheckInvoiceResponse CheckInvoice(string invoice_id)
        {
            return _syrolinMock.MockCheckInvoice(invoice_id);
        }

        public event EventHandler<CheckInvoiceResponse> OnVerifyInvoicePayment;

        public CheckInvoiceResponse Pay(InvoicePayment invoicePayment, PaymentType paymentType)
        {
            // Only InvoiceID is read from the payment; the returned InvoicePayment is freshly
            // built by the mock.
            var result = _syrolinMock.MockCheckInvoice(invoicePayment.InvoiceID);
            OnVerifyInvoicePayment?.Invoke(this,result);
            return result;
        }
    }
}
