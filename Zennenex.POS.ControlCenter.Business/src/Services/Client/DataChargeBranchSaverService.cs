/*
 * Receives stock charges from the central office for this branch and hands them on for storage and
 * accounting, on top of the data-saving behavior inherited from DataSaverService. The constructor
 * passes every service except the charge-branch-stock service to the DataSaverService constructor
 * in the same order, and also keeps each one in a field of its own. The class's own method,
 * UpdateControlCenterChargeBranchStocks, forwards a ControlCenterChargeBranchStockDto to that
 * extra service. With ControlCenterChargeBranchStockService, that service stores the charge,
 * writes a purchase facture with its rows and posts inventory transactions and accounting articles
 * inside one transaction.
 */
using Zennenex.POS.ControlCenter.Business.Shared.Client;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.Model.ControlCenter.DTO;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.Utility;
using System.ServiceModel;

namespace Zennenex.POS.ControlCenter.Business.Services.Client
{
    /// <summary>
    /// Everything except forwarding charge-branch-stock DTOs comes from DataSaverService. A new
    /// dependency for inherited behavior must be added both to this constructor's parameters and to
    /// its base call, in the position DataSaverService expects.
    /// </summary>
    public class DataChargeBranchSaverService : DataSaverService, IDataChargeBranchSaverService
    {
        private ISettingControllerService _settingControllerService;
        private IControlCenterBranchMenuService _branchMenuService;
        private IMenuService _menuService;
        private IWareCategoryService _wareCategoryService;
        private IWareService _wareService;
        private IDescriptionService _descriptionService;
        private IWareCategoryDescriptionService _wareCategoryDescriptionService;
        private IWareDescriptionService _wareDescriptionService;
        private IMenuContainerService _menuContainerService;
        /// <summary>
        /// Two different interfaces share the name IInventoryService: this field's type comes from
        /// the imported namespaces, while the next one is qualified with
        /// BaseInventory.Business.Shared. The item-category and item fields below repeat the same
        /// legacy/base pairing, so the qualifiers must stay when these declarations are edited.
        /// </summary>
        private IInventoryService _legacyInventoryService;
        private BaseInventory.Business.Shared.IInventoryService _baseInventoryService;
        private IItemCategoryService _legacyItemCategoryService;
        private BaseInventory.Business.Shared.IInventoryItemCategoryService _baseItemCategoryService;
        private IItemService _legacyItemService;
        private BaseInventory.Business.Shared.IInventoryItemService _baseItemService;
        private IUnitService _unitService;
        private IUnitRelationService _unitRelationService;
        private IWareFormulaService _wareFormulaService;
        private IDescriptionFormulaService _descriptionFormulaService;
        private IControlCenterBranchRegionService _branchRegionService;
        /// <summary>
        /// The Delivery, Members and Security types here and below are written with a namespace
        /// prefix instead of a using directive; keep the prefix when changing these fields and the
        /// matching constructor parameters.
        /// </summary>
        private Delivery.Business.Shared.IRegionService _regionService;
        private Members.Business.Shared.IMemberIntroductionMethodService _memberIntroductionMethodService;
        private Members.Business.Shared.IMemberKindService _memberKindService;
        private IControlCenterBranchUserGroupService _branchUserGroupService;
        private Security.Business.Shared.IUserGroupService _userGroupService;
        private Security.Business.Shared.IPermissionService _permissionService;
        private Security.Business.Shared.IUserGroupPermissionService _userGroupPermissionService;
        private Security.Business.Shared.IUserService _userService;
        private Members.Business.Shared.IMemberService _memberService;
        private IImageContentService _imageContentService;
        private IWareImageService _wareImageService;

