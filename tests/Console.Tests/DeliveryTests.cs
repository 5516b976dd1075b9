using System.Collections.Generic;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Console.ViewModel.Delivery;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;

namespace Console.Tests
{
    /// <summary>The delivery page's couriers (067) over 062's Invoice with the invoices answered in memory.</summary>
    public class DeliveryTests
    {
        [Fact]
        public void ACouriersInvoiceIsAskedForAmongHisDeliveryAndOnlineInvoicesAndListedOnce()
        {
            var asked = new List<object[]>();
            // Records the arguments of every GetFactures call and always answers with invoice 5,
            // whose output id 9 matches the courier's Id.
            DIContainer.Current.Kernel.Rebind<IFactureService>().ToConstant(new ServiceFake<IFactureService>().On("GetFactures", a =>
            {
                asked.Add(a);
                return new List<Facture> { new Facture { Id = 5, FactureOutputId = 9, FactureContainers = new List<FactureContainer>() } };
            }).Object);
            DIContainer.Current.Kernel.Rebind<IWareCategoryDescriptionService>().ToConstant(new ServiceFake<IWareCategoryDescriptionService>().Object);
            DIContainer.Current.Kernel.Rebind<IWareDescriptionService>().ToConstant(new ServiceFake<IWareDescriptionService>().Object);
            DIContainer.Current.Kernel.Rebind<IDescriptionService>().ToConstant(new ServiceFake<IDescriptionService>().Object);
            var courier = new CourierVm(new Driver { Id = 9, Name = "Ali" });

            courier.ReloadInvoiceByCourier(5);
            // The second reload of the same invoice must neither add a row nor query the service
            // again.
            courier.ReloadInvoiceByCourier(5);

            Assert.Equal(5, Assert.Single(courier.Invoices).InvoiceNumber);
            Assert.Single(asked);
            // The checks go by argument position: index 2 carries the invoice kinds "2,3" and
            // index 9 the courier's Id as text. Reordering GetFactures' parameters moves these.
            Assert.Equal("2,3", asked[0][2]);
            Assert.Equal("9", asked[0][9]);
        }
    }
}
