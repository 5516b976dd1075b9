/*
 * Wires up the inventory business module: each service interface is bound to its concrete class in
 * the dependency-injection kernel, and AutoMapper maps are set up between the inventory
 * transaction entity and its DTO. The entity-name hook is left empty.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.BaseInventory.Business.Services;
using AutoMapper;
using Model = Zennenex.POS.Model.BaseInventory;

namespace Zennenex.BaseInventory.Business
{
    public class ModuleInitializer : IServiceInitializer
    {
        protected override void InitializeServices()
        {
            // Resolving one of these four interfaces from the kernel yields the class named next
            // to it.
            DIContainer.Current.Kernel.Bind<IInventoryService>().To<InventoryService>();
            DIContainer.Current.Kernel.Bind<IInventoryItemCategoryService>().To<InventoryItemCategoryService>();
            DIContainer.Current.Kernel.Bind<IInventoryItemService>().To<InventoryItemService>();
            DIContainer.Current.Kernel.Bind<IInventoryTransactionService>().To<InventoryTransactionService>();
        }
        protected override void InitializeMappers()
        {
            // Both directions are mapped, so a transaction can be turned into a DTO and a DTO back
            // into an entity.
            Mapper.CreateMap<Model.EntityModels.InventoryTransaction, Model.DTO.InventoryTransactionDto>();
            Mapper.CreateMap<Model.DTO.InventoryTransactionDto, Model.EntityModels.InventoryTransaction>();
        }

        protected override void InitializeEntityNames()
        {

        }
    }
}
