/*
 * Registers the SQL Server repository implementations with the DI container's kernel, one Bind-To
 * pair per repository interface. It also offers CreateContext, which exercises one of those
 * repositories. Initialize has to run before anything resolves these interfaces. For example,
 * resolving IMenuRepository needs both the MenuRepository binding and the IMenuContainerRepository
 * binding that its constructor takes. CreateContext resolves ICostFactureRepository through
 * Controller.GetService and issues a lookup whose result it throws away, so calling it after
 * Initialize runs a repository call up front.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class SqlServerInitializer : IRepositoryInitializer
    {
        public void Initialize()
        {
            // These are the facture and assignment repositories. The purchase, return purchase,
            // sale and utilizable exit ones also implement IInventoryOperationRepository, but only
            // their own interfaces are bound here.
            DIContainer.Current.Kernel.Bind<ICostFactureRepository>().To<CostFactureRepository>();
            DIContainer.Current.Kernel.Bind<IExitAssignmentRepository>().To<ExitAssignmentRepository>();
            DIContainer.Current.Kernel.Bind<IItemBaseAvailablityRepository>().To<ItemBaseAvailablityRepository>();
            DIContainer.Current.Kernel.Bind<IPurchaseFactureRepository>().To<PurchaseFactureRepository>();
            DIContainer.Current.Kernel.Bind<IReturnPurchaseFactureRepository>().To<ReturnPurchaseFactureRepository>();
            DIContainer.Current.Kernel.Bind<ISaleFactureRepository>().To<SaleFactureRepository>();
            DIContainer.Current.Kernel.Bind<IUtilizableExitAssignmentRepository>().To<UtilizableExitAssignmentRepository>();

            // MenuRepository takes IMenuContainerRepository in its constructor, so the binding on
            // the next line must exist before a menu repository is resolved. Both are bound in
            // this same call, so their order within Initialize does not matter.
            DIContainer.Current.Kernel.Bind<IMenuRepository>().To<MenuRepository>();
            DIContainer.Current.Kernel.Bind<IMenuContainerRepository>().To<MenuContainerRepository>();

            DIContainer.Current.Kernel.Bind<IDescriptionRepository>().To<DescriptionRepository>();

            DIContainer.Current.Kernel.Bind<IWareCategoryRepository>().To<WareCategoryRepository>();
            DIContainer.Current.Kernel.Bind<IWareRepository>().To<WareRepository>();
            DIContainer.Current.Kernel.Bind<IWareMixedRepository>().To<WareMixedRepository>();
            DIContainer.Current.Kernel.Bind<ICurrencyRepository>().To<CurrencyRepository>();
            DIContainer.Current.Kernel.Bind<IBranchItemGroupRepository>().To<BranchItemGroupRepository>();
            DIContainer.Current.Kernel.Bind<IBranchItemGroupItemRepository>().To<BranchItemGroupItemRepository>();

            // These are the child and link repositories for wares, items, requests, receipts and
            // transactions. Several are plain generic repositories with no added members.
            DIContainer.Current.Kernel.Bind<IWareCategoryDescriptionRepository>().To<WareCategoryDescriptionRepository>();
            DIContainer.Current.Kernel.Bind<IWareDescriptionRepository>().To<WareDescriptionRepository>();
            DIContainer.Current.Kernel.Bind<IWareImageRepository>().To<WareImageRepository>();
            DIContainer.Current.Kernel.Bind<IImageContentRepository>().To<ImageContentRepository>();
            DIContainer.Current.Kernel.Bind<IInventoryRepository>().To<InventoryRepository>();
            DIContainer.Current.Kernel.Bind<IItemCategoryRepository>().To<ItemCategoryRepository>();
            DIContainer.Current.Kernel.Bind<IItemRepository>().To<ItemRepository>();
            DIContainer.Current.Kernel.Bind<IUnitRelationRepository>().To<UnitRelationRepository>();
            DIContainer.Current.Kernel.Bind<IUnitRepository>().To<UnitRepository>();
            DIContainer.Current.Kernel.Bind<IWareFormulaRepository>().To<WareFormulaRepository>();
            DIContainer.Current.Kernel.Bind<IDescriptionFormulaRepository>().To<DescriptionFormulaRepository>();
            DIContainer.Current.Kernel.Bind<IGiveFoodPlaceRepository>().To<GiveFoodPlaceRepository>();
            // The container repositories bound here are generic. The purchase and return purchase
            // facture repositories delete containers through context routines, not through these.
            DIContainer.Current.Kernel.Bind<IPurchaseFactureContainerRepository>().To<PurchaseFactureContainerRepository>();
            DIContainer.Current.Kernel.Bind<IReturnPurchaseFactureContainerRepository>().To<ReturnPurchaseFactureContainerRepository>();
            DIContainer.Current.Kernel.Bind<IExitAssignmentContainerRepository>().To<ExitAssignmentContainerRepository>();
            DIContainer.Current.Kernel.Bind<ICostFactureContainerItemRepository>().To<CostFactureContainerItemRepository>();
            DIContainer.Current.Kernel.Bind<ICostFactureContainerWareRepository>().To<CostFactureContainerWareRepository>();
            DIContainer.Current.Kernel.Bind<IUtilizableExitAssignmentContainerRepository>().To<UtilizableExitAssignmentContainerRepository>();
            DIContainer.Current.Kernel.Bind<IItemRequestMessageRepository>().To<ItemRequestMessageRepository>();
            DIContainer.Current.Kernel.Bind<IItemRequestMessageTypeRepository>().To<ItemRequestMessageTypeRepository>();
            DIContainer.Current.Kernel.Bind<IItemRequestRepository>().To<ItemRequestRepository>();
            DIContainer.Current.Kernel.Bind<IItemRequestContainerRepository>().To<ItemRequestContainerRepository>();
            DIContainer.Current.Kernel.Bind<IItemRequestStatusTypeRepository>().To<ItemRequestStatusTypeRepository>();
            DIContainer.Current.Kernel.Bind<IWareReceiptRepository>().To<WareReceiptRepository>();
            DIContainer.Current.Kernel.Bind<IWareReceiptContainerRepository>().To<WareReceiptContainerRepository>();
            DIContainer.Current.Kernel.Bind<IWareTransactionRepository>().To<WareTransactionRepository>();
            DIContainer.Current.Kernel.Bind<IWareTransactionTypeRepository>().To<WareTransactionTypeRepository>();
            DIContainer.Current.Kernel.Bind<IWareGroupRepository>().To<WareGroupRepository>();
            DIContainer.Current.Kernel.Bind<IWareGroupWareRepository>().To<WareGroupWareRepository>();
        }

        /// <summary>
        /// Resolves the cost facture repository and does one GetSingle lookup for Id 1, discarding
        /// the result. Whether such a row exists does not affect this method.
        /// </summary>
        public void CreateContext()
        {
            var repository = Controller.GetService<ICostFactureRepository>();
            repository.GetSingle(a => a.Id == 1);
        }
    }
}
