using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using Ninject;
using Handheld.Tests;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Delivery = Zennenex.POS.BusinessLogic.Console.Delivery.Delivery;
using FoodCategory = Zennenex.POS.BusinessLogic.Console.Order.Menu.FoodCategory;
using ReservationEntity = Zennenex.POS.Model.Sales.EntityModels.Reservation;

namespace PosBusiness.Tests
{
    /// <summary>062's console jobs over services answered in memory (their data lives in SQL Server).</summary>
    [Collection("container")]
    public class ConsoleJobsTests
    {
        [Fact]
        public void InvoicesGivenToADriverKeepAnEarlierDeliveryDate()
        {
            var edited = new List<Facture>();
            DIContainer.Current.Kernel.Rebind<IFactureService>().ToConstant(new Fake<IFactureService>().On("Edit", a => { edited.Add((Facture)a[0]); return a[0]; }).Object);
            var delivered = new DateTime(2020, 1, 2);

            Delivery.AssignInvoicesToDriver(new List<Facture> { new Facture { Id = 1, IsDelivered = true, DeliverDate = delivered }, new Facture { Id = 2 } }, 9);

            Assert.Equal(new int?[] { 9, 9 }, edited.Select(f => f.FactureOutputId));
            Assert.Equal(delivered, edited[0].DeliverDate);
            Assert.True(edited[1].IsDelivered == true && edited[1].DeliverDate > delivered);
        }

        [Fact]
        public void MenuShowsActiveCategoriesByIndexWithTheirActiveWaresAndTheGlobalDescriptions()
        {
            Func<int, bool, WareCategory> category = (index, active) => new WareCategory { Id = index, WareCategoryIndex = index == 0 ? (int?)null : index, IsActive = active,
                Wares = new List<Ware> { new Ware { Id = 10 * index, IsActive = true }, new Ware { Id = 10 * index + 1, IsActive = false } } };
            var categories = new List<WareCategory> { category(0, true), category(5, false), category(3, true) };
            DIContainer.Current.Kernel.Rebind<IMenuService>().ToConstant(new Fake<IMenuService>().On("GetWareCategoriesWithWareDescriptions", a => categories).Object);
            DIContainer.Current.Kernel.Rebind<IDescriptionService>().ToConstant(new Fake<IDescriptionService>()
                .On("GetAll", a => new List<Description> { new Description { Id = 1 }, new Description { Id = 2 } }).Object);

            var menu = FoodCategory.GetAllFoodCategories();

            Assert.Equal(new[] { 3, 0 }, menu.Select(c => c.Id));
            Assert.Equal(new[] { 30, 0 }, menu.Select(c => c.Wares.Single().Id));
            Assert.Equal(new[] { 1, 2 }, menu[0].Wares.Single().WareDescriptions.Select(d => d.DescriptionId));
        }

        [Fact]
        public void EditedReservationKeepsThePreviousVersionAndDropsItemsOfNoQuantity()
        {
            var history = new List<ReservationHistory>();
            var deleted = new List<ReservationContainer>();
            var added = new List<ReservationContainer>();
            DIContainer.Current.Kernel.Rebind<IReservationHistoryService>().ToConstant(new Fake<IReservationHistoryService>().On("Add", a => { history.Add((ReservationHistory)a[0]); return a[0]; }).Object);
            DIContainer.Current.Kernel.Rebind<IReservationService>().ToConstant(new Fake<IReservationService>().On("Edit", a => a[0]).Object);
            DIContainer.Current.Kernel.Rebind<IReservationContainerService>().ToConstant(new Fake<IReservationContainerService>()
                .On("GetMany", a => new List<ReservationContainer> { new ReservationContainer { Id = 1, ReservationId = 4 } })
                .On("Delete", a => { deleted.Add((ReservationContainer)a[0]); return true; })
                .On("Add", a => { added.Add((ReservationContainer)a[0]); return a[0]; }).Object);
            var edited = new ReservationEntity { Id = 4, ReservationContainers = new List<ReservationContainer> { new ReservationContainer { WareId = 7, Quantity = 2 }, new ReservationContainer { WareId = 8, Quantity = 0 } } };

            Zennenex.POS.BusinessLogic.Console.Reservation.Reservation.Edit(edited, new ReservationEntity { Id = 4, GuestCount = 10 });

            Assert.Equal(10, history.Single().GuestCount);
            Assert.Equal(1, deleted.Single().Id);
            Assert.Equal(7, added.Single().WareId);
            Assert.Equal(4, added.Single().ReservationId);
        }

        [Fact]
        public void ReservationClashesWithAnotherOpenReservationOfTheTableOverlappingItsTime()
        {
            var day = new DateTime(2024, 5, 1);
            Func<int, int, int, ReservationEntity> reservation = (id, from, to) => new ReservationEntity { Id = id, IsActive = true, FromDate = day.AddHours(from),
                ToDate = day.AddHours(to), Drivers = new List<Zennenex.POS.Model.Delivery.EntityModels.Driver> { new Zennenex.POS.Model.Delivery.EntityModels.Driver { Id = 7 } } };
            var stored = new List<ReservationEntity> { reservation(2, 15, 16), reservation(4, 13, 15), reservation(1, 12, 14) };
            DIContainer.Current.Kernel.Rebind<IReservationService>().ToConstant(new Fake<IReservationService>()
                .On("GetMany", a => stored.Where(((System.Linq.Expressions.Expression<Func<ReservationEntity, bool>>)a[0]).Compile()).ToList()).Object);

            Assert.Equal(1, Zennenex.POS.BusinessLogic.Console.Reservation.Reservation.CheckReservationDateAndTable(day.AddHours(13), day.AddHours(15), 7, 4));
        }

        [Fact]
        public void ParkedOrderKeepsItsStoredItemsWhenItsSaveFails()
        {
            var stored = new List<TempOrderItem> { new TempOrderItem { Id = 1, TempOrderId = 5 }, new TempOrderItem { Id = 2, TempOrderId = 5 } };
            DIContainer.Current.Kernel.Rebind<ITempOrderItemService>().ToConstant(new Fake<ITempOrderItemService>().On("GetMany", a => stored.ToList())
                .On("Delete", a => { Write.OnCommit(() => stored.Remove((TempOrderItem)a[0])); return true; }).Object);
            DIContainer.Current.Kernel.Rebind<ITempOrderService>().ToConstant(new Fake<ITempOrderService>().On("Edit", a => throw new Exception("save failed")).Object);

            Assert.Throws<ApplicationException>(() => Zennenex.POS.BusinessLogic.Console.TempOrder.TempOrder.Edit(new TempOrder { Id = 5 }));
            Assert.Equal(2, stored.Count);
        }

        /// <summary>A stored write: done at once outside a transaction, else when the transaction commits.</summary>
        private class Write : IEnlistmentNotification
        {
            private readonly Action _apply;
            private Write(Action apply) { _apply = apply; }
            public static void OnCommit(Action apply)
            {
                if (Transaction.Current == null) apply();
                else Transaction.Current.EnlistVolatile(new Write(apply), EnlistmentOptions.None);
            }
            public void Prepare(PreparingEnlistment enlistment) { enlistment.Prepared(); }
            public void Commit(Enlistment enlistment) { _apply(); enlistment.Done(); }
            public void Rollback(Enlistment enlistment) { enlistment.Done(); }
            public void InDoubt(Enlistment enlistment) { enlistment.Done(); }
        }
    }
}
