/*
 * Registers the SQL Server repositories with the dependency-injection kernel and offers a call
 * that makes a first query through the inventory repository. Initialize must run before
 * CreateContext, because CreateContext resolves IInventoryRepository through those bindings.
 */
using Zennenex.BaseInventory.Data.Shared;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.BaseInventory.EntityModels;

namespace Zennenex.BaseInventory.Data.SqlServer
{
    public class SqlServerInitializer : IRepositoryInitializer
    {
        public void CreateContext()
        {
            // The result is discarded; the query builds the context and its model and reaches the
            // database, so configuration errors show up here.
            Controller.GetService<IInventoryRepository>().GetSingle(a => a.Id == 1);
        }

        public void Initialize()
        {
            DIContainer.Current.Kernel.Bind<IInventoryRepository>().To<InventoryRepository>();
            DIContainer.Current.Kernel.Bind<IInventoryItemCategoryRepository>().To<InventoryItemCategoryRepository>();
            DIContainer.Current.Kernel.Bind<IInventoryItemRepository>().To<InventoryItemRepository>();
            DIContainer.Current.Kernel.Bind<IInventoryTransactionRepository>().To<InventoryTransactionRepository>();
        }
    }
}
