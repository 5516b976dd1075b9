/*
 * Registers this business module with the application: service interfaces are bound to their
 * concrete classes in the shared Ninject kernel, and AutoMapper maps are set up between the
 * charge-branch stock entities and their DTOs. The three methods override hooks of the
 * IServiceInitializer base type, which decides when they run. The bindings must exist before any
 * code resolves these interfaces, and the maps must exist before any Mapper.Map call on these
 * types.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.ControlCenter.Business.Services.Client;
using Zennenex.POS.ControlCenter.Business.Services.Common;
using Zennenex.POS.ControlCenter.Business.Services.Server;
using Zennenex.POS.ControlCenter.Business.Shared.Client;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.Model.ControlCenter.DTO;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using AutoMapper;
namespace Zennenex.POS.ControlCenter.Business
{
    /// <summary>
    /// The base type is given protected overrides, so despite its interface-style name it is a
    /// class that supplies the hook methods.
    /// </summary>
    public class ModuleInitializer : IServiceInitializer
    {
        /// <summary>
        /// No Bind call names a scope, so Ninject uses transient scope and every resolution builds
        /// a new instance of the implementation. Binding an interface a second time, here or in
        /// another module, adds a second binding and makes a single resolution of that interface
        /// ambiguous.
        /// </summary>
        protected override void InitializeServices()
        {

            #region Ninject
            DIContainer.Current.Kernel.Bind<IControlCenterBranchConfigurationService>().To<ControlCenterBranchConfigurationService>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchMenuService>().To<ControlCenterBranchMenuService>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchRegionService>().To<ControlCenterBranchRegionService>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchUserGroupService>().To<ControlCenterBranchUserGroupService>();
            DIContainer.Current.Kernel.Bind<IControlCenterMessageService>().To<ControlCenterMessageService>();
            DIContainer.Current.Kernel.Bind<IControlCenterMessageTypeService>().To<ControlCenterMessageTypeService>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchItemService>().To<ControlCenterBranchItemService>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchExcludedWareService>().To<ControlCenterBranchExcludedWareService>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchUserService>().To<ControlCenterBranchUserService>();
            DIContainer.Current.Kernel.Bind<IControlCenterCentralUserService>().To<ControlCenterCentralUserService>();
            DIContainer.Current.Kernel.Bind<IControlCenterServerService>().To<ControlCenterServerService>();
            DIContainer.Current.Kernel.Bind<IControlCenterJobService>().To<ControlCenterJobService>();
            DIContainer.Current.Kernel.Bind<IControlCenterBranchFoodCourtConfigurationService>().To<ControlCenterBranchFoodCourtConfigurationService>();
            DIContainer.Current.Kernel.Bind<IControlCenterChargeBranchStockService>().To<ControlCenterChargeBranchStockService>();
            DIContainer.Current.Kernel.Bind<IControlCenterChargeBranchStockItemService>().To<ControlCenterChargeBranchStockItemService>();

            // This group of bindings goes into the same kernel as the one above. Each interface
            // has one binding, so the order of the Bind calls does not change what gets resolved.
            DIContainer.Current.Kernel.Bind<IDataReceiptionService>().To<DataReceiptionService>();
            DIContainer.Current.Kernel.Bind<IDataSaverService>().To<DataSaverService>();
            DIContainer.Current.Kernel.Bind<IUpdatedDataProviderService>().To<UpdatedDataProviderService>();
            DIContainer.Current.Kernel.Bind<IUpdatedDataSenderService>().To<UpdatedDataSenderService>();
            DIContainer.Current.Kernel.Bind<IItemRequestProviderService>().To<ItemRequestProviderService>();
            DIContainer.Current.Kernel.Bind<IItemRequestSenderService>().To<ItemRequestSenderService>();
            DIContainer.Current.Kernel.Bind<IDataChargeBranchSaverService>().To<DataChargeBranchSaverService>();

            DIContainer.Current.Kernel.Bind<IBranchDataProviderService>().To<BranchDataProviderService>();
            DIContainer.Current.Kernel.Bind<IBranchDataUpdaterService>().To<BranchDataUpdaterService>();
            DIContainer.Current.Kernel.Bind<IBranchItemRequestService>().To<BranchItemRequestService>();
            DIContainer.Current.Kernel.Bind<IChargeBranchStock>().To<ChargeBranchStock>();
            DIContainer.Current.Kernel.Bind<IChargeBranchStockProvider>().To<ChargeBranchStockProvider>();

            #endregion
        }

        /// <summary>
        /// CreateMap works in one direction only, so each entity and DTO pair is registered twice,
        /// once each way. Dropping either line makes the matching Mapper.Map call fail because no
        /// map exists. AutoMapper's conventions match members by name.
        /// </summary>
        protected override void InitializeMappers()
        {
            Mapper.CreateMap<ControlCenterChargeBranchStock, ControlCenterChargeBranchStockDto>();
            Mapper.CreateMap<ControlCenterChargeBranchStockDto, ControlCenterChargeBranchStock>();
            Mapper.CreateMap<ControlCenterChargeBranchStockItem, ControlCenterChargeBranchStockItemDto>();
            Mapper.CreateMap<ControlCenterChargeBranchStockItemDto, ControlCenterChargeBranchStockItem>();
        }

        /// <summary>
        /// The body is empty, so this module registers no entity names.
        /// </summary>
        protected override void InitializeEntityNames()
        {
        }
    }
}
