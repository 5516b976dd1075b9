using System.Collections.Generic;
using System.Linq;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Saloon;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;

namespace Console.Tests
{
    /// <summary>A hall of the saloon page (Zennenex.POS.Console.ViewModel) over Zennenex.POS's Invoice with the server answered in memory.</summary>
    public class SaloonVmTests
    {
        [Fact]
        public void ATableShowsTheTotalOfTheOrdersOnIt()
        {
            DIContainer.Current.Kernel.Rebind<IFactureService>().ToConstant(new ServiceFake<IFactureService>().Object);
            var category = new DriverCategory { Id = 2, Name = "Hall" };
            category.Drivers = new List<Driver> { new Driver { Id = 5, Name = "T5", DriverCategory = category }, new Driver { Id = 6, Name = "T6", DriverCategory = category } };
            var hall = new SaloonVm(category);
            var order = OrderVm.CreateOrderVm(new Facture { Id = 40, FactureOutputId = 5, TotalPrice = 42000, FactureContainers = new List<FactureContainer>() }, ConsoleMode.SaloonService, false);

            hall.Tables.First().AddOrderToTable(order);

            Assert.Equal(new[] { 42000, 0 }, hall.Tables.Select(t => t.FactureTotal));
        }
    }
}
