using Syrolin.Connector.CashDesk;
using Syrolin.Connector.CashDesk.Enums;
using Syrolin.Connector.CashDesk.Models;
using Syrolin.Connector.CashDesk.Responses;
using Xunit;

namespace Reporting.Tests
{
    public class CashDeskConnectorTests
    {
        [Fact]
        public void SendCheckPay_RaiseTheirEvents()
        {
            var connector = new SyrolinCashDeskConnector();
            CheckInvoiceResponse modified = null, verified = null;
            connector.OnModifyInvoice += (s, e) => modified = e;
            connector.OnVerifyInvoicePayment += (s, e) => verified = e;
            var invoice = new Invoice { ID = "F-1", Amount = 250000, PayableAmount = 250000 };

            var sent = connector.SendInvoice(invoice, PaymentType.Cash);
            Assert.Equal(225000, sent.Invoice.PayableAmount);
            Assert.Same(sent.Invoice, modified.Invoice);
            Assert.Equal(250000, invoice.PayableAmount);

            Assert.Equal("F-1", connector.CheckInvoice("F-1").InvoicePayment.InvoiceID);

            var paid = connector.Pay(new InvoicePayment { InvoiceID = "F-1" }, PaymentType.Cart);
            Assert.Same(paid, verified);
            Assert.Equal(paid.Invoice.Amount, paid.InvoicePayment.Amount);
        }

        [Fact]
        public void SendInvoice_ModifyListenersGetTheDiscountedInvoice()
        {
            var connector = new SyrolinCashDeskConnector();
            CheckInvoiceResponse modified = null;
            connector.OnModifyInvoice += (s, e) => modified = e;

            connector.SendInvoice(new Invoice { ID = "F-2", Amount = 250000, PayableAmount = 250000 }, PaymentType.Cash);

            Assert.Equal(225000, modified.Invoice.PayableAmount);
        }
    }
}
