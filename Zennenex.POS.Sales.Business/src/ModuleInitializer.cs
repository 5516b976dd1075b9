/*
 * Sets up the sales business module through three overrides. The first binds each sales service
 * interface to its concrete class in the shared DI kernel. The second registers AutoMapper maps
 * between sales entities and their DTOs. The third registers display names for two entity types.
 * The service classes that follow are among those bound here, and each works over one repository
 * through GenericEntityService. The maps go into AutoMapper's static Mapper, so they apply to the
 * whole process and must be registered before any Mapper.Map call on these types.
 */
using AutoMapper;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Model;
using Zennenex.POS.Model.ModelBase;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Services;
using Zennenex.POS.Sales.Business.Shared;

namespace Zennenex.POS.Sales.Business
{
    /// <summary>
    /// Keeps no state of its own, so every effect lands in shared places: the global DI kernel, the
    /// static Mapper and EntityNameResolver.Instance.
    /// </summary>
    public class ModuleInitializer : IServiceInitializer
    {
        /// <summary>
        /// Each line maps one interface to one implementation with no scope given, so the kernel's
        /// default lifetime applies. The services take their repository through the constructor, so
        /// each repository interface must also be resolvable from the same kernel or resolving the
        /// service fails.
        /// </summary>
        protected override void InitializeServices()
        {
            DIContainer.Current.Kernel.Bind<IBankPosService>().To<BankPosService>();
            DIContainer.Current.Kernel.Bind<IQrCodeNotificationService>().To<QrCodeNotificationService>();
            DIContainer.Current.Kernel.Bind<IMerchandBankPosService>().To<MerchandBankPosService>();
            DIContainer.Current.Kernel.Bind<IBankPosTransactionService>().To<BankPosTransactionService>();
            DIContainer.Current.Kernel.Bind<ICompanyCardService>().To<CompanyCardService>();
            DIContainer.Current.Kernel.Bind<IFacturePreviousVersionService>().To<FacturePreviousVersionService>();
            DIContainer.Current.Kernel.Bind<IFactureContainerPreviousVersionService>().To<FactureContainerPreviousVersionService>();
            DIContainer.Current.Kernel.Bind<IFactureContainerPreviousVersionDescriptionService>().To<FactureContainerPreviousVersionDescriptionService>();
            DIContainer.Current.Kernel.Bind<IInboundPhoneCallsService>().To<InboundPhoneCallsService>();
            DIContainer.Current.Kernel.Bind<IFactureService>().To<FactureService>();
            DIContainer.Current.Kernel.Bind<IFactureContainerService>().To<FactureContainerService>();
            DIContainer.Current.Kernel.Bind<IFactureContainerDescriptionService>().To<FactureContainerDescriptionService>();
            DIContainer.Current.Kernel.Bind<IFactureSourceTypeService>().To<FactureSourceTypeService>();
            DIContainer.Current.Kernel.Bind<ISaloonViewService>().To<SaloonViewService>();
            DIContainer.Current.Kernel.Bind<ICreditCardService>().To<CreditCardService>();
            DIContainer.Current.Kernel.Bind<ICreditCardTransactionService>().To<CreditCardTransactionService>();
            DIContainer.Current.Kernel.Bind<IConsoleActionService>().To<ConsoleActionService>();
            DIContainer.Current.Kernel.Bind<IConsoleDefaultActionStepService>().To<ConsoleDefaultActionStepService>();
            DIContainer.Current.Kernel.Bind<IConsoleDefaultActionService>().To<ConsoleDefaultActionService>();
            DIContainer.Current.Kernel.Bind<ITempOrderService>().To<TempOrderService>();
            DIContainer.Current.Kernel.Bind<ITempOrderItemService>().To<TempOrderItemService>();
            DIContainer.Current.Kernel.Bind<ITempOrderItemDescriptionService>().To<TempOrderItemDescriptionService>();
            DIContainer.Current.Kernel.Bind<IReservationHistoryService>().To<ReservationHistoryService>();
            DIContainer.Current.Kernel.Bind<IReservationItemHistoryService>().To<ReservationItemHistoryService>();
            DIContainer.Current.Kernel.Bind<IReservationService>().To<ReservationService>();
            DIContainer.Current.Kernel.Bind<IReservationContainerService>().To<ReservationContainerService>();
            DIContainer.Current.Kernel.Bind<IReservationCermonyTypeService>().To<ReservationCermonyTypeService>();
            DIContainer.Current.Kernel.Bind<ISyncInfoService>().To<SyncInfoService>();
            DIContainer.Current.Kernel.Bind<IPayOffInfoCashierService>().To<PayOffInfoCashierService>();
            DIContainer.Current.Kernel.Bind<IPayOffDetailCashierService>().To<PayOffDetailCashierService>();
            DIContainer.Current.Kernel.Bind<ISMSService>().To<SMSService>();
            DIContainer.Current.Kernel.Bind<IWareMixedService>().To<WareMixedService>();
            DIContainer.Current.Kernel.Bind<ICurrencyService>().To<CurrencyService>();
            DIContainer.Current.Kernel.Bind<IBranchItemGroupService>().To<BranchItemGroupService>();
            DIContainer.Current.Kernel.Bind<IBranchItemGroupItemService>().To<BranchItemGroupItemService>();
            DIContainer.Current.Kernel.Bind<ISMSGroupService>().To<SMSGroupService>();
            DIContainer.Current.Kernel.Bind<IOnlineOrderService>().To<OnlineOrderService>();
            DIContainer.Current.Kernel.Bind<IOnlineOrderDetailService>().To<OnlineOrderDetailService>();
            DIContainer.Current.Kernel.Bind<IOnlineOrderDetailDescriptionService>().To<OnlineOrderDetailDescriptionService>();
            DIContainer.Current.Kernel.Bind<IPayOffInfoCashierHistoryService>().To<PayOffInfoCashierHistoryService>();
            DIContainer.Current.Kernel.Bind<IPayOffDetailCashierHistoryService>().To<PayOffDetailCashierHistoryService>();
            DIContainer.Current.Kernel.Bind<IBistPayBillService>().To<BistPayBillService>();
        }

