/*
 * Collects the data that one branch gets from the control center: its settings, menus, wares and
 * descriptions, inventory items and categories, units, formulas, delivery regions, members, users,
 * user groups, permissions, images and online orders. Each public method takes a branch id and
 * works on its own, with no call order required. Most of them first read the branch's link rows
 * (branch menus, excluded wares, branch items, branch regions, branch user groups, branch users)
 * to get ids, then ask the matching domain service for the entities with those ids. The
 * base-inventory lookups are built on the legacy ones: they map legacy rows to base ids, so both
 * sides stay scoped the same way. The only state is the injected services and the global settings
 * read once in the constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.BaseInventory.Business.Shared;
using Zennenex.Infrastructure;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.SettingController.EntityModels;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.SettingController.Business.Shared;
using ItemUnitType = Zennenex.POS.Model.ControlCenter.EntityModels.ItemUnitType;

namespace Zennenex.POS.ControlCenter.Business.Services.Server
{
    /// <summary>
    /// Answers every per-branch query by joining the control center's branch link rows with the
    /// domain services. The same branch id gives the same scope in every method.
    /// </summary>
    public class BranchDataProviderService : IBranchDataProviderService
    {
        private readonly IControlCenterBranchConfigurationService _branchConfigurationService;
        private readonly IControlCenterBranchMenuService _branchMenuService;
        private readonly IMenuService _menuService;
        private readonly IControlCenterBranchExcludedWareService _branchExcludedWareService;
        private readonly LegacyInventory.Business.Shared.IInventoryService _legacyInventoryService;
        private readonly BaseInventory.Business.Shared.IInventoryService _baseInventoryService;
        private readonly IItemCategoryService _legacyItemCategoryService;
        private readonly IInventoryItemCategoryService _baseItemCategoryService;
        private readonly IItemService _legacyItemService;
        private readonly IInventoryItemService _baseItemService;
        private readonly IUnitService _unitService;
        private readonly IUnitRelationService _unitRelationService;
        private readonly IWareFormulaService _wareFormulaService;
        private readonly IDescriptionFormulaService _descriptionFormulaService;
        private readonly IControlCenterBranchRegionService _branchRegionService;
        private readonly IRegionService _regionService;
        private readonly IMemberIntroductionMethodService _memberIntroductionMethodService;
        private readonly IMemberKindService _memberKindService;
        private readonly IControlCenterBranchUserGroupService _branchUserGroupService;
        private readonly IUserGroupService _userGroupService;
        private readonly IUserGroupPermissionService _userGroupPermissionService;
        private readonly IControlCenterBranchItemService _branchItemService;
        /// <summary>
        /// Holds the global settings object read from the setting controller when this service is
        /// built. GetSettings uses this captured reference and does not ask the controller again,
        /// so the value is fixed for the life of this instance.
        /// </summary>
        private Model.SettingController.EntityModels.GlobalSetting _globalSettings;
        private IUserService _userService;
        private IControlCenterBranchUserService _branchUserService;
        private IImageContentService _imageContentService;
        private IWareImageService _wareImageService;
        private IMemberService _memberService;
        private IOnlineOrderService _onlineOrderService;


        public BranchDataProviderService(IControlCenterBranchConfigurationService branchConfigurationService,
            IControlCenterBranchMenuService branchMenuService, IControlCenterBranchExcludedWareService branchExcludedWareService,
            IMenuService menuService, LegacyInventory.Business.Shared.IInventoryService legacyInventoryService, BaseInventory.Business.Shared.IInventoryService baseInventoryService,
            IItemCategoryService legacyItemCategoryService, IInventoryItemCategoryService baseItemCategoryService, IItemService legacyItemService,
            IInventoryItemService baseItemService, IUnitService unitService, IUnitRelationService unitRelationService, IWareFormulaService wareFormulaService,
            IDescriptionFormulaService descriptionFormulaService, IControlCenterBranchRegionService branchRegionService, IRegionService regionService,
            IMemberIntroductionMethodService memberIntroductionMethodService, IMemberKindService memberKindService, IControlCenterBranchUserGroupService branchUserGroupService,
            IUserGroupService userGroupService, IUserGroupPermissionService userGroupPermissionService,
            IControlCenterBranchItemService branchItemService, ISettingControllerService settingControllerService, IUserService userService, IControlCenterBranchUserService branchUserService, IImageContentService ImageContentService, IWareImageService WareImageService, IMemberService MemberService, IOnlineOrderService OnlineOrderService)
        {
            _branchConfigurationService = branchConfigurationService;
            _branchMenuService = branchMenuService;
            _menuService = menuService;
            _branchExcludedWareService = branchExcludedWareService;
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
            _userGroupPermissionService = userGroupPermissionService;
            _branchItemService = branchItemService;
            // Reads the global settings once here; the rest of this class uses only the field.
            _globalSettings = settingControllerService.GlobalSettings;
            _userService = userService;
            _branchUserService = branchUserService;
            _imageContentService = ImageContentService;
            _wareImageService = WareImageService;
            _memberService = MemberService;
            _onlineOrderService = OnlineOrderService;
        }

        /// <summary>
        /// Builds a BranchSetting by copying the flags of the branch's control center configuration
        /// one to one. The only value not taken from the configuration is the item request unit
        /// type, which comes from the global settings. Throws a plain Exception when the branch has
        /// no configuration row, so a caller gets an error instead of default settings.
        /// </summary>
        public Model.ControlCenter.EntityModels.BranchSetting GetSettings(int branchId)
        {
            // GetSingle is given a predicate on BranchId, so the branch id is expected to match at
            // most one configuration row.
            ControlCenterBranchConfiguration branchConfiguration =
                    _branchConfigurationService.GetSingle(
                        bc => bc.BranchId == branchId);
            if (branchConfiguration == null)
                throw new Exception($"There is no branch with Id={branchId}");

            // The branch flags are copied unchanged. ItemRequestContainerUnitType is converted
            // between the two ItemUnitType enums: Unit maps to Unit, and any other setting value
            // maps to Container.
            Model.ControlCenter.EntityModels.BranchSetting branchSetting = new Model.ControlCenter.EntityModels.BranchSetting()
            {
                IsInventoryControlledAtServer = branchConfiguration.IsInventoryControlledAtServer,
                IsInventoryDefinedOnServer = branchConfiguration.IsInventoryDefinedOnServer,
                IsMemberIntroductionMethodsDefinedOnServer =
                        branchConfiguration.IsMemberIntroductionMethodsDefinedOnServer,
                IsMemberKindsDefinedOnServer = branchConfiguration.IsMemberKindsDefinedOnServer,
                IsMenuDefinedOnServer = branchConfiguration.IsMenuDefinedOnServer,
                IsRegionsDefinedOnServer = branchConfiguration.IsRegionsDefinedOnServer,
                IsUserGroupsDefinedOnServer = branchConfiguration.IsUserGroupsDefinedOnServer,
                IsItemRequestEnable = branchConfiguration.IsItemRequestEnable,
                IsPurchaseFacturesMustBeAcceptedByServer = branchConfiguration.IsPurchaseFacturesMustBeAcceptedByServer,
                IsAutomaticReceiveDataEnable = branchConfiguration.IsAutomaticReceiveDataEnable,
                AutomaticReceiveDataTime = branchConfiguration.AutomaticReceiveDataTime,
                ItemRequestContainerUnitType = _globalSettings.ItemRequestContainerUnitType == Model.SettingController.EntityModels.ItemUnitType.Unit ? ItemUnitType.Unit : ItemUnitType.Container,
                IsUsersDefinedOnServer = branchConfiguration.IsUsersDefinedOnServer,
                CanBranchCreateUsers = branchConfiguration.CanBranchCreateUsers,
            };
            return branchSetting;
        }

        /// <summary>
        /// Like most menu-based lookups below, this one turns the branch id into the ids of the
        /// menus linked to the branch, then lets the menu service resolve the data for that set of
        /// menus. A branch with no linked menus passes an empty id list.
        /// </summary>
        public List<Model.LegacyInventory.EntityModels.WareCategory> GetWareCategories(int branchId)
        {
            List<int> menuIds =
                _branchMenuService.GetMany(bm => bm.BranchId == branchId).Select(bm => bm.MenuId).ToList();
            return _menuService.GetWareCategories(menuIds);
        }

        public List<Model.LegacyInventory.EntityModels.Ware> GetWares(int branchId)
        {
            List<int> menuIds =
                _branchMenuService.GetMany(bm => bm.BranchId == branchId).Select(bm => bm.MenuId).ToList();
            return _menuService.GetWares(menuIds);
        }

        /// <summary>
        /// Not scoped by menu: this asks the menu service for descriptions without passing the
        /// branch or its menus.
        /// </summary>
        public List<Model.LegacyInventory.EntityModels.Description> GetDescriptions(int branchId)
        {
            return _menuService.GetDescriptions();
        }

        public List<Model.LegacyInventory.EntityModels.WareCategoryDescription> GetWareCategoryDescriptions(int branchId)
        {
            List<int> menuIds =
                _branchMenuService.GetMany(bm => bm.BranchId == branchId).Select(bm => bm.MenuId).ToList();
            return _menuService.GetWareCategoryDescriptions(menuIds);
        }

        public List<Model.LegacyInventory.EntityModels.WareDescription> GetWareDescriptions(int branchId)
        {
            List<int> menuIds =
                _branchMenuService.GetMany(bm => bm.BranchId == branchId).Select(bm => bm.MenuId).ToList();
            return _menuService.GetWareDescriptions(menuIds);
        }

        public List<Model.LegacyInventory.EntityModels.Menu> GetMenus(int branchId)
        {
            List<int> menuIds =
                _branchMenuService.GetMany(bm => bm.BranchId == branchId).Select(bm => bm.MenuId).ToList();
            return _menuService.Get(menuIds);
        }

        /// <summary>
        /// Gets every menu container of the branch's menus, then takes out the ones the branch
        /// excludes. Excluded ware rows name a menu and ware pair, and only a container with both
        /// the same MenuId and the same WareId is removed.
        /// </summary>
        public List<Model.LegacyInventory.EntityModels.MenuContainer> GetMenuContainers(int branchId)
        {
            List<int> menuIds =
                _branchMenuService.GetMany(bm => bm.BranchId == branchId).Select(bm => bm.MenuId).ToList();
            List<Model.LegacyInventory.EntityModels.MenuContainer> menuContainers =
                _menuService.GetMenuContainers(menuIds);

            // Each excluded ware row removes at most one container. For example, if the menus
            // return two containers for menu 3 and ware 10, one excluded row (3, 10) removes only
            // the first of them.
            foreach (var excludedWare in _branchExcludedWareService.GetMany(w => w.BranchId == branchId))
            {
                Model.LegacyInventory.EntityModels.MenuContainer menuContainerToBeExcluded =
                    menuContainers.Where(
                        mc => mc.MenuId == excludedWare.MenuId && mc.WareId == excludedWare.WareId).FirstOrDefault();

                // An excluded row whose menu and ware pair has no container is skipped without
                // error.
                if (menuContainerToBeExcluded != null)
                    menuContainers.Remove(menuContainerToBeExcluded);

            }
            return menuContainers;
        }

        /// <summary>
        /// Both inventory lookups return the service's full list. The branch id does not take part
        /// in the query.
        /// </summary>
        public List<Model.LegacyInventory.EntityModels.Inventory> GetLegacyInventories(int branchId)
        {
            return _legacyInventoryService.GetAll();
        }

        public List<Model.BaseInventory.EntityModels.Inventory> GetBaseInventories(int branchId)
        {
            return _baseInventoryService.GetAll();
        }

        /// <summary>
        /// Finds the legacy item categories the branch needs. Its items are the union of the items
        /// linked to the branch directly and the items used by the ware formulas of its
        /// non-excluded menu wares. The category of each such item is loaded with it, and repeated
        /// categories are collapsed.
        /// </summary>
        public List<Model.LegacyInventory.EntityModels.ItemCategory> GetLegacyItemCategories(int branchId)
        {
            List<int> menuIds =
                        _branchMenuService.GetMany(bm => bm.BranchId == branchId).Select(bm => bm.MenuId).ToList();
            List<ControlCenterBranchExcludedWare> excludedWares =
                _branchExcludedWareService.GetMany(w => w.BranchId == branchId);

            // Groups excluded wares by menu id so the formula service can skip them per menu. For
            // example, excluded rows (3, 10), (3, 12) and (5, 10) become {3: [10, 12], 5: [10]}.
            Dictionary<int, List<int>> excludedWaresByMenu = new Dictionary<int, List<int>>();
            foreach (ControlCenterBranchExcludedWare excludedWare in excludedWares)
            {
                if (!excludedWaresByMenu.Keys.Contains(excludedWare.MenuId))
                {
                    excludedWaresByMenu.Add(excludedWare.MenuId, new List<int>());
                }
                excludedWaresByMenu[excludedWare.MenuId].Add(excludedWare.WareId);
            }
            // These id sequences are not materialised with ToList, so they are evaluated where the
            // item query below uses them.
            var wareFormulaItemIds =
                _wareFormulaService.GetItems(menuIds, excludedWaresByMenu)
                    .Select(i => i.Id);

            var branchItemIds =
                _branchItemService.GetMany(bi => bi.BranchId == branchId).Select(bi => bi.ItemId);
            // The "ItemCategory" argument asks for each item's category to be loaded with it, so
            // Select(i => i.ItemCategory) reads it from the loaded items.
            List<Model.LegacyInventory.EntityModels.ItemCategory> branchItemCategories =
                    _legacyItemService.GetMany(i => branchItemIds.Contains(i.Id) || wareFormulaItemIds.Contains(i.Id), "ItemCategory")
                        .Select(i => i.ItemCategory)
                        .ToList();

            // Removes repeats by Id, keeping the first occurrence and the order it was met in. For
            // example, items whose categories are 7, 7 and 9 give the categories [7, 9]. Each
            // check scans the list built so far.
            List<Model.LegacyInventory.EntityModels.ItemCategory> mergedItemCategories = new List<Model.LegacyInventory.EntityModels.ItemCategory>();
            foreach (Model.LegacyInventory.EntityModels.ItemCategory branchItemCategory in branchItemCategories)
            {
                if (!mergedItemCategories.Any(ic => ic.Id == branchItemCategory.Id))
                {
                    mergedItemCategories.Add(branchItemCategory);
                }
            }
            return mergedItemCategories;
        }

        /// <summary>
        /// Maps the branch's legacy item categories to base inventory categories through
        /// InventoryItemCategoryId, so the base side holds exactly the categories behind the legacy
        /// ones. This repeats all the item and formula queries of GetLegacyItemCategories.
        /// </summary>
        public List<Model.BaseInventory.EntityModels.InventoryItemCategory> GetBaseItemCategories(int branchId)
        {
            List<Model.LegacyInventory.EntityModels.ItemCategory> branchItemCategories = GetLegacyItemCategories(branchId);
            var branchBaseItemCategoryIds =
                        branchItemCategories
                            .Select(ic => ic.InventoryItemCategoryId);

            List<Model.BaseInventory.EntityModels.InventoryItemCategory> branchBaseItemCategories =
                    _baseItemCategoryService.GetMany(ic => branchBaseItemCategoryIds.Contains(ic.Id)).ToList();

            // Removes repeats by Id, keeping the first occurrence, the same way as the legacy
            // list.
            List<Model.BaseInventory.EntityModels.InventoryItemCategory> mergedBaseItemCategories = new List<Model.BaseInventory.EntityModels.InventoryItemCategory>();
            foreach (Model.BaseInventory.EntityModels.InventoryItemCategory branchBaseItemCategory in branchBaseItemCategories)
            {
                if (!mergedBaseItemCategories.Any(ic => ic.Id == branchBaseItemCategory.Id))
                {
                    mergedBaseItemCategories.Add(branchBaseItemCategory);
                }
            }
            return mergedBaseItemCategories;
        }

        /// <summary>
        /// Returns the legacy items the branch needs, using the same rule as
        /// GetLegacyItemCategories: items linked to the branch, plus items the ware formulas of its
        /// menus use, leaving out formulas of excluded wares. The category is not loaded here.
        /// </summary>
        public List<Model.LegacyInventory.EntityModels.Item> GetLegacyItems(int branchId)
        {
            List<int> menuIds =
                        _branchMenuService.GetMany(bm => bm.BranchId == branchId).Select(bm => bm.MenuId).ToList();
            List<ControlCenterBranchExcludedWare> excludedWares =
                _branchExcludedWareService.GetMany(w => w.BranchId == branchId);

            // Same grouping as in GetLegacyItemCategories: one list of excluded ware ids per menu
            // id.
            Dictionary<int, List<int>> excludedWaresByMenu = new Dictionary<int, List<int>>();
            foreach (ControlCenterBranchExcludedWare excludedWare in excludedWares)
            {
                if (!excludedWaresByMenu.Keys.Contains(excludedWare.MenuId))
                {
                    excludedWaresByMenu.Add(excludedWare.MenuId, new List<int>());
                }
                excludedWaresByMenu[excludedWare.MenuId].Add(excludedWare.WareId);
            }
            var wareFormulaItemIds =
                _wareFormulaService.GetItems(menuIds, excludedWaresByMenu)
                    .Select(i => i.Id);

            var branchItemIds =
                _branchItemService.GetMany(bi => bi.BranchId == branchId).Select(bi => bi.ItemId);
            // An item that is both linked to the branch and used by a formula matches the
            // predicate once, since the filter runs over the items and does not join the two
            // sources.
            return _legacyItemService.GetMany(i => branchItemIds.Contains(i.Id) || wareFormulaItemIds.Contains(i.Id));
        }

        /// <summary>
        /// Scopes base inventory items through the legacy ones. Each legacy item of the branch
        /// points at its base item by InventoryItemId, and the base items with those ids are
        /// returned.
        /// </summary>
        public List<Model.BaseInventory.EntityModels.InventoryItem> GetBaseItems(int branchId)
        {
            var branchLegacyInventoryItems = GetLegacyItems(branchId);
            var branchBaseItemIds =
                        branchLegacyInventoryItems
                            .Select(i => i.InventoryItemId);

            return _baseItemService.GetMany(i => branchBaseItemIds.Contains(i.Id));
        }

        public List<Model.LegacyInventory.EntityModels.Unit> GetUnits(int branchId)
        {
            return _unitService.GetAll();
        }

        public List<Model.LegacyInventory.EntityModels.UnitRelation> GetUnitRelations(int branchId)
        {
            return _unitRelationService.GetAll();
        }

        /// <summary>
        /// Returns every formula whose MenuId is one of the branch's menus. Unlike GetLegacyItems,
        /// excluded wares are not applied here.
        /// </summary>
        public List<Model.LegacyInventory.EntityModels.WareFormula> GetWareFormulas(int branchId)
        {
            List<int> menuIds =
                _branchMenuService.GetMany(bm => bm.BranchId == branchId).Select(bm => bm.MenuId).ToList();
            return
                _wareFormulaService.GetMany(wf => menuIds.Contains(wf.MenuId))
                    .ToList();
        }

        public List<Model.LegacyInventory.EntityModels.DescriptionFormula> GetDescriptionFurmulas(int branchId)
        {
            return _descriptionFormulaService.GetAll();
        }

        /// <summary>
        /// Returns the regions linked to the branch, with the delivery prices set for this branch.
        /// Each region's DriverSharePrice and DeliveryPaymentPrice are overwritten with the values
        /// from its branch region row.
        /// </summary>
        public List<Model.Delivery.EntityModels.Region> GetRegions(int branchId)
        {
            var branchRegions = _branchRegionService.GetMany((br) => br.BranchId == branchId).ToList();

            var branchRegionIds = branchRegions.Select(br => br.RegionId).ToList();
            List<Model.Delivery.EntityModels.Region> regions =
                _regionService.GetMany(r => branchRegionIds.Contains(r.Id)).ToList();
            // Each region was selected because its Id is in branchRegionIds, so FirstOrDefault
            // finds a branch region row here. If the branch has more than one row for a region,
            // the first row's prices are used.
            foreach (var item in regions)
            {
                item.DriverSharePrice = branchRegions.Where(br => br.RegionId == item.Id).FirstOrDefault()
                .DriverSharePrice;
                item.DeliveryPaymentPrice = branchRegions.Where(br => br.RegionId == item.Id).FirstOrDefault()
                .DeliveryPaymentPrice;
            }
            return regions;
        }

        public List<Model.Members.EntityModels.MemberIntroductionMethod> GetMemberIntroductionMethods(int branchId)
        {
            return _memberIntroductionMethodService.GetAll();
        }

        public List<Model.Members.EntityModels.MemberKind> GetMemberKinds(int branchId)
        {
            return _memberKindService.GetAll();
        }

        /// <summary>
        /// Resolves the branch's user groups through the branch user group link rows. A group not
        /// linked to the branch is left out even if it exists.
        /// </summary>
        public List<Model.Security.EntityModels.UserGroup> GetUserGroups(int branchId)
        {
            List<int> userGroupIds =
                _branchUserGroupService.GetMany(bug => bug.BranchId == branchId)
                    .Select(bug => bug.UserGroupId)
                    .ToList();
            return _userGroupService.GetMany(ug => userGroupIds.Contains(ug.Id)).ToList();
        }

        /// <summary>
        /// Uses the same branch user group links as GetUserGroups, so the permissions returned are
        /// exactly those of the groups that method returns.
        /// </summary>
        public List<Model.Security.EntityModels.UserGroupPermission> GetUserGroupPermissions(int branchId)
        {
            List<int> userGroupIds =
                _branchUserGroupService.GetMany(bug => bug.BranchId == branchId)
                    .Select(bug => bug.UserGroupId)
                    .ToList();
            return _userGroupPermissionService.GetMany(ugp => userGroupIds.Contains(ugp.UserGroupId)).ToList();
        }

        /// <summary>
        /// Returns only users that have a branch user link row for this branch.
        /// </summary>
        public List<Model.Security.EntityModels.User> GetUsers(int branchId)
        {
            var branchUserIds = _branchUserService.GetMany(bu => bu.BranchId == branchId).Select(bu => bu.UserId)
                .ToList();
            return _userService.GetMany(u => branchUserIds.Contains(u.Id));
        }

        /// <summary>
        /// Scopes image contents to the wares on the branch's menus. The match uses only the ware
        /// of the first WareImage of each content, with "WareImages.Ware" loaded for that check. A
        /// content whose first ware image points at another ware is left out even if a later one
        /// matches.
        /// </summary>
        public List<Model.LegacyInventory.EntityModels.ImageContent> GetImageContents(int branchId)
        {
            List<int> wareIds = GetWareIdsOfBranch(branchId);
            return
                _imageContentService.GetMany(ic => wareIds.Contains(ic.WareImages.FirstOrDefault().Ware.Id),
                    "WareImages.Ware");

        }

        /// <summary>
        /// Returns the ware images whose ware is on one of the branch's menus, loading the Ware so
        /// its Id can be compared.
        /// </summary>
        public List<Model.LegacyInventory.EntityModels.WareImage> GetWareImages(int branchId)
        {

            // Filters on the wares of the menus of the given branch.
            List<int> wareIds = GetWareIdsOfBranch(branchId);
            return _wareImageService.GetMany(wi => wareIds.Contains(wi.Ware.Id), "Ware");

        }

        /// <summary>
        /// Gives the ids of the wares of the branch's menus, for the two image queries above. It
        /// does not apply the branch's excluded wares.
        /// </summary>
        private List<int> GetWareIdsOfBranch(int branchId)
        {
            List<int> menuIds =
                _branchMenuService.GetMany(bm => bm.BranchId == branchId).Select(bm => bm.MenuId).ToList();
            return _menuService.GetWares(menuIds).Select(w => w.Id).ToList();
        }

        /// <summary>
        /// Returns only members of this branch whose IsDefinedOnServer flag is true. Other members
        /// of the branch are not sent.
        /// </summary>
        public List<Model.Members.EntityModels.Member> GetMembers(int branchId)
        {
            return
                _memberService.GetMany(m => m.BranchId == branchId && m.IsDefinedOnServer == true);
        }

        /// <summary>
        /// Filters online orders on BranchEntityId, comparing it with the same branch id the other
        /// methods use.
        /// </summary>
        public List<Model.Sales.EntityModels.OnlineOrder> GetOnlineOrders(int branchId)
        {
            return _onlineOrderService.GetMany(w => w.BranchEntityId == branchId);

        }
    }
}
