/*
 * Registers the legacy inventory module with the shared infrastructure. It binds each service
 * interface to its implementation in the Ninject kernel behind DIContainer.Current, creates
 * AutoMapper maps in both directions between entity models and their DTOs, and gives three entity
 * types display names in EntityNameResolver. All three targets are process-wide: a static
 * container instance, the static Mapper and a singleton resolver. So what these methods register
 * is shared by every caller that resolves a service, maps an entity or asks for an entity name.
 */
using AutoMapper;
using Ninject;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Model;
using Zennenex.LegacyInventory.Business.Shared;
using Model = Zennenex.POS.Model.LegacyInventory.EntityModels;
using DTO = Zennenex.POS.Model.LegacyInventory.DTO;

namespace Zennenex.LegacyInventory.Business
{
    /// <summary>
    /// Supplies the module's overrides of the IServiceInitializer hooks; it keeps no state of its
    /// own and only writes into the shared container, mapper and name resolver.
    /// </summary>
    public class ModuleInitializer : IServiceInitializer
    {
        /// <summary>
        /// Each interface is bound exactly once, so a request for it resolves to a single
        /// implementation. Adding a second Bind for an interface already listed gives Ninject more
        /// than one candidate for a plain Get, so keep one line per interface. The implementations
        /// are internal, so callers can only reach them through these interface bindings.
        /// </summary>
        protected override void InitializeServices()
        {
            #region CustomService

            // No scope is given, so Ninject's default transient scope applies and every resolution
            // builds a new service, with its repository injected through the constructor.
            DIContainer.Current.Kernel.Bind<ICostFactureService>().To<Services.CostFactureService>();
            DIContainer.Current.Kernel.Bind<IExitAssignmentService>().To<Services.ExitAssignmentService>();
            DIContainer.Current.Kernel.Bind<IItemBaseAvailablityService>().To<Services.ItemBaseAvailablityService>();
            DIContainer.Current.Kernel.Bind<IPurchaseFactureService>().To<Services.PurchaseFactureService>();
            DIContainer.Current.Kernel.Bind<IReturnPurchaseFactureService>().To<Services.ReturnPurchaseFactureService>();
            DIContainer.Current.Kernel.Bind<ISaleFactureService>().To<Services.SaleFactureService>();
            DIContainer.Current.Kernel.Bind<IUtilizableExitAssignmentService>().To<Services.UtilizableExitAssignmentService>();
            DIContainer.Current.Kernel.Bind<IMenuService>().To<Services.MenuService>();
            DIContainer.Current.Kernel.Bind<IDescriptionFormulaService>().To<Services.DescriptionFormulaService>();
            DIContainer.Current.Kernel.Bind<IInventoryService>().To<Services.InventoryService>();
            DIContainer.Current.Kernel.Bind<IItemCategoryService>().To<Services.ItemCategoryService>();
            DIContainer.Current.Kernel.Bind<IItemService>().To<Services.ItemService>();
            DIContainer.Current.Kernel.Bind<IUnitRelationService>().To<Services.UnitRelationService>();
            DIContainer.Current.Kernel.Bind<IUnitService>().To<Services.UnitService>();
            DIContainer.Current.Kernel.Bind<IWareFormulaService>().To<Services.WareFormulaService>();
            DIContainer.Current.Kernel.Bind<IWareService>().To<Services.WareService>();
            DIContainer.Current.Kernel.Bind<IWareCategoryService>().To<Services.WareCategoryService>();
            DIContainer.Current.Kernel.Bind<IDescriptionService>().To<Services.DescriptionService>();
            DIContainer.Current.Kernel.Bind<IWareDescriptionService>().To<Services.WareDescriptionService>();
            DIContainer.Current.Kernel.Bind<IWareCategoryDescriptionService>().To<Services.WareCategoryDescriptionService>();
            DIContainer.Current.Kernel.Bind<IMenuContainerService>().To<Services.MenuContainerService>();
            DIContainer.Current.Kernel.Bind<IGiveFoodPlaceService>().To<Services.GiveFoodPlaceService>();
            DIContainer.Current.Kernel.Bind<ICostFactureContainerItemService>().To<Services.CostFactureContainerItemService>();
            DIContainer.Current.Kernel.Bind<ICostFactureContainerWareService>().To<Services.CostFactureContainerWareService>();
            DIContainer.Current.Kernel.Bind<IPurchaseFactureContainerService>().To<Services.PurchaseFactureContainerService>();
            DIContainer.Current.Kernel.Bind<IExitAssignmentContainerService>().To<Services.ExitAssignmentContainerService>();
            DIContainer.Current.Kernel.Bind<IReturnPurchaseFactureContainerService>().To<Services.ReturnPurchaseFactureContainerService>();
            DIContainer.Current.Kernel.Bind<IUtilizableExitAssignmentContainerService>().To<Services.UtilizableExitAssignmentContainerService>();
            DIContainer.Current.Kernel.Bind<IItemRequestContainerService>().To<Services.ItemRequestContainerService>();
            DIContainer.Current.Kernel.Bind<IItemRequestMessageService>().To<Services.ItemRequestMessageService>();
            DIContainer.Current.Kernel.Bind<IItemRequestMessageTypeService>().To<Services.ItemRequestMessageTypeService>();
            DIContainer.Current.Kernel.Bind<IItemRequestService>().To<Services.ItemRequestService>();
            DIContainer.Current.Kernel.Bind<IItemRequestStatusTypeService>().To<Services.ItemRequestStatusTypeService>();
            DIContainer.Current.Kernel.Bind<IWareReceiptService>().To<Services.WareReceiptService>();
            DIContainer.Current.Kernel.Bind<IWareReceiptContainerService>().To<Services.WareReceiptContainerService>();
            DIContainer.Current.Kernel.Bind<IWareTransactionService>().To<Services.WareTransactionService>();
            DIContainer.Current.Kernel.Bind<IWareTransactionTypeService>().To<Services.WareTransactionTypeService>();
            DIContainer.Current.Kernel.Bind<IWareAvailablityService>().To<Services.WareAvailablityService>();
            DIContainer.Current.Kernel.Bind<IWareGroupService>().To<Services.WareGroupService>();
            DIContainer.Current.Kernel.Bind<IImageContentService>().To<Services.ImageContentService>();
            // Unlike the other bindings this target is not qualified with Services, so the
            // compiler resolves WareImageService from the enclosing namespace or one of the
            // imported namespaces.
            DIContainer.Current.Kernel.Bind<IWareImageService>().To<WareImageService>();
            #endregion CustomService
        }

