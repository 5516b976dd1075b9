using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Model.Members.EntityModels;
using Settings = Zennenex.POS.SettingController.Business.Services.CurrentSettings;
using SalesServiceType = Zennenex.POS.Model.Sales.Enums.ServiceType;

namespace Console.Tests
{
    /// <summary>The order page's business (067) over 062's invoice and discount rules, with the settings set in memory.</summary>
    public class OrderBusinessTests
    {
        static void Set(string field, object value) =>
            typeof(Settings).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);

        // The order page without its action panel (which needs the whole console window), holding a new order as the console makes it.
        static OrderPageVm Page(ConsoleMode mode)
        {
            var page = (OrderPageVm)FormatterServices.GetUninitializedObject(typeof(OrderPageVm));
            page.CurrentOrder = OrderVm.CreateEmptyOrderVm(mode);
            return page;
        }

        [Fact]
        public void ANewDeliveryOrderTakesItsKindTheSettingsPercentsAndTheMembersRegionFee()
        {
            Set("_isTaxEnabled", true);
            Set("_taxPercent", 9);
            Set("_servicePercent2", 10);
            Set("_doesServiceHaveTimeLimit", false);
            var page = Page(ConsoleMode.DeliveryService);
            Set("_isTaxEnabled", false);

            page.SetCurrentMember(new MemberVm(new Member { Id = 5, Name = "Sara", Descriptions = "", DefaultDeliveryPaymentPrice = 20000, MemberPhones = new List<MemberPhone>() }));
            page.CurrentOrder.UpdateModelFromVm();

            var model = page.CurrentOrder.Model;
            Assert.Equal(SalesServiceType.Delivery, model.ServiceKind);
            Assert.Equal(10, model.ServiceTaxPercent);
            Assert.Equal(9, model.TaxPercent);
            Assert.Equal(20000, model.DeliveryPaymentPrice);
        }
    }
}
