using System.Reflection;
using System.Web.Http;
using System.Web.Http.Results;
using Xunit;
using Zennenex.POS.Online.Api.Controllers.V1;
using Zennenex.POS.Online.Api.Dtos;
using Zennenex.POS.Online.Api.Helpers;
using Zennenex.POS.Online.Core.Enums;
using Zennenex.POS.Online.Lorviro.Models;
using Zennenex.POS.Online.Lorviro.Services;
using Zennenex.POS.SettingController.Business.Services;

namespace Online.Tests
{
    public class ApiTests
    {
        /// <summary>
        /// The controller is built with its parameterless constructor. Its private _onlineService
        /// field is then replaced by reflection, so it reads the fake context.
        /// </summary>
        static T WithContext<T>(T controller, FakeContext context) where T : ApiController
        {
            typeof(T).GetField("_onlineService", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(controller, new OnlineService(context));
            return controller;
        }

        /// <summary>
        /// These actions answer Ok with a body even on errors, so results are read from the body
        /// and not from the status.
        /// </summary>
        static T Content<T>(IHttpActionResult result) => ((OkNegotiatedContentResult<T>)result).Content;

        [Fact]
        public void StoreStatusOfAnUnknownKeyIsAKeyErrorAndOffline()
        {
            var context = new FakeContext();
            context.Rows<OnlineInterface>().Add(new OnlineInterface { OnlineInterfaceId = 1, InterfaceKey = "good", OnlineStatus = 1, IsActive = true });
            // An unknown key is not matched to interface 1, even though that one is online and
            // active.
            var status = Content<ResultDtoStoreStatus>(WithContext(new StoreController(), context).GetStoreStatus("bad"));
            Assert.Equal((byte)ResulteType.Error, status.ResultType);
            Assert.Equal("Key error", status.Message);
            Assert.Equal((byte)StoreStatusType.Offline, status.Status);
        }

        [Fact]
        public void StatusOfAnUnknownOrderIsAnOrderError()
        {
            var status = Content<ResultDtoOrderStatus>(WithContext(new OrderController(), new FakeContext()).GetOrderStatus(404));
            Assert.Equal((byte)ResulteType.Error, status.ResultType);
            Assert.Equal("Order error", status.Message);
        }

        [Fact]
        public void AnOrderWithoutKeyIsRefusedBeforeTheDatabase()
        {
            // No fake context is set here, so the test passes only if the missing key is refused
            // before the service is used.
            var result = Content<ResultDtoPlaceOrder>(new OrderController().PlaceOrder(new OrderDto { Address = "x" }));
            Assert.Equal("Key error", result.Message);
            // OrderId -1 marks a refused order.
            Assert.Equal(-1, result.OrderId);
        }

        [Fact]
        public void AnOrderWithAnUnknownKeyIsAKeyError()
        {
            var context = new FakeContext();
            context.Rows<OnlineInterface>().Add(new OnlineInterface { OnlineInterfaceId = 1, InterfaceKey = "good", IsActive = true });
            var order = new OrderDto { InterfaceKey = "bad", Name = "Ali", Address = "x", OrderDetails = new System.Collections.Generic.List<OrderDetailDto> { new OrderDetailDto { ProductId = 10, Quantity = 1 } } };
            var result = Content<ResultDtoPlaceOrder>(WithContext(new OrderController(), context).PlaceOrder(order));
            Assert.Equal("Key error", result.Message);
            Assert.Equal(-1, result.OrderId);
        }

        [Fact]
        public void MenuPricesCarryTheRowDiscountAndTheInvoiceTax()
        {
            var context = new FakeContext();
            var pizza = new OnlineCategory { Id = 1, Name = "Pizza" };
            // Ware 10 has a 50000 price and a 7500 discount, which gives 15%. Ware 11 has no menu
            // price and takes 20000 from WARE_PRICE_IN; its discount of 10 is read as a percent,
            // giving 2000.
            pizza.OnlineMenus.Add(new OnlineMenu { OnlineInterfaceId = 3, WareId = 10, Price = 50000, Discount = 7500, WARE = new WARE { UseFactureTax = true } });
            pizza.OnlineMenus.Add(new OnlineMenu { OnlineInterfaceId = 3, WareId = 11, Discount = 10, WARE = new WARE { WARE_PRICE_IN = 20000, UseFactureTax = false } });
            var drinks = new OnlineCategory { Id = 2 };
            // The drinks menu belongs to interface 4, so that category is left out of interface
            // 3's menu.
            drinks.OnlineMenus.Add(new OnlineMenu { OnlineInterfaceId = 4, WareId = 12, WARE = new WARE() });
            context.Rows<OnlineCategory>().AddRange(new[] { pizza, drinks });
            // Tax settings are private static fields. They are set by reflection and reset in
            // finally, so later tests see tax off again.
            SetSetting("_isTaxEnabled", true);
            SetSetting("_taxPercent", 9);
            try
            {
                var menu = new DtoManager(new OnlineService(context)).GetMenu(3);
                var category = Assert.Single(menu.Categories);
                var wares = new System.Collections.Generic.List<WareDto>(category.Wares);
                Assert.Equal(new[] { 15, 7500, 9 }, new[] { wares[0].DiscountPercent, wares[0].DiscountPrice, wares[0].TaxPercent });
                // Ware 11 does not use invoice tax, so its tax percent is 0.
                Assert.Equal(new[] { 20000, 10, 2000, 0 }, new[] { wares[1].Price, wares[1].DiscountPercent, wares[1].DiscountPrice, wares[1].TaxPercent });
            }
            finally
            {
                SetSetting("_isTaxEnabled", false);
                SetSetting("_taxPercent", 0);
            }
        }

        static void SetSetting(string field, object value) =>
            typeof(CurrentSettings).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);
    }
}