        /// <summary>
        /// AutoMapper maps are one-directional, so each pair needs two CreateMap calls. Converting
        /// a type pair that has no map fails at runtime instead of at compile time.
        /// </summary>
        protected override void InitializeMappers()
        {
            #region CustomMappings
            // Entity-to-DTO direction, used when handing model data outward; nested entity
            // properties map only where their own type pair is also registered here.
            Mapper.CreateMap<Model.CostFactureContainerItem, DTO.CostFactureContainerItemDto>();
            Mapper.CreateMap<Model.CostFactureContainerWare, DTO.CostFactureContainerWareDto>();
            Mapper.CreateMap<Model.CostFacture, DTO.CostFactureDto>();
            // This DTO comes from the POS.LegacyInventory namespace, not DTO. Moving the DTO
            // means changing both this line and its reverse.
            Mapper.CreateMap<Model.Description, DTO.DescriptionDto>();
            Mapper.CreateMap<Model.DescriptionFormula, DTO.DescriptionFormulaDto>();
            Mapper.CreateMap<Model.ExitAssignmentContainer, DTO.ExitAssignmentContainerDto>();
            Mapper.CreateMap<Model.ExitAssignment, DTO.ExitAssignmentDto>();
            Mapper.CreateMap<Model.GiveFoodPlace, DTO.GiveFoodPlaceDto>();
            Mapper.CreateMap<Model.MenuContainer, DTO.MenuContainerDto>();
            Mapper.CreateMap<Model.Menu, DTO.MenuDto>();
            Mapper.CreateMap<Model.PurchaseFactureContainer, DTO.PurchaseFactureContainerDto>();
            Mapper.CreateMap<Model.PurchaseFacture, DTO.PurchaseFactureDto>();
            Mapper.CreateMap<Model.ReturnPurchaseFactureContainer, DTO.ReturnPurchaseFactureContainerDto>();
            Mapper.CreateMap<Model.ReturnPurchaseFacture, DTO.ReturnPurchaseFactureDto>();
            Mapper.CreateMap<Model.Unit, DTO.UnitDto>();
            Mapper.CreateMap<Model.UnitRelation, DTO.UnitRelationDto>();
            Mapper.CreateMap<Model.UtilizableExitAssignmentContainer, DTO.UtilizableExitAssignmentContainerDto>();
            Mapper.CreateMap<Model.UtilizableExitAssignment, DTO.UtilizableExitAssignmentDto>();
            Mapper.CreateMap<Model.WareCategoryDescription, DTO.WareCategoryDescriptionDto>();
            Mapper.CreateMap<Model.WareCategory, DTO.WareCategoryDto>();
            Mapper.CreateMap<Model.WareDescription, DTO.WareDescriptionDto>();
            Mapper.CreateMap<Model.Ware, DTO.WareDto>();
            Mapper.CreateMap<Model.WareFormula, DTO.WareFormulaDto>();
            Mapper.CreateMap<Model.ItemRequest, DTO.ItemRequestDto>();
            Mapper.CreateMap<Model.ItemRequestContainer, DTO.ItemRequestContainerDto>();
            Mapper.CreateMap<Model.WareReceipt, DTO.WareReceiptDto>();
            Mapper.CreateMap<Model.WareReceiptContainer, DTO.WareReceiptContainerDto>();
            Mapper.CreateMap<Model.WareTransaction, DTO.WareTransactionDto>();
            // DTO-to-entity direction: every entity mapped to a DTO above is mapped back here in
            // the same order, 28 pairs each way. A new entity needs a line in both lists.
            Mapper.CreateMap<DTO.CostFactureContainerItemDto, Model.CostFactureContainerItem>();
            Mapper.CreateMap<DTO.CostFactureContainerWareDto, Model.CostFactureContainerWare>();
            Mapper.CreateMap<DTO.CostFactureDto, Model.CostFacture>();
            Mapper.CreateMap<DTO.DescriptionDto, Model.Description>();
            Mapper.CreateMap<DTO.DescriptionFormulaDto, Model.DescriptionFormula>();
            Mapper.CreateMap<DTO.ExitAssignmentContainerDto, Model.ExitAssignmentContainer>();
            Mapper.CreateMap<DTO.ExitAssignmentDto, Model.ExitAssignment>();
            Mapper.CreateMap<DTO.GiveFoodPlaceDto, Model.GiveFoodPlace>();
            Mapper.CreateMap<DTO.MenuContainerDto, Model.MenuContainer>();
            Mapper.CreateMap<DTO.MenuDto, Model.Menu>();
            Mapper.CreateMap<DTO.PurchaseFactureContainerDto, Model.PurchaseFactureContainer>();
            Mapper.CreateMap<DTO.PurchaseFactureDto, Model.PurchaseFacture>();
            Mapper.CreateMap<DTO.ReturnPurchaseFactureContainerDto, Model.ReturnPurchaseFactureContainer>();
            Mapper.CreateMap<DTO.ReturnPurchaseFactureDto, Model.ReturnPurchaseFacture>();
            Mapper.CreateMap<DTO.UnitDto, Model.Unit>();
            Mapper.CreateMap<DTO.UnitRelationDto, Model.UnitRelation>();
            Mapper.CreateMap<DTO.UtilizableExitAssignmentContainerDto, Model.UtilizableExitAssignmentContainer>();
            Mapper.CreateMap<DTO.UtilizableExitAssignmentDto, Model.UtilizableExitAssignment>();
            Mapper.CreateMap<DTO.WareCategoryDescriptionDto, Model.WareCategoryDescription>();
            Mapper.CreateMap<DTO.WareCategoryDto, Model.WareCategory>();
            Mapper.CreateMap<DTO.WareDescriptionDto, Model.WareDescription>();
            Mapper.CreateMap<DTO.WareDto, Model.Ware>();
            Mapper.CreateMap<DTO.WareFormulaDto, Model.WareFormula>();
            Mapper.CreateMap<DTO.ItemRequestDto, Model.ItemRequest>();
            Mapper.CreateMap<DTO.ItemRequestContainerDto, Model.ItemRequestContainer>();
            Mapper.CreateMap<DTO.WareReceiptDto, Model.WareReceipt>();
            Mapper.CreateMap<DTO.WareReceiptContainerDto, Model.WareReceiptContainer>();
            Mapper.CreateMap<DTO.WareTransactionDto, Model.WareTransaction>();

            #endregion CustomMappings
        }

        /// <summary>
        /// Registers two display strings for each entity type with the shared resolver. Only
        /// Inventory, Unit and Ware get names here, and Inventory has no DTO map in
        /// InitializeMappers.
        /// </summary>
        protected override void InitializeEntityNames()
        {
			EntityNameResolver.Instance.Register<Model.Inventory>("انبار", "انبارها");
			EntityNameResolver.Instance.Register<Model.Unit>("واحد شمارش", "واحدهای شمارش");
			EntityNameResolver.Instance.Register<Model.Ware>("محصول", "محصولات");
        }
    }
}
