using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.POS.SettingController.Business.Services;

namespace PosBusiness.Tests
{
    /// <summary>Invoice sums and the pay-off rules, computed before anything is saved.</summary>
    [Collection("container")]
    public class InvoiceTests
    {
        private static Facture invoice(int unitPrice, int quantity, int earnest = 0, int discountPrice = 0)
        {
            var line = new FactureContainer { UnitPrice = unitPrice, Quantity = quantity, Ware = new Ware { UseFactureServiceTax = false } };
            return new Facture { Id = 3, FactureContainers = new List<FactureContainer> { line }, EarnestMoneyPrice = earnest, DiscountPrice = discountPrice, DiscountPercent = 0, TaxPercent = 0 };
        }

        [Fact]
        public void FixedDiscountIsTakenOffTheWares()
        {
            var total = new Invoice().CalculateTotalPayment(invoice(1000, 2, discountPrice: 300), false);

            Assert.Equal(2000, total.WaresTotalPrice);
            Assert.Equal(300, total.DiscountPrice);
            Assert.Equal(1700, total.TotalPrice);
        }

        [Fact]
        public void PercentDiscountLowersWhatIsDueAfterTheEarnestAndAPartReceiptIsNotAPayOff()
        {
            var pay = new InvoicePay(new[] { invoice(1000, 2, earnest: 500) }, false, false, false);

            pay.ProcessDiscountOnFacture(10, DiscountSourceType.Manual);
            pay.AddReceiveAmount(PayOffType.Cash, 1000);

            Assert.Equal(1300, pay.FactureAmount);
            Assert.Equal(300, pay.RemainAmount);
            Assert.Throws<Exception>(() => pay.PayOffFacture());
        }

        [Fact]
        public void SeveralInvoicesPaidByOneBankReceiptAreEachCreditedWhatWasDueAfterTheEarnest()
        {
            var table = new DataTable();
            table.Columns.Add("USERS_ID", typeof(int));
            var user = new UserClass();
            user.SetUserData(table.Rows.Add(27));
            CurrentSettings.CurrentUser = user;
            var invoices = new[] { new Facture { TotalPrice = 1000, EarnestMoneyPrice = 200 }, new Facture { TotalPrice = 500 } };
            var pay = new InvoicePay(invoices, false, false, false);

            pay.ReceiveTypes.Add(new InvoicePay.ReceiveType { PayOffType = PayOffType.BankCard, Amount = 1300, Id = 4 });
            pay.CalculateRemainAmount();
            pay.PayOffFacture();

            Assert.Equal(new int?[] { 800, 500 }, invoices.Select(f => f.PaidOffByBankPosPrice));
        }

        [Fact]
        public void SeveralInvoicesCannotBePaidByCreditCard()
        {
            var pay = new InvoicePay(new[] { new Facture { TotalPrice = 1000 }, new Facture { TotalPrice = 500 } }, false, false, false);
            // Closes the card dialog should it open.
            var close = new Timer { Interval = 500 };
            close.Tick += (s, e) => Application.OpenForms.Cast<Form>().ToList().ForEach(f => f.Close());
            close.Start();
            try
            {
                Assert.Throws<Exception>(() => pay.AddReceiveAmount(PayOffType.CreditCard, 500));
            }
            finally
            {
                close.Dispose();
            }
            Assert.Empty(pay.ReceiveTypes);
        }
    }
}
