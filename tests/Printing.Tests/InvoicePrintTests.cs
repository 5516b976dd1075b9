using System;
using System.Collections.Generic;
using Handheld.Tests;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Entity;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.PrintController;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.POS.SettingController.Business.Services;

namespace Printing.Tests
{
    public class InvoicePrintTests
    {
        [Fact]
        public void KitchenOrder_ChangedSinceItWasLoadedIsRefusedBeforeItsPrintCountMoves()
        {
            // A cashier who may print unpaid orders and reprint them to the kitchen.
            var granted = new List<PERMISSION_OF_USER_GROUP> { new PERMISSION_OF_USER_GROUP { PERMISSION_ID = 1 },
                new PERMISSION_OF_USER_GROUP { PERMISSION_ID = 919 }, new PERMISSION_OF_USER_GROUP { PERMISSION_ID = 52 } };
            CurrentSettings.CurrentUser = new UserClass { PermissionList = granted };
            // The concurrency check answers true, which makes the print refuse the invoice as
            // changed.
            var service = new Fake<IFactureService>().On("CheckFactureConcurrency", a => true);
            DIContainer.Current.Kernel.Rebind<IFactureService>().ToConstant(service.Object);
            var invoice = new Facture { Id = 8, OrderPrintCount = 1 };

            var error = Assert.Throws<ApplicationException>(() => NewInvoicePrintController.PrintKitchen(invoice));

            Assert.Equal("محتوای این فاکتور تغییر کرده است، لطفا پس از انصراف دوباره چاپ نمایید", error.Message);
            // The count stays at 1 and FactureIncreaseOrderPrintCount is never called, so the
            // refusal comes before the count moves.
            Assert.Equal(1, invoice.OrderPrintCount);
            Assert.DoesNotContain("FactureIncreaseOrderPrintCount", service.Calls);
        }
    }
}
