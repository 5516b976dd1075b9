using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows;
using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Delivery;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Tools;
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
            courier.ReloadInvoiceByCourier(5);

            Assert.Equal(5, Assert.Single(courier.Invoices).InvoiceNumber);
            Assert.Single(asked);
            Assert.Equal("2,3", asked[0][2]);
            Assert.Equal("9", asked[0][9]);
        }

        // The delivery page without its start (which reads the console's outputs), holding the couriers Reza (8) and Ali (9);
        // the invoice service answered in memory keeps the invoices it is given to save.
        private static DeliveryPageVm Page(List<Facture> saved)
        {
            DIContainer.Current.Kernel.Rebind<IFactureService>().ToConstant(new ServiceFake<IFactureService>().On("Edit", a => { saved.Add((Facture)a[0]); return a[0]; }).Object);
            var page = (DeliveryPageVm)FormatterServices.GetUninitializedObject(typeof(DeliveryPageVm));
            typeof(DependencyObject).GetConstructor(Type.EmptyTypes).Invoke(page, null);
            typeof(DeliveryPageVm).GetField("_couriers", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page,
                new List<CourierVm> { new CourierVm(new Driver { Id = 8, Name = "Reza" }), new CourierVm(new Driver { Id = 9, Name = "Ali" }) });
            typeof(DeliveryPageVm).GetField("_pendingInvoices", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(page, new ObservableCollection<OrderVm>());
            return page;
        }

        // The dialog the command shows; the dialog service ends the command there, as what follows reloads through WPF's
        // dispatcher, which Mono lacks.
        private static MessageBoxVm DialogOf(DeliveryPageVm page, string command)
        {
            MessageBoxVm box = null;
            var window = (ConsoleWindowVm)FormatterServices.GetUninitializedObject(typeof(ConsoleWindowVm));
            typeof(DependencyObject).GetConstructor(Type.EmptyTypes).Invoke(window, null);
            window.DialogService = new ServiceFake<IDialogService>().On("ShowDialog", a => { box = (MessageBoxVm)a[0]; throw new OperationCanceledException(); }).Object;
            DialogBoxHelper.Initialize(window);
            try
            {
                typeof(DeliveryPageVm).GetMethod(command, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(page, null);
            }
            catch (TargetInvocationException) when (box != null)
            {
            }
            finally
            {
                DialogBoxHelper.Initialize(null);
            }
            return box;
        }

        private static OrderVm Invoice(int id, int courierId, bool ticked)
        {
            var order = OrderVm.CreateOrderVm(new Facture { Id = id, FactureOutputId = courierId, FactureContainers = new List<FactureContainer>() }, ConsoleMode.DeliveryService, false);
            order.IsSelected = ticked;
            return order;
        }

        [Fact]
        public void TheDeliveryCommandsDialogOffersAButtonForEachCourier()
        {
            var page = Page(new List<Facture>());
            page.PendingInvoices.Add(Invoice(5, 1, true));

            var box = DialogOf(page, "IsDelivered");

            Assert.NotNull(box.Buttons);
            Assert.Equal(new[] { "Reza", "Ali" }, box.Buttons.Select(b => b.Title));
        }

        [Fact]
        public void TheChangeCourierDialogOffersEachCourierAndTheOneChosenTakesTheTickedInvoices()
        {
            var saved = new List<Facture>();
            var page = Page(saved);
            page.SelectedCourier = new CourierVm(new Driver { Id = 8, Name = "Reza" });
            page.SelectedCourier.Invoices.Add(Invoice(5, 8, true));
            page.SelectedCourier.Invoices.Add(Invoice(6, 8, false));

            var box = DialogOf(page, "ChangeCourier");
            Assert.NotNull(box.Buttons);
            box.Buttons.Single(b => b.Title == "Ali").Command.Execute();

            Assert.Equal(5, Assert.Single(saved).Id);
            Assert.Equal(9, saved[0].FactureOutputId);
        }
    }
}
