using System;
using System.Collections.Generic;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Console.ViewModel.Order.OnlineOrder;
using Zennenex.POS.Online.Lorviro.Models;
using Zennenex.POS.Sales.Business.Shared;
using Facture = Zennenex.POS.Model.Sales.EntityModels.Facture;

namespace Console.Tests
{
    /// <summary>The online-order page's orders (067) over 062's Online, with the invoices answered in memory.</summary>
    public class OnlineOrderTests
    {
        [Fact]
        public void AWaitingOrderShowsItsWaitItsMembersHistoryAndItsPrices()
        {
            // These are the member's earlier invoices. Count 2 and sum 50000 + 100000 = 150000.
            // LastFactureId is expected as 3, the last in the list, though it is not the latest
            // date.
            DIContainer.Current.Kernel.Rebind<IFactureService>().ToConstant(new ServiceFake<IFactureService>().On("GetMany", a => new List<Facture>
            {
                new Facture { Id = 7, TotalPrice = 50000, Date = new DateTime(2026, 3, 4) },
                new Facture { Id = 3, TotalPrice = 100000, Date = new DateTime(2026, 1, 2) }
            }).Object);
            var line = new OnlineOrderDetail { Id = 1, Price = 40000, Quantity = 2, WARE = new WARE { WARE_NAME_VC = "Pizza" } };
            line.OnlineOrderDetailDescriptions.Add(new OnlineOrderDetailDescription { DESCRIPTION = new DESCRIPTION { DESCRIPTION_VC = "Cheese", DESCRIPTION_PRICE_IN = 3000 } });
            var order = new OnlineOrder
            {
                Id = 12, OnlineInterfaceId = 2, OnlineInterface = new OnlineInterface { Name = "Velrabex" }, MemberId = 5,
                MEMBER = new MEMBER { MEMBER_ID = 5, MEMBER_NAME_VC = "Sara", MEMBER_MOBILE_VC = "0912", MEMBER_ADDRESS_VC = "Main St" },
                DateCreated = DateTime.Now.AddMinutes(-125), DeliveryPrice = 20000, DiscountPrice = 5000,
                CouponId = 1, OnlineOrderCoupon = new OnlineOrderCoupon { Id = 1 }
            };
            order.OnlineOrderDetails.Add(line);

            var vm = new OnlineOrderVm(order);

            Assert.Equal("2:5", vm.OnlineTimer);
            Assert.Equal(2, vm.NumberOrders);
            Assert.Equal(150000, vm.SumPriceOrders);
            Assert.Equal(3, vm.LastFactureId);
            Assert.Equal("Cheese", vm.OrderItems[0].Description);
            // Ware total: 40000 × 2 = 80000.
            Assert.Equal(80000, vm.WareTotalPrice);
            // The description's 3000 counts once per unit: 3000 × 2 = 6000.
            Assert.Equal(6000, vm.FactureDescription);
            // Total: 80000 wares + 6000 descriptions − 5000 discount + 20000 delivery = 101000.
            Assert.Equal(80000 + 6000 - 5000 + 20000, vm.TotalPrice);
        }
    }
}
