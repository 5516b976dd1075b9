using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.BusinessLogic.Console.Discount.Services.IServices;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Order.Menu;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.SettingController.Business.Classes;
using Settings = Zennenex.POS.SettingController.Business.Services.CurrentSettings;
using DiscountMasterEntity = Zennenex.POS.Model.Discount.EntityModels.DiscountMaster;
using SalesServiceType = Zennenex.POS.Model.Sales.Enums.ServiceType;

namespace Console.Tests
{
    /// <summary>The order page's business (Zennenex.POS.Console.ViewModel) over Zennenex.POS's invoice and discount rules, with the settings set in memory.</summary>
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

        [Fact]
        public void ARecalledTempOrderKeepsItsRowsAndMemberAndIsSavedAsNew()
        {
            Settings.CurrentUser = new UserClass();
            var parked = OrderVm.CreateEmptyOrderVm(ConsoleMode.DeliveryService);
            parked.Model.FactureContainers = new List<FactureContainer>
            {
                new FactureContainer { WareId = 3, Quantity = -2, UnitPrice = 15000, FactureContainerDescriptions = new List<FactureContainerDescription> { new FactureContainerDescription { DescriptionId = 8, UnitPrice = 2000 } } },
                new FactureContainer { WareId = 4, Quantity = -1, UnitPrice = 30000, FactureContainerDescriptions = new List<FactureContainerDescription>() }
            };
            parked.Model.MemberId = 5;
            var tempOrder = parked.ConvertOrderToTempOrder(parked.Model, "Sara");
            // The stored temp order comes back with its member (Zennenex.POS's TempOrder.GetAll includes it).
            tempOrder.Member = new Member { Id = 5, Name = "Sara", Descriptions = "", MemberPhones = new List<MemberPhone>() };

            var recalled = OrderVm.CreateOrderVmFromTempOrder(tempOrder);

            Assert.Equal(new int?[] { 3, 4 }, recalled.Model.FactureContainers.Select(r => r.WareId));
            Assert.Equal(new double?[] { -2, -1 }, recalled.Model.FactureContainers.Select(r => r.Quantity));
            Assert.Equal(8, recalled.Model.FactureContainers.First().FactureContainerDescriptions.Single().DescriptionId);
            Assert.Equal(5, recalled.Member.Model.Id);
            Assert.Equal(SalesServiceType.Delivery, recalled.Model.ServiceKind);
            Assert.True(recalled.IsTempOrder && !recalled.IsEdit);
        }

        [Fact]
        public void AMembersDiscountPickedByTheRulesReachesTheOrdersTotal()
        {
            DIContainer.Current.Kernel.Rebind<IDiscountMasterService>().ToConstant(new ServiceFake<IDiscountMasterService>().On("CalculationsMemberDiscount", a => new List<DiscountMasterEntity>
            {
                new DiscountMasterEntity { Id = 4, Percent = 10, IsActive = true },
                new DiscountMasterEntity { Id = 6, Price = 1500, IsActive = true }
            }).Object);
            var page = Page(ConsoleMode.DeliveryService);

            // A 20000 delivery fee: the group's 10% (2000) beats the fixed 1500 and the member's own 5% (1000).
            page.SettingWithMember(new MemberVm(new Member { Id = 5, Name = "Sara", Descriptions = "", DefaultDeliveryPaymentPrice = 20000, DefaultDiscountPercent = 5, MemberPhones = new List<MemberPhone>() }));

            Assert.Equal(2000, page.CurrentOrder.Model.DiscountPrice);
            Assert.Equal(4, page.CurrentOrder.Model.DiscountMasterId);
            Assert.Equal(18000, page.CurrentOrder.OrderDetails.TotalPayment);
        }

        [Fact]
        public void ATypedDiscountReachesTheTotalOfANewOrder()
        {
            var page = Page(ConsoleMode.DeliveryService);
            page.CurrentOrder.OrderDetails.DeliveryPrice.Value = 20000;
            page.CurrentOrder.OrderDetails.DiscountPrice.Value = 1500;

            page.CurrentOrder.OnOrderItemUpdated();

            Assert.Equal(18500, page.CurrentOrder.OrderDetails.TotalPayment);
        }

        [Fact]
        public void ClearingTheMemberTellsThePageOfTheOrdersMemberAndTotals()
        {
            var page = Page(ConsoleMode.FastFoodService);
            var changed = new List<string>();
            ((INotifyPropertyChanged)page).PropertyChanged += (s, e) => changed.Add("page." + e.PropertyName);
            ((INotifyPropertyChanged)page.CurrentOrder).PropertyChanged += (s, e) => changed.Add("order." + e.PropertyName);
            ((INotifyPropertyChanged)page.CurrentOrder.OrderDetails).PropertyChanged += (s, e) => changed.Add("details." + e.PropertyName);

            page.SettingWithMember(null);

            Assert.Contains("order.Member", changed);
            Assert.Contains("details.TotalPayment", changed);
            Assert.Contains("page.TotalPriceLable", changed);
        }

        [Fact]
        public void ASavedLineKeepsItsWareMenuAndTastesSurchargeWhenLoadedAndWhenATasteIsAddedAndDropsTheSurchargeWhenTheTastesAreCleared()
        {
            var instance = typeof(ConsoleWindowVm).GetProperty("Instance");
            // A console window without its start, holding only the order page and menu a line writes back through.
            var window = (ConsoleWindowVm)FormatterServices.GetUninitializedObject(typeof(ConsoleWindowVm));
            typeof(DependencyObject).GetConstructor(System.Type.EmptyTypes).Invoke(window, null);
            window.OrderPage = (OrderPageVm)FormatterServices.GetUninitializedObject(typeof(OrderPageVm));
            window.Menu = (MenuVm)FormatterServices.GetUninitializedObject(typeof(MenuVm));
            var model = new FactureContainer { Id = 12, WareId = 3, MenuId = 4, Quantity = -2, UnitPrice = 15000, DescriptionPrice = 5000 };
            model.FactureContainerDescriptions.Add(new FactureContainerDescription { DescriptionId = 8, Description = new Description { Id = 8, Name = "Spicy", Price = 2000 } });
            model.FactureContainerDescriptions.Add(new FactureContainerDescription { DescriptionId = 9, Description = new Description { Id = 9, Name = "Cheese", Price = 3000 } });
            instance.SetValue(null, window);
            try
            {
                // FoodVm's type needs PresentationCore, which Mono lacks; the line is built without its food.
                var line = (OrderItemVm)typeof(OrderItemVm).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(FactureContainer) }, null).Invoke(new object[] { model });
                Assert.Equal(5000, model.DescriptionPrice);
                Assert.Equal(3, model.WareId);
                Assert.Equal(4, model.MenuId);

                line.OrderItemTastes.Add(new OrderItemTasteVm(new FactureContainerDescription { DescriptionId = 10, Description = new Description { Id = 10, Name = "Sauce", Price = 1000 } }, "Sauce"));
                Assert.Equal(6000, model.DescriptionPrice);

                line.OrderItemTastes.Clear();
                Assert.Equal(0, model.DescriptionPrice);
            }
            finally
            {
                instance.SetValue(null, null);
            }
        }
    }
}
