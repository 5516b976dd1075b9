/*
 * Registers this module's call-center service implementations in the shared Ninject kernel and
 * defines the AutoMapper maps between call-center entities and their DTOs. It also registers a
 * pair of display names for reject reasons. The class fills in hook methods of its base type.
 * InitializeMappers also calls InitializeEntityNames itself, so the entity names are registered
 * whenever the maps are.
 */
using AutoMapper;
using Ninject;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.CallCenter.Business.Services.Common;
using Zennenex.POS.CallCenter.Business.Services.Server;
using Zennenex.POS.CallCenter.Business.Shared.Common;
using Zennenex.POS.Model.CallCenter;
using Zennenex.POS.Model.CallCenter.DTO;
using Zennenex.POS.CallCenter.Business.Shared.Server;
using Zennenex.Infrastructure.Model;
using Zennenex.POS.CallCenter.Business.Services.Client;
using Zennenex.POS.CallCenter.Business.Shared.Client;
namespace Zennenex.POS.CallCenter.Business
{
    public class ModuleInitializer : IServiceInitializer
    {
        /// <summary>
        /// Each Bind call maps an interface to one concrete class with no scope set. Ninject's
        /// default transient scope therefore applies, and every resolution builds a new instance
        /// with its constructor dependencies injected.
        /// </summary>
        protected override void InitializeServices()
        {
            // Entity services from the Common namespace. Server services below take some of these,
            // such as the facture status, facture log and reject reason services, as constructor
            // dependencies.
            DIContainer.Current.Kernel.Bind<ICallCenterEventTypeService>().To<CallCenterEventTypeService>();
            DIContainer.Current.Kernel.Bind<ICallCenterFactureContainerDescriptionService>().To<CallCenterFactureContainerDescriptionService>();
            DIContainer.Current.Kernel.Bind<ICallCenterFactureContainerService>().To<CallCenterFactureContainerService>();
            DIContainer.Current.Kernel.Bind<ICallCenterFactureLogService>().To<CallCenterFactureLogService>();
            DIContainer.Current.Kernel.Bind<ICallCenterFactureService>().To<CallCenterFactureService>();
            DIContainer.Current.Kernel.Bind<ICallCenterFactureStatusService>().To<CallCenterFactureStatusService>();
            DIContainer.Current.Kernel.Bind<ICallCenterIncomingMessageService>().To<CallCenterIncomingMessageService>();
            DIContainer.Current.Kernel.Bind<ICallCenterMessageService>().To<CallCenterMessageService>();
            DIContainer.Current.Kernel.Bind<ICallCenterMessageTypeService>().To<CallCenterMessageTypeService>();
            DIContainer.Current.Kernel.Bind<ICallCenterPendingTypeService>().To<CallCenterPendingTypeService>();
            DIContainer.Current.Kernel.Bind<ICallCenterRejectReasonService>().To<CallCenterRejectReasonService>();

            // BranchStatusService, bound here as transient, reloads all branches and rebuilds its
            // proxies in its constructor on every resolution.
            DIContainer.Current.Kernel.Bind<IBranchStatusService>().To<BranchStatusService>();
            DIContainer.Current.Kernel.Bind<ISaleConsoleService>().To<SaleConsoleService>();
            DIContainer.Current.Kernel.Bind<ISupervisorDashboardService>().To<SupervisorDashboardService>();
            DIContainer.Current.Kernel.Bind<IBranchDataProviderService>().To<BranchDataProviderService>();
            DIContainer.Current.Kernel.Bind<IBranchFactureStatusService>().To<BranchFactureStatusService>();
            DIContainer.Current.Kernel.Bind<IFactureSenderService>().To<FactureSenderService>();
            DIContainer.Current.Kernel.Bind<IFactureProviderService>().To<FactureProviderService>();

            DIContainer.Current.Kernel.Bind<IPendingRequestService>().To<PendingRequestService>();
            DIContainer.Current.Kernel.Bind<IDataReceiverService>().To<DataReceiverService>();
            DIContainer.Current.Kernel.Bind<IDataSaverService>().To<DataSaverService>();
            DIContainer.Current.Kernel.Bind<ICallCenterFactureSaverService>().To<CallCenterFactureSaverService>();
            DIContainer.Current.Kernel.Bind<IFactureStatusSenderService>().To<FactureStatusSenderService>();
        }

        /// <summary>
        /// Maps are created in both directions for each of the four entity/DTO pairs. This lets
        /// services map entities to DTOs for sending, as BranchDataProviderService.GetRejectReasons
        /// does, and map received DTOs back to entities. Mapper.CreateMap uses AutoMapper's static
        /// configuration, so these maps are global to the process.
        /// </summary>
        protected override void InitializeMappers()
        {
            Mapper.CreateMap<CallCenterRejectReason, CallCenterRejectReasonDto>();
            Mapper.CreateMap<CallCenterFacture, CallCenterFactureDto>();
            Mapper.CreateMap<CallCenterFactureContainer, CallCenterFactureContainerDto>();
            Mapper.CreateMap<CallCenterFactureContainerDescription, CallCenterFactureContainerDescriptionDto>();

            Mapper.CreateMap<CallCenterRejectReasonDto, CallCenterRejectReason>();
            Mapper.CreateMap<CallCenterFactureDto, CallCenterFacture>();
            Mapper.CreateMap<CallCenterFactureContainerDto, CallCenterFactureContainer>();
            Mapper.CreateMap<CallCenterFactureContainerDescriptionDto, CallCenterFactureContainerDescription>();

            // Entity-name registration is chained onto mapper setup rather than run as a separate
            // step.
            InitializeEntityNames();
        }

        protected override void InitializeEntityNames()
        {
            // Registers two display strings for CallCenterRejectReason with the process-wide
            // EntityNameResolver singleton. It is the only entity of this module given names here.
            EntityNameResolver.Instance.Register<CallCenterRejectReason>("دلیل برگشت سفارش", "دلایل برگشت سفارش");
        }
    }
}