        /// <summary>
        /// Entity-to-DTO maps come first and DTO-to-entity maps after. AutoMapper pairs members by
        /// matching name, so only members whose names differ need a ForMember rule.
        /// </summary>
        protected override void InitializeMappers()
        {
            Mapper.CreateMap<BankPos, BankPosDto>();
            Mapper.CreateMap<CompanyCard, CompanyCardDto>();
            Mapper.CreateMap<Facture, FactureDto>();
            Mapper.CreateMap<FactureContainer, FactureContainerDto>();
            Mapper.CreateMap<FactureContainerDescription, FactureContainerDescriptionDto>();
            Mapper.CreateMap<FacturePreviousVersion, FacturePreviousVersionDto>();
            // The entity type named LastVersion is paired with the PreviousVersion DTO, and the
            // reverse pair is registered further down.
            Mapper.CreateMap<FactureContainerLastVersion, FactureContainerPreviousVersionDto>();

            Mapper.CreateMap<BankPosDto, BankPos>();
            Mapper.CreateMap<CompanyCardDto, CompanyCard>();
            // An incoming DTO carries its identifier in Id, and this rule copies it into
            // BranchEntityId. For example, a FactureDto with Id 42 produces a Facture whose
            // BranchEntityId is 42. The entity-to-DTO map above has no matching rule, so nothing
            // copies BranchEntityId back onto the DTO's Id.
            Mapper.CreateMap<FactureDto, Facture>()
             .ForMember(dest => dest.BranchEntityId, opt => opt.MapFrom(src => src.Id))
            ;
            // Uses the same Id-to-BranchEntityId rule as Facture, so containers built from DTOs
            // keep the DTO identifier in BranchEntityId; the description map below does the same.
            Mapper.CreateMap<FactureContainerDto, FactureContainer>()
                  .ForMember(dest => dest.BranchEntityId, opt => opt.MapFrom(src => src.Id))
               ;
            Mapper.CreateMap<FactureContainerDescriptionDto, FactureContainerDescription>()
                  .ForMember(dest => dest.BranchEntityId, opt => opt.MapFrom(src => src.Id))
                ;
            Mapper.CreateMap<FacturePreviousVersionDto, FacturePreviousVersion>();
            Mapper.CreateMap<FactureContainerPreviousVersionDto, FactureContainerLastVersion>();
            // Online orders, their details and the detail descriptions are mapped in both
            // directions with no custom rules, so only same-named members are copied.
            Mapper.CreateMap<OnlineOrderDto, OnlineOrder>();
            Mapper.CreateMap<OnlineOrder, OnlineOrderDto>();


            Mapper.CreateMap<OnlineOrderDetail, OnlineOrderDetailDto>();
            Mapper.CreateMap<OnlineOrderDetailDto, OnlineOrderDetail>();
            Mapper.CreateMap<OnlineOrderDetailDescriptionDto, OnlineOrderDetailDescription>();
            Mapper.CreateMap<OnlineOrderDetailDescription, OnlineOrderDetailDescriptionDto>();
        }

        /// <summary>
        /// Registers two name strings per entity type with the shared resolver; only BankPos and
        /// CompanyCard receive names here.
        /// </summary>
        protected override void InitializeEntityNames()
        {
            EntityNameResolver.Instance.Register<BankPos>("پوز بانکی", "پوزهای بانکی");
            EntityNameResolver.Instance.Register<CompanyCard>("کارت شرکتی", "کارت های شرکتی");
        }
    }
}
