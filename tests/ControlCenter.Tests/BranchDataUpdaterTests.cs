using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Xunit;
using Zennenex.Accounting.Business.Services;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Accounting.Data.Shared;
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.ControlCenter.Business.Services.Common;
using Zennenex.POS.ControlCenter.Business.Services.Server;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Data.Shared;
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.LegacyInventory.DTO;

namespace ControlCenter.Tests
{
    // In-memory rows for the repositories the updater's services work on.
    public class ListRepository<T> : IEntityRepository<T> where T : class
    {
        public readonly List<T> Rows = new List<T>();
        public T Add(T entity) { var id = typeof(T).GetProperty("Id"); if (id != null) id.SetValue(entity, Rows.Count + 1000); Rows.Add(entity); return entity; }
        public T Edit(T entity) { return entity; }
        public bool Delete(T entity) { return Rows.Remove(entity); }
        public T GetSingle(Expression<Func<T, bool>> filter) { return Rows.FirstOrDefault(filter.Compile()); }
        public T GetSingle(Expression<Func<T, bool>> filter, params string[] includePathes) { return GetSingle(filter); }
        public List<T> GetMany(Expression<Func<T, bool>> filter) { return Rows.Where(filter.Compile()).ToList(); }
        public List<T> GetMany(Expression<Func<T, bool>> filter, params string[] includePathes) { return GetMany(filter); }
        public List<T> GetAll() { return Rows.ToList(); }
        public List<T> GetAll(params string[] includePathes) { return GetAll(); }
    }
    public class ConfigurationRepository : ListRepository<ControlCenterBranchConfiguration>, IControlCenterBranchConfigurationRepository { }
    public class AccountRepository : ListRepository<Account>, IAccountRepository { }
    public class BaseItemCategoryService : ListRepository<InventoryItemCategory>, IInventoryItemCategoryService { public InventoryItemCategory AddWithIdentity(InventoryItemCategory entity) { return Add(entity); } }
    public class BaseItemService : ListRepository<InventoryItem>, IInventoryItemService { public InventoryItem AddWithIdentity(InventoryItem entity) { return Add(entity); } }

    public class BranchDataUpdaterTests
    {
        readonly ConfigurationRepository _configurations = new ConfigurationRepository();
        readonly AccountRepository _accounts = new AccountRepository();

        // The updater as the module binds it, with the services UpdateAccount and UpdateItem's
        // base-inventory lookups use.
        BranchDataUpdaterService Updater()
        {
            var services = new Dictionary<Type, object>
            {
                { typeof(IControlCenterBranchConfigurationService), new ControlCenterBranchConfigurationService(_configurations) },
                { typeof(IAccountService), new AccountService(_accounts, null) },
                { typeof(IInventoryItemCategoryService), new BaseItemCategoryService() },
                { typeof(IInventoryItemService), new BaseItemService() },
            };
            var ctor = typeof(BranchDataUpdaterService).GetConstructors().Single();
            var args = ctor.GetParameters().Select(p => services.TryGetValue(p.ParameterType, out var s) ? s : null).ToArray();
            return (BranchDataUpdaterService)ctor.Invoke(args);
        }

        [Fact]
        public void BranchAccountIsAddedThenEditedUnderItsBranchId()
        {
            _configurations.Add(new ControlCenterBranchConfiguration { BranchId = 3 });
            var updater = Updater();

            Assert.True(updater.UpdateAccount(3, new AccountDto { Id = 250, Name = "Cash", Code = 11 }).IsSucceed);
            Assert.True(updater.UpdateAccount(3, new AccountDto { Id = 250, Name = "Cash box", Code = 11 }).IsSucceed);

            var account = Assert.Single(_accounts.Rows);
            Assert.Equal(3, account.BranchId);
            Assert.Equal(250, account.BranchEntityId);
            Assert.Equal("Cash box", account.Name);
        }

        [Fact]
        public void AccountWhoseParentHasNotArrivedFailsOnTheParent()
        {
            _configurations.Add(new ControlCenterBranchConfiguration { BranchId = 3 });

            var result = Updater().UpdateAccount(3, new AccountDto { Id = 251, ParentId = 240, Name = "Bank" });

            Assert.False(result.IsSucceed);
            Assert.Equal(UpdatedDataType.Account, result.DataType);
            Assert.Equal(240, result.EntityId);
            Assert.Empty(_accounts.Rows);
        }

        [Fact]
        public void AccountUnderASystemAccountKeepsItsCentralParent()
        {
            _configurations.Add(new ControlCenterBranchConfiguration { BranchId = 3 });
            _accounts.Rows.Add(new Account { Id = 12, Name = "System" });

            Assert.True(Updater().UpdateAccount(3, new AccountDto { Id = 252, ParentId = 12, Name = "Till" }).IsSucceed);

            Assert.Equal(12, _accounts.Rows.Single(a => a.BranchEntityId == 252).ParentId);
        }

        [Fact]
        public void SystemAccountsAreAcknowledgedWithoutBeingStored()
        {
            _configurations.Add(new ControlCenterBranchConfiguration { BranchId = 3 });

            Assert.True(Updater().UpdateAccount(3, new AccountDto { Id = 12, Name = "System" }).IsSucceed);
            Assert.Empty(_accounts.Rows);
        }

        [Fact]
        public void ItemWhoseBaseCategoryHasNotArrivedFailsOnTheBaseCategory()
        {
            _configurations.Add(new ControlCenterBranchConfiguration { BranchId = 3, IsInventoryControlledAtServer = true });

            var result = Updater().UpdateItem(3, new ItemDto { Id = 300, ItemCategoryId = 20, InventoryItemCategoryId = 40, InventoryItemId = 50 });

            Assert.False(result.IsSucceed);
            Assert.Equal(UpdatedDataType.InventoryItemCategories, result.DataType);
            Assert.Equal(40, result.EntityId);
        }

        [Fact]
        public void UpdateFromABranchWithoutConfigurationIsRefused()
        {
            Assert.Throws<Exception>(() => Updater().UpdateAccount(9, new AccountDto { Id = 250 }));
        }
    }
}
