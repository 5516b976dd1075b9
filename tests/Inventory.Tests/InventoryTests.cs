using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Linq.Expressions;
using Xunit;
using Zennenex.Accounting.Business.Services;
using Zennenex.Accounting.Data.Shared;
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.BaseInventory.Data.Shared;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Business.Services;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Inventory.Tests
{
    // In-memory rows standing where SQL Server would be, for the rule tests.
    public class Memory<T> : IEntityRepository<T> where T : class
    {
        public List<T> Rows = new List<T>();
        public T Add(T entity) { Rows.Add(entity); return entity; }
        /// <summary>
        /// Contains uses Equals, so an entity already stored is left in place. One not yet in Rows
        /// is appended, so an edit of a new entity still leaves a row behind.
        /// </summary>
        public T Edit(T entity) { if (!Rows.Contains(entity)) Rows.Add(entity); return entity; }
        public bool Delete(T entity) { return Rows.Remove(entity); }
        /// <summary>
        /// Compiling the expression runs the filter in memory over Rows. The include paths of the
        /// overloads below are ignored.
        /// </summary>
        public T GetSingle(Expression<Func<T, bool>> filter) { return Rows.FirstOrDefault(filter.Compile()); }
        public T GetSingle(Expression<Func<T, bool>> filter, params string[] includePathes) { return GetSingle(filter); }
        public List<T> GetMany(Expression<Func<T, bool>> filter) { return Rows.Where(filter.Compile()).ToList(); }
        public List<T> GetMany(Expression<Func<T, bool>> filter, params string[] includePathes) { return GetMany(filter); }
        public List<T> GetAll() { return Rows.ToList(); }
        public List<T> GetAll(params string[] includePathes) { return GetAll(); }
    }
    public class Bills : Memory<AccountingBill>, IAccountingBillRepository { }
    public class Years : Memory<FinancialYear>, IFinancialYearRepository { }
    public class Articles : Memory<Article>, IArticleRepository { public void Delete(int articleTypeId, int foreignId) { } }
    public class Requests : Memory<ItemRequest>, IItemRequestRepository { public int GetNewSerialNumber(bool isRequestedFromCentralOffice) { return 1; } }
    public class RequestMessages : Memory<ItemRequestMessage>, IItemRequestMessageRepository { }
    public class Movements : Memory<InventoryTransaction>, IInventoryTransactionRepository
    {
        public bool Delete(int moduleId, int transactionTypeId, int foreignId) { return true; }
        public double SumQuantity(int inventoryId, int iItemId, DateTime date, int flag) { return 0; }
        /// <summary>
        /// Ignores its arguments and returns the live list, not a copy, so rows added later also
        /// appear in it.
        /// </summary>
        public List<InventoryTransaction> GetInventoryTransactions(int inventoryId, int iItemId, DateTime date) { return Rows; }
        /// <summary>
        /// Appends to the same list the test reads afterwards, so posted movements can be asserted
        /// on Rows.
        /// </summary>
        public bool InsertBulkInventoryTransactions(List<InventoryTransaction> l) { Rows.AddRange(l); return true; }
    }
    public class Factures : Memory<PurchaseFacture>, IPurchaseFactureRepository
    {
        public List<LegacyArticle> Legacy = new List<LegacyArticle>();
        public void DeleteContainers(int id) { }
        public int GetNewSerialNumber(int financialYearId) { return 1; }
        public List<LegacyInventoryTransaction> CalculateInventoryTransactions(int id) { return new List<LegacyInventoryTransaction>(); }
        /// <summary>
        /// Returns whatever the test put in Legacy, unchanged and in order.
        /// </summary>
        public List<LegacyArticle> CalculateAccountingArticles(int id) { return Legacy; }
    }

    public class MenuRows : Memory<MenuContainer>, IMenuContainerRepository { }
    public class Exits : Memory<ExitAssignment>, IExitAssignmentRepository
    {
        public List<LegacyInventoryTransaction> Lines = new List<LegacyInventoryTransaction>();
        public void DeleteContainers(int id) { }
        public int GetNewSerialNumber(int financialYearId) { return 1; }
        public List<LegacyInventoryTransaction> CalculateInventoryTransactions(int id) { return Lines; }
        public List<LegacyArticle> CalculateAccountingArticles(int id) { return null; }
    }

    public class InventoryTests
    {
        static InventoryTests()
        {
            // As Zennenex.LegacyInventory.UserInterface.WinForms's and LORVIRO's ZennenexModuleInitializer join the modules; the server is this machine's.
            var provider = new ConnectionStringProvider();
            // The short connect timeout keeps tests that reach SQL Server failing within seconds
            // when no server answers.
            provider.SetConnectionString("Data Source=localhost;Initial Catalog=LORVIRO;Integrated Security=True;Connect Timeout=3");
            // ToConstant makes every resolution return this one provider. The kernel is
            // process-wide, so tests below rebind single repositories on it, and a rebind outlasts
            // the test that made it.
            DIContainer.Current.Kernel.Bind<IConnectionStringProvider>().ToConstant(provider);
            new Zennenex.Accounting.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.Accounting.Business.ModuleInitializer()).Initialize();
            new Zennenex.BaseInventory.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.BaseInventory.Business.ModuleInitializer()).Initialize();
            new Zennenex.LegacyInventory.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.LegacyInventory.Business.ModuleInitializer()).Initialize();
            new Zennenex.POS.SettingController.Data.SqlServer.SqlServerInitializer().Initialize();
            ((IServiceInitializer)new Zennenex.POS.SettingController.Business.ModuleInitializer()).Initialize();
        }

        [Fact]
        public void PurchaseInvoiceStockPostingReachesItsStoredProcedure()
        {
            var service = Controller.GetService<IPurchaseFactureService>();
            // The call must fail. The stack trace shows it got as far as the method named after
            // the stored procedure.
            var ex = Record.Exception(() => service.AddInventoryTransactions(7));
            Assert.NotNull(ex);
            Assert.Contains("CalculateInventoryTransactionsForPurchaseFacture", ex.StackTrace);
            while (!(ex is SqlException) && ex.InnerException != null) ex = ex.InnerException;
            Assert.IsType<SqlException>(ex);
        }

        [Fact]
        public void PurchaseInvoiceAccountingPostsNonZeroArticlesOnANewBill()
        {
            var factures = new Factures();
            factures.Rows.Add(new PurchaseFacture { Id = 7, SerialNumber = 12, OwnerUserId = 2, Date = new DateTime(2024, 3, 1, 10, 30, 15) });
            // Articles of 250000, 0 and -250000: only the two non-zero ones are expected to be
            // posted, in this order.
            factures.Legacy.AddRange(new[] { new LegacyArticle { AccountId = 40, Price = 250000 }, new LegacyArticle { AccountId = 41, Price = 0 }, new LegacyArticle { AccountId = 42, Price = -250000 } });
            var bills = new Bills();
            var years = new Years();
            // Only year 3 exists and it is active. The bill is expected to carry its id.
            years.Rows.Add(new FinancialYear { Id = 3, IsActive = true });
            var articles = new Articles();
            var service = new PurchaseFactureService(factures, null, new ArticleService(articles, bills), new AccountingBillService(bills), new FinancialYearService(years), null, null);

            service.SaveAccountingArticles(7, true, 0);

            var bill = Assert.Single(bills.Rows);
            Assert.Equal(1, bill.SerialNumber);
            Assert.Equal(3, bill.FinancialYearId);
            Assert.Equal(new long?[] { 250000, -250000 }, articles.Rows.Select(a => a.Price));
            // Type 1 with foreign id 7 ties each article back to facture 7 and to the single new
            // bill.
            Assert.All(articles.Rows, a => { Assert.Equal(1, a.ArticleTypeId); Assert.Equal(7, a.ForeignId); Assert.Equal(bill.Id, a.AccountingBillId); });
            Assert.True(factures.Rows[0].IsAccountingSaved);
        }

        [Fact]
        public void OutgoingStockIsPricedAtTheWeightedAverageCost()
        {
            var movements = new Movements();
            var day = new DateTime(2024, 3, 1);
            movements.Rows.Add(new InventoryTransaction { InventoryId = 1, ItemId = 9, Date = day, Quantity = 10, UnitPrice = 2 });
            movements.Rows.Add(new InventoryTransaction { InventoryId = 1, ItemId = 9, Date = day, Quantity = 10, UnitPrice = 4 });
            // Both movements on the same store, item and day. Weighted average (10×2 + 10×4) / (10
            // + 10) = 60 / 20 = 3.
            DIContainer.Current.Kernel.Rebind<IInventoryTransactionRepository>().ToConstant(movements);

            // The outgoing unit price of 100 is expected to be replaced by that average.
            var exit = Controller.GetService<IInventoryTransactionService>().Add(new InventoryTransaction { InventoryId = 1, ItemId = 9, Date = day, Quantity = -5, UnitPrice = 100 });

            Assert.Equal(3, exit.UnitPrice);
        }

        [Fact]
        public void ReadyToSendRecordsAMessageAndOnlySentRequestsArePending()
        {
            var requests = new Requests();
            // Request 5 keeps its default status and only 6 is Sent. After 5 becomes ReadyToSend,
            // 6 is still the only pending one.
            requests.Rows.AddRange(new[] { new ItemRequest { Id = 5 }, new ItemRequest { Id = 6, Status = ItemRequestStatusTypes.Sent } });
            var messages = new RequestMessages();
            DIContainer.Current.Kernel.Rebind<IItemRequestRepository>().ToConstant(requests);
            DIContainer.Current.Kernel.Rebind<IItemRequestMessageRepository>().ToConstant(messages);
            var service = Controller.GetService<IItemRequestService>();

            service.SetStatusAsReadyToSend(5);

            Assert.Equal(ItemRequestStatusTypes.ReadyToSend, requests.Rows[0].Status);
            Assert.NotNull(requests.Rows[0].ReadyToSendDate);
            Assert.Equal((int)ItemRequestMessageTypes.SendRequest, Assert.Single(messages.Rows).MessageTypeId);
            Assert.Equal(6, Assert.Single(service.GetPendingItemRequests()).Id);
        }

        [Fact]
        public void ExitVoucherPricesEachIncomingLineFromItsOwnOutgoingLine()
        {
            var day = new DateTime(2024, 3, 1);
            var movements = new Movements();
            movements.Rows.Add(new InventoryTransaction { InventoryId = 1, ItemId = 9, Date = day, Quantity = 10, UnitPrice = 2 });
            movements.Rows.Add(new InventoryTransaction { InventoryId = 2, ItemId = 9, Date = day, Quantity = 10, UnitPrice = 6 });
            var exits = new Exits();
            exits.Rows.Add(new ExitAssignment { Id = 7 });
            // Outgoing and incoming lines alternate: store 1 out, store 3 in, store 2 out, store 3
            // in. Each incoming line follows the outgoing line whose cost it should take.
            foreach (var (store, quantity) in new[] { (1, -1), (3, 1), (2, -1), (3, 1) })
                exits.Lines.Add(new LegacyInventoryTransaction { InventoryId = store, ItemId = 9, Date = day, Quantity = quantity });
            DIContainer.Current.Kernel.Rebind<IInventoryTransactionRepository>().ToConstant(movements);
            DIContainer.Current.Kernel.Rebind<IExitAssignmentRepository>().ToConstant(exits);

            Controller.GetService<IExitAssignmentService>().AddInventoryTransactions(7);

            // Store 1 holds stock at 2 and store 2 at 6. The two incoming lines on store 3 are
            // expected as 2 then 6, in the order they were added.
            Assert.Equal(new double[] { 2, 6 }, movements.Rows.Where(m => m.InventoryId == 3).Select(m => m.UnitPrice));
        }

        [Fact]
        public void SavingAMenuWithoutAWareDeletesEveryRowOfThatWare()
        {
            var rows = new MenuRows();
            // Menu 3 has two rows of ware 5 and one of ware 6 (id 4).
            rows.Rows.AddRange(new[] { new MenuContainer { Id = 1, MenuId = 3, WareId = 5 }, new MenuContainer { Id = 2, MenuId = 3, WareId = 5 }, new MenuContainer { Id = 4, MenuId = 3, WareId = 6 } });
            DIContainer.Current.Kernel.Rebind<IMenuContainerRepository>().ToConstant(rows);

            // The new ware-6 row has no id. Only row 4 surviving shows the existing ware-6 row is
            // kept rather than replaced, and both ware-5 rows are deleted.
            Controller.GetService<IMenuService>().SaveMenuContainers(3, new List<MenuContainer> { new MenuContainer { WareId = 6 } });

            Assert.Equal(4, Assert.Single(rows.Rows).Id);
        }

        [Fact]
        public void OpeningStockItemsAreNotChangedThroughTheAvailabilityService()
        {
            var service = Controller.GetService<IItemBaseAvailablityService>();
            // Both operations must refuse any item, even an empty one.
            Assert.Throws<InvalidOperationException>(() => service.Add(new Item()));
            Assert.Throws<InvalidOperationException>(() => service.Delete(new Item()));
        }
    }
}
