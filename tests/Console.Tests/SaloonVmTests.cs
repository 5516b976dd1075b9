using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Windows;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Dialog;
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

        [Fact]
        public void ReloadingATableWhoseDriverIsInactiveHidesItAsDeletedWithoutAsking()
        {
            var table = new TableVm(new Driver { Id = 5, Name = "T5", IsActive = false, DriverCategory = new DriverCategory { Id = 2, Name = "Hall" } });
            var asked = new List<object>();
            var window = (ConsoleWindowVm)FormatterServices.GetUninitializedObject(typeof(ConsoleWindowVm));
            typeof(DependencyObject).GetConstructor(Type.EmptyTypes).Invoke(window, null);
            window.DialogService = new ServiceFake<IDialogService>().On("ShowDialog", a => { asked.Add(a[0]); return false; }).Object;
            DialogBoxHelper.Initialize(window);
            try
            {
                table.UpdateVmfromModel();
                // WPF runs IsDeleted's changed-callback on this change; Mono's WindowsBase runs none, so it is run here.
                TableVm.IsDeletedProperty.GetMetadata(typeof(TableVm)).PropertyChangedCallback(table, new DependencyPropertyChangedEventArgs(TableVm.IsDeletedProperty, false, true));
            }
            finally
            {
                DialogBoxHelper.Initialize(null);
            }

            Assert.Empty(asked);
            Assert.True(table.IsDeleted);
            Assert.False(table.IsVisible);
        }
    }
}