        /// <summary>
        /// The only dependency not passed to DataSaverService; it receives every DTO given to
        /// UpdateControlCenterChargeBranchStocks.
        /// </summary>
        private IControlCenterChargeBranchStockService _controlCenterChargeBranchStockService;
        /// <summary>
        /// Each parameter except the last goes unchanged to the base constructor in the order
        /// declared here, so reordering parameters requires reordering the base call too. This
        /// constructor checks no argument for null.
        /// </summary>
        public DataChargeBranchSaverService(ISettingControllerService settingControllerService,
            IControlCenterBranchMenuService branchMenuService,
            IMenuService menuService,
            IWareCategoryService wareCategoryService,
            IWareService wareService,
            IDescriptionService descriptionService,
            IWareCategoryDescriptionService wareCategoryDescriptionService,
            IWareDescriptionService wareDescriptionService,
            IMenuContainerService menuContainerService,
            IInventoryService legacyInventoryService,
            BaseInventory.Business.Shared.IInventoryService baseInventoryService,
            IItemCategoryService legacyItemCategoryService,
            BaseInventory.Business.Shared.IInventoryItemCategoryService baseItemCategoryService,
            IItemService legacyItemService,
            BaseInventory.Business.Shared.IInventoryItemService baseItemService,
            IUnitService unitService,
            IUnitRelationService unitRelationService,
            IWareFormulaService wareFormulaService,
            IDescriptionFormulaService descriptionFormulaService,
            IControlCenterBranchRegionService branchRegionService,
            Delivery.Business.Shared.IRegionService regionService,
            Members.Business.Shared.IMemberIntroductionMethodService memberIntroductionMethodService,
            Members.Business.Shared.IMemberKindService memberKindService,
            IControlCenterBranchUserGroupService branchUserGroupService,
            Security.Business.Shared.IUserGroupService userGroupService,
            Security.Business.Shared.IPermissionService permissionService,
            Security.Business.Shared.IUserGroupPermissionService userGroupPermissionService,
            Security.Business.Shared.IUserService userService,
            Members.Business.Shared.IMemberService memberService,
            IImageContentService imageContentService,
            IWareImageService wareImageService,

            IControlCenterChargeBranchStockService controlCenterChargeBranchStockService) :
            base(settingControllerService,
                  branchMenuService,
                  menuService,
                  wareCategoryService,
                  wareService,
                  descriptionService,
                  wareCategoryDescriptionService,
                  wareDescriptionService,
                  menuContainerService,
                  legacyInventoryService,
                  baseInventoryService,
                  legacyItemCategoryService,
                  baseItemCategoryService,
                  legacyItemService,
                  baseItemService,
                  unitService,
                  unitRelationService,
                  wareFormulaService,
                  descriptionFormulaService,
                  branchRegionService,
                  regionService,
                  memberIntroductionMethodService,
                  memberKindService,
                  branchUserGroupService,
                  userGroupService,
                  permissionService,
                  userGroupPermissionService,
                  userService,
                  memberService,
                  imageContentService,
                  wareImageService)
        {
            // These assignments keep this class's own references to the same instances handed to
            // the base constructor, so both layers work with one set of services.
            _settingControllerService = settingControllerService;
            _branchMenuService = branchMenuService;
            _menuService = menuService;
            _wareCategoryService = wareCategoryService;
            _wareService = wareService;
            _descriptionService = descriptionService;
            _wareCategoryDescriptionService = wareCategoryDescriptionService;
            _wareDescriptionService = wareDescriptionService;
            _menuContainerService = menuContainerService;
            _legacyInventoryService = legacyInventoryService;
            _legacyItemCategoryService = legacyItemCategoryService;
            _legacyItemService = legacyItemService;
            _baseInventoryService = baseInventoryService;
            _baseItemCategoryService = baseItemCategoryService;
            _baseItemService = baseItemService;
            _unitService = unitService;
            _unitRelationService = unitRelationService;
            _wareFormulaService = wareFormulaService;
            _descriptionFormulaService = descriptionFormulaService;
            _branchRegionService = branchRegionService;
            _regionService = regionService;
            _memberIntroductionMethodService = memberIntroductionMethodService;
            _memberKindService = memberKindService;
            _branchUserGroupService = branchUserGroupService;
            _userGroupService = userGroupService;
            _permissionService = permissionService;
            _userGroupPermissionService = userGroupPermissionService;
            _userService = userService;
            _memberService = memberService;
            _imageContentService = imageContentService;
            _wareImageService = wareImageService;

            // Must be set for UpdateControlCenterChargeBranchStocks to work; a null here would
            // make that method throw a NullReferenceException.
            _controlCenterChargeBranchStockService = controlCenterChargeBranchStockService;
        }
        /// <summary>
        /// Adds a charge only. With ControlCenterChargeBranchStockService injected, a DTO whose Id
        /// already matches a stored record's ServerEntityId is ignored, so calling this twice with
        /// the same DTO yields one record and one purchase facture, not two.
        /// </summary>
        public void UpdateControlCenterChargeBranchStocks(ControlCenterChargeBranchStockDto controlCenterChargeBranchStock)
        {
            // The called service does all validation, the central-office account check and the
            // transaction. Any exception it throws, including that check, reaches this method's
            // caller unchanged.
            _controlCenterChargeBranchStockService.CreatePurchaseFactureChargeBrnachStock(controlCenterChargeBranchStock);
        }
    }
}
