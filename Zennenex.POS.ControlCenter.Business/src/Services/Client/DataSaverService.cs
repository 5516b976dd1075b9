/*
 * Makes the local branch tables match lists of DTOs passed in by the caller, with one public
 * Update method per data area: menu, inventory, member introduction methods, member kinds,
 * regions, user groups, users and members. Each area follows the same pattern: read the current
 * rows with GetAll, match every DTO to a row by Id or by a composite key, edit the row if one is
 * found or add a new one otherwise, and then delete or disable rows that no DTO names. Within one
 * Update call the add and edit passes run before the delete passes, and rows whose Ids other rows
 * carry are written before the rows that carry them. AutoMapper's static Mapper turns most DTOs
 * into entities, while inventory, image and formula rows are built field by field. The deletes in
 * the deleteExtra methods, updateRegions and DeleteWareImages sit in empty catch blocks, so a
 * delete that throws leaves that row in place and the sync goes on.
 */
using System.Collections.Generic;
using System.Linq;
using AutoMapper;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.ControlCenter.Business.Shared.Client;
using Zennenex.POS.ControlCenter.Business.Shared.Common;
using Zennenex.POS.Model.ModelBase;
using Zennenex.POS.Delivery.Business.Shared;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.POS.Model.Security.EntityModels;
using Zennenex.POS.Model.SettingController.EntityModels;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.SettingController.Business.Shared;

namespace Zennenex.POS.ControlCenter.Business.Services.Client
{
    /// <summary>
    /// Holds only the injected services and keeps no sync state of its own; every public Update
    /// method reads the tables it touches again through GetAll, so nothing carries over from one
    /// call to the next.
    /// </summary>
    public class DataSaverService : IDataSaverService
    {
        /// <summary>
        /// Each service below is assigned only in the constructor; the private methods read a table
        /// through its GetAll and write it through Add, AddWithIdentity, Edit or Delete.
        /// </summary>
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
        /// Inventory data lives in two sets of tables, one from the LegacyInventory services and
        /// one from the BaseInventory services; the inventory, item category and item passes write
        /// both sets, base rows first.
        /// </summary>
        private Zennenex.LegacyInventory.Business.Shared.IInventoryService _legacyInventoryService;
        private Zennenex.BaseInventory.Business.Shared.IInventoryService _baseInventoryService;
        private Zennenex.LegacyInventory.Business.Shared.IItemCategoryService _legacyItemCategoryService;
        private Zennenex.BaseInventory.Business.Shared.IInventoryItemCategoryService _baseItemCategoryService;
        private Zennenex.LegacyInventory.Business.Shared.IItemService _legacyItemService;
        private Zennenex.BaseInventory.Business.Shared.IInventoryItemService _baseItemService;
        private Zennenex.LegacyInventory.Business.Shared.IUnitService _unitService;
        private Zennenex.LegacyInventory.Business.Shared.IUnitRelationService _unitRelationService;
        private Zennenex.LegacyInventory.Business.Shared.IWareFormulaService _wareFormulaService;
        private Zennenex.LegacyInventory.Business.Shared.IDescriptionFormulaService _descriptionFormulaService;


        /// <summary>
        /// The region service is also used by UpdateMembers, which takes the first region it
        /// returns as the region for new members.
        /// </summary>
        private IControlCenterBranchRegionService _branchRegionService;
        private IRegionService _regionService;

        private IMemberIntroductionMethodService _memberIntroductionMethodService;
        private IMemberKindService _memberKindService;

        private IControlCenterBranchUserGroupService _branchUserGroupService;
        private IUserGroupService _userGroupService;
        private IPermissionService _permissionService;
        private IUserGroupPermissionService _userGroupPermissionService;
        private IUserService _userService;
        /// <summary>
        /// The member service is shared by updateRegions, which pushes region prices onto members,
        /// and by UpdateMembers.
        /// </summary>
        private IMemberService _memberService;

        /// <summary>
        /// Image contents and ware images are synced as a pair: contents first, then the ware
        /// images that carry an ImageContentId, with deletion in the opposite order.
        /// </summary>
        private IImageContentService _imageContentService;
        private IWareImageService _wareImageService;


        /// <summary>
        /// Stores every argument in its field as given, with no null checks; a null service only
        /// fails when the method that uses it runs.
        /// </summary>
        public DataSaverService(ISettingControllerService settingControllerService,
            IControlCenterBranchMenuService branchMenuService,
            IMenuService menuService,
            IWareCategoryService wareCategoryService,
            IWareService wareService,
            IDescriptionService descriptionService,
            IWareCategoryDescriptionService wareCategoryDescriptionService,
            IWareDescriptionService wareDescriptionService,
            IMenuContainerService menuContainerService,
            Zennenex.LegacyInventory.Business.Shared.IInventoryService legacyInventoryService ,
            Zennenex.BaseInventory.Business.Shared.IInventoryService baseInventoryService ,
             Zennenex.LegacyInventory.Business.Shared.IItemCategoryService legacyItemCategoryService ,
             Zennenex.BaseInventory.Business.Shared.IInventoryItemCategoryService baseItemCategoryService,
             Zennenex.LegacyInventory.Business.Shared.IItemService legacyItemService ,
            Zennenex.BaseInventory.Business.Shared.IInventoryItemService baseItemService ,
            Zennenex.LegacyInventory.Business.Shared.IUnitService unitService,
            Zennenex.LegacyInventory.Business.Shared.IUnitRelationService unitRelationService,
            Zennenex.LegacyInventory.Business.Shared.IWareFormulaService wareFormulaService,
            Zennenex.LegacyInventory.Business.Shared.IDescriptionFormulaService descriptionFormulaService,
            IControlCenterBranchRegionService branchRegionService,
            IRegionService regionService,
            IMemberIntroductionMethodService memberIntroductionMethodService,
                                                IMemberKindService memberKindService,
            IControlCenterBranchUserGroupService branchUserGroupService,
            IUserGroupService userGroupService,
            IPermissionService permissionService,
            IUserGroupPermissionService userGroupPermissionService,
            IUserService userService,
            IMemberService memberService,
            IImageContentService imageContentService,
            IWareImageService wareImageService)
        {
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
                                _memberKindService=memberKindService;

            _branchUserGroupService = branchUserGroupService;
            _userGroupService = userGroupService;
            _permissionService = permissionService;
            _userGroupPermissionService = userGroupPermissionService;
            _userService = userService;
            _memberService = memberService;

            _imageContentService = imageContentService;
            _wareImageService = wareImageService;
            
        }

        /// <summary>
        /// Syncs the whole menu area from one consistent set of lists. Each list is taken as the
        /// full desired state, so an empty list marks every local row of that kind for deletion,
        /// except the menu with Id 1, which deleteExtraMenus always keeps.
        /// </summary>
        public void UpdateMenu(
            List<MenuDto> menus,
            List<WareCategoryDto> wareCategories,
            List<WareDto> wares,
            List<DescriptionDto> descriptions,
            List<WareCategoryDescriptionDto> wareCategoryDescriptions,
            List<WareDescriptionDto> wareDescriptions,
            List<MenuContainerDto> menuContainers,
            List<ImageContentDto> ImageContents,
            List<WareImageDto> WareImages
            )
        {
            // Menus, ware categories, wares and descriptions are written before the link tables
            // and menu containers that carry their Ids, and image contents before the ware images
            // that carry ImageContentId.
            updateMenus(menus);
            updateWareCategories(wareCategories);
            updateWares(wares);
            updateDescriptions(descriptions);
            updateWareCategoryDescriptions(wareCategoryDescriptions);
            updateWareDescriptions(wareDescriptions);
            UpdateMenuContainers(menuContainers);
            UpdateImageContents(ImageContents);
            updateWareImages(WareImages);

            // Deletions wait until every upsert is done, and each rereads its table. Wares go
            // before ware categories, descriptions before menus, and DeleteWareImages removes the
            // image links before the image contents they point at.
            deleteExtraWares(wares);
            deleteExtraWareCategories(wareCategories);
            deleteExtraDescriptions(descriptions);
            deleteExtraMenus(menus);
            DeleteWareImages(ImageContents, WareImages);
        }

        /// <summary>
        /// Syncs the inventory area. Only items and item categories have a delete pass here;
        /// inventories and units that are absent from the lists are left in the tables.
        /// </summary>
        public void UpdateInventory(
            List<InventoryDto> inventories,
            List<ItemCategoryDto> itemCategories,
            List<ItemDto> items,
            List<UnitDto> units,List<UnitRelationDto> unitRelations,
             List<WareFormulaDto> wareFormulas,
        List<DescriptionFormulaDto> descriptionFormulas
            )
        {

            // Inventories, item categories and units are written before items, since each item
            // carries BaseInventoryId, ItemCategoryId and unit Ids; unit relations and both
            // formula tables come last because they carry unit, item and inventory Ids.
            updateInventories(inventories);
            updateItemCategories(itemCategories);
            updateUnits(units);
            updateItems(items);
            updateUnitRelations(unitRelations);
            updateWareFormulas(wareFormulas);
            updateDescriptionFormulas(descriptionFormulas);

            // updateItems has already set IsActive to false on local items missing from the list,
            // so an item whose delete throws here stays in the table as inactive. Items are
            // deleted before the categories they carry the Ids of.
            deleteExtraItems(items);
            deleteExtraItemCategories(itemCategories);
        }

        /// <summary>
        /// Upsert only: introduction methods missing from the list remain in the table unchanged.
        /// </summary>
        public void UpdateMemberIntroductionMethods(List<MemberIntroductionMethodDto> introductionMethods) {
            updateMemberIntroductionMethods(introductionMethods);
        }

        /// <summary>
        /// Upsert only: member kinds missing from the list remain in the table unchanged.
        /// </summary>
        public void UpdateMemberKinds(List<MemberKindDto> memberKinds) {
            updateMemberKinds(memberKinds);
        }

        /// <summary>
        /// Besides adding, editing and deleting regions, this copies the prices of each edited
        /// region onto the members in that region.
        /// </summary>
        public void UpdateRegions(List<RegionDto> regions) {
            updateRegions(regions);
        }

        /// <summary>
        /// Groups are written first so the permission rows can carry their Ids; group deletion runs
        /// last, after permission rows whose pairs are missing from groupPermissions have been
        /// removed.
        /// </summary>
        public void UpdateUserGroups(List<UserGroupDto> userGroups,List<UserGroupPermissionDto> groupPermissions)
        {
            updateUserGroups(userGroups);
            updateUserGroupPermissions(groupPermissions);
            deleteExtraUserGroups(userGroups);
        }

        /// <summary>
        /// Users are matched by Username; whether missing users are disabled depends on the global
        /// setting read in updateUsers.
        /// </summary>
        public void UpdateUsers(List<UserDto> users)
        {
            updateUsers(users);
        }

        /// <summary>
        /// Matches on Id against a snapshot taken before the loop, so two DTOs with the same new Id
        /// both take the add path. Both branches map the DTO and set IsDefinedOnServer; only the
        /// service call differs.
        /// </summary>
        private void updateMenus(List<MenuDto> menus)
        {
            List<Menu> currentMenus = _menuService.GetAll();
            foreach (MenuDto item in menus)
            {
                Menu menu = currentMenus.Where(cm => cm.Id == item.Id).FirstOrDefault();
                if (menu != null)
                {
                    // The edit passes a freshly mapped entity, not the loaded row, so every mapped
                    // field is replaced from the DTO and the loaded menu is only used to choose
                    // the branch.
                    var branchMenu = Mapper.Map<Menu>(item);
                    branchMenu.IsDefinedOnServer = true;
                    _menuService.Edit(branchMenu);
                }
                else
                {
                    var branchMenu = Mapper.Map<Menu>(item);
                    branchMenu.IsDefinedOnServer = true;
                    _menuService.AddWithIdentity(branchMenu);
                }
            }
        }

        /// <summary>
        /// Same pattern as updateMenus: match on Id, map the DTO, set IsDefinedOnServer, then edit
        /// or add.
        /// </summary>
        private void updateWareCategories(List<WareCategoryDto> wareCategories)
        {
            List<WareCategory> currentWareCategories = _wareCategoryService.GetAll();
            foreach (WareCategoryDto item in wareCategories)
            {
                WareCategory ware = currentWareCategories.Where(cm => cm.Id == item.Id).FirstOrDefault();
                if (ware != null)
                {
                    var branchWareCategory = Mapper.Map<WareCategory>(item);
                    branchWareCategory.IsDefinedOnServer = true;
                    _wareCategoryService.Edit(branchWareCategory);
                }
                else
                {
                    var branchWareCategory = Mapper.Map<WareCategory>(item);
                    branchWareCategory.IsDefinedOnServer = true;
                    _wareCategoryService.AddWithIdentity(branchWareCategory);

                }
            }
        }

        /// <summary>
        /// Same Id match as the other upserts, except that an edit keeps two local values the DTO
        /// does not decide: GiveFoodPlaceId always, and WareIndex when the DTO leaves it null.
        /// </summary>
        private void updateWares(List<WareDto> wares)
        {
            List<Ware> currentWares = _wareService.GetAll();
            foreach (WareDto item in wares)
            {
                Ware ware = currentWares.Where(cm => cm.Id == item.Id).FirstOrDefault();
                if (ware != null)
                {
                    var branchWare = Mapper.Map<Ware>(item);
                    // Whatever GiveFoodPlaceId the DTO maps to is replaced by the value already
                    // stored on the local ware.
                    branchWare.GiveFoodPlaceId = ware.GiveFoodPlaceId;
                    branchWare.IsDefinedOnServer = true;
                    // Falls back to the local index only when the mapped index is null: a DTO with
                    // WareIndex null and a local ware with WareIndex 4 saves 4, while a DTO with
                    // WareIndex 0 saves 0.
                    if (branchWare.WareIndex == default(int?))
                    {
                        branchWare.WareIndex = ware.WareIndex;
                    }
                    _wareService.Edit(branchWare);
                }
                else
                {
                    var branchWare = Mapper.Map<Ware>(item);
                    // A new ware starts with GiveFoodPlaceId 1, and later edits keep that value
                    // because they copy the local one.
                    branchWare.GiveFoodPlaceId = 1;
                    branchWare.IsDefinedOnServer = true;
                    _wareService.AddWithIdentity(branchWare);
                }
            }


        }

        /// <summary>
        /// IsActive is forced to true on both paths, so a local description that was inactive
        /// becomes active again once it appears in the list.
        /// </summary>
        private void updateDescriptions(List<DescriptionDto> descriptions)
        {
            List<Description> currentDescriptions = _descriptionService.GetAll();
            foreach (DescriptionDto item in descriptions)
            {
                Description description = currentDescriptions.Where(cm => cm.Id == item.Id).FirstOrDefault();
                if (description != null)
                {
                    var branchdescription = Mapper.Map<Description>(item);
                    branchdescription.IsDefinedOnServer = true;
                    branchdescription.IsActive = true;
                    _descriptionService.Edit(branchdescription);
                }
                else
                {
                    var branchdescription = Mapper.Map<Description>(item);
                    branchdescription.IsDefinedOnServer = true;
                    branchdescription.IsActive = true;
                    _descriptionService.AddWithIdentity(branchdescription);
                }
            }
        }

        /// <summary>
        /// Syncs a link table keyed by the pair WareCategoryId and DescriptionId: links whose pair
        /// is in no DTO are deleted, and pairs with no local link are added. A link that already
        /// exists is not edited.
        /// </summary>
        private void updateWareCategoryDescriptions(List<WareCategoryDescriptionDto> wareCategoryDescriptions)
        {
            List<WareCategoryDescription> currentWareCategoryDescriptions = _wareCategoryDescriptionService.GetAll();
            // The inner query finds the DTO with the same pair, or null when there is none, and
            // Contains on that result is true only when a DTO was found. Example: local links
            // (1,5) and (2,5) with one DTO (1,5) select (2,5) for deletion.
            List<WareCategoryDescription> deletableWareCategoryDescription = currentWareCategoryDescriptions
                .Where(cwcd => !wareCategoryDescriptions.Contains(
                    wareCategoryDescriptions
                    .Where(wcd => wcd.DescriptionId == cwcd.DescriptionId && wcd.WareCategoryId == cwcd.WareCategoryId)
                    .FirstOrDefault()))
                .ToList();
            foreach (WareCategoryDescription item in deletableWareCategoryDescription)
            {
                _wareCategoryDescriptionService.Delete(item);
            }

            // Runs against the snapshot read before the deletes; deleted links cannot match here
            // because their pairs are not in the list.
            foreach (WareCategoryDescriptionDto item in wareCategoryDescriptions)
            {
                WareCategoryDescription wareCRelation = currentWareCategoryDescriptions
                    .Where(cwcd => cwcd.WareCategoryId == item.WareCategoryId & cwcd.DescriptionId == item.DescriptionId)
                    .FirstOrDefault();
                if (wareCRelation == null)
                    _wareCategoryDescriptionService.Add(Mapper.Map<WareCategoryDescription>(item));


            }
        }

        /// <summary>
        /// Same delete-then-add sync as updateWareCategoryDescriptions, keyed by the pair WareId
        /// and DescriptionId.
        /// </summary>
        private void updateWareDescriptions(List<WareDescriptionDto> wareDescriptions)
        {
            List<WareDescription> currentWareDescriptions = _wareDescriptionService.GetAll();
            List<WareDescription> deletableWareDescription = currentWareDescriptions
        .Where(cwd => !wareDescriptions.Contains(
            wareDescriptions
            .Where(wd => wd.DescriptionId == cwd.DescriptionId && wd.WareId == cwd.WareId)
                    .FirstOrDefault()))
                    .ToList();
            foreach (WareDescription item in deletableWareDescription)
            {
                _wareDescriptionService.Delete(item);
            }

            foreach (WareDescriptionDto item in wareDescriptions)
            {
                var currentWareDescription = currentWareDescriptions.Where(cwd => cwd.WareId == item.WareId & cwd.DescriptionId == item.DescriptionId).FirstOrDefault();
                if (currentWareDescription == null)
                {
                    _wareDescriptionService.Add(Mapper.Map<WareDescription>(item));
                }
            }

        }


        /// <summary>
        /// Keyed by the pair MenuId and WareId. Unlike the description links, an existing container
        /// is edited in place, so local fields other than the two prices survive the sync.
        /// </summary>
        private void UpdateMenuContainers(List<MenuContainerDto> menuContainers)
        {
            List<MenuContainer> currentMenuContainers = _menuContainerService.GetAll();

            // A container is deleted when no DTO has both its MenuId and its WareId; the match
            // test works the same way as in updateWareCategoryDescriptions.
            List<MenuContainer> deletableMenuContainers = currentMenuContainers.Where(cmc => !menuContainers.Contains(menuContainers.Where(mc => mc.MenuId == cmc.MenuId & mc.WareId == cmc.WareId).FirstOrDefault())).ToList();

            foreach (MenuContainer item in deletableMenuContainers)
            {
                _menuContainerService.Delete(item);
            }

            foreach (MenuContainerDto item in menuContainers)
            {
                var menuContainer = currentMenuContainers.Where(cmc => cmc.WareId == item.WareId & cmc.MenuId == item.MenuId).FirstOrDefault();

                if (menuContainer == null)
                {
                    _menuContainerService.Add(Mapper.Map<MenuContainer>(item));
                }
                else
                {
                    // Only Price and Price2 come from the DTO; every other field of the loaded
                    // container is saved back as it was.
                    menuContainer.Price = item.Price;
                    menuContainer.Price2 = item.Price2;
                    _menuContainerService.Edit(menuContainer);
                }
            }
        }



        /// <summary>
        /// Matches on Id. A new image copies Id, LastModifiedOn, Name, Type and Content from the
        /// DTO.
        /// </summary>
        private void UpdateImageContents(List<ImageContentDto> ImageContents)
        {
            List<ImageContent> currentImageContent = _imageContentService.GetAll();
            foreach (ImageContentDto item in ImageContents)
            {
                ImageContent image = currentImageContent.Where(ic => ic.Id == item.Id).FirstOrDefault();
                if (image == null)
                {
                    ImageContent newImage = new ImageContent();
                    newImage.Id = item.Id;
                    newImage.LastModifiedOn = item.LastModifiedOn;
                    newImage.Name = item.Name;
                    newImage.Type = item.Type;
                    newImage.Content = item.Content;
                    _imageContentService.AddWithIdentity(newImage);
                }
                else
                {
                    // Only Name and Content are updated, so Type and LastModifiedOn keep the
                    // values they had when the image was first added.
                    image.Name = item.Name;
                    image.Content = item.Content;
                    _imageContentService.Edit(image);
                }
            }
        }

        /// <summary>
        /// Matches on Id. A new link copies Id, WareId, ImageContentId and DisplayOrder.
        /// </summary>
        private void updateWareImages(List<WareImageDto> WareImages)
        {
            List<WareImage> currentWareImages = _wareImageService.GetAll();
            foreach (WareImageDto item in WareImages)
            {
                WareImage image = currentWareImages.Where(wi => wi.Id == item.Id).FirstOrDefault();
                if (image == null)
                {
                    WareImage serviceWareImage = new WareImage();
                    serviceWareImage.Id = item.Id;
                    serviceWareImage.WareId = item.WareId;
                    serviceWareImage.ImageContentId = item.ImageContentId;
                    serviceWareImage.DisplayOrder = item.DisplayOrder;
                    _wareImageService.AddWithIdentity(serviceWareImage);
                }
                else
                {
                    // An edit moves the link to the DTO's ware and image content, but DisplayOrder
                    // keeps its local value.
                    image.WareId = item.WareId;
                    image.ImageContentId = item.ImageContentId;
                    _wareImageService.Edit(image);
                }
            }
        }

        /// <summary>
        /// Reads the table again after the upserts, so wares just added are included, but they
        /// carry DTO Ids and are never selected. Any local ware whose Id is in no DTO is a delete
        /// candidate.
        /// </summary>
        private void deleteExtraWares(List<WareDto> wares)
        {
            List<Ware> currentWares = _wareService.GetAll().ToList();
            var deletableWares = currentWares.Where(w => !wares.Select(w2 => w2.Id).Contains(w.Id));

            foreach (Ware item in deletableWares)
            {
                // A delete that throws is ignored and the loop moves to the next ware, leaving
                // that row in the table.
                try
                {
                    _wareService.Delete(item);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Same Id comparison and ignored failures as deleteExtraWares; runs after it within
        /// UpdateMenu.
        /// </summary>
        private void deleteExtraWareCategories(List<WareCategoryDto> wareCategories)
        {
            List<WareCategory> currentWareCategories = _wareCategoryService.GetAll().ToList();
            var deletableWareCategories = currentWareCategories.Where(w => !wareCategories.Select(w2 => w2.Id).Contains(w.Id));

            foreach (WareCategory item in deletableWareCategories)
            {
                try
                {
                    _wareCategoryService.Delete(item);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Same Id comparison and ignored failures as deleteExtraWares, applied to descriptions.
        /// </summary>
        private void deleteExtraDescriptions(List<DescriptionDto> descriptions)
        {
            List<Description> currentDescriptions = _descriptionService.GetAll().ToList();
            var deletableDescriptions = currentDescriptions.Where(w => !descriptions.Select(w2 => w2.Id).Contains(w.Id));

            foreach (Description item in deletableDescriptions)
            {
                try
                {
                    _descriptionService.Delete(item);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Deletes local menus whose Id is in no DTO, with failures ignored.
        /// </summary>
        private void deleteExtraMenus(List<MenuDto> menus)
        {
            List<Menu> currentMenus = _menuService.GetAll();
            var deletableMenus = currentMenus.Where(w => !menus.Select(w2 => w2.Id).Contains(w.Id));

            foreach (Menu item in deletableMenus)
            {
                // The menu with Id 1 is never deleted, even when no DTO lists it.
                if (item.Id != 1)
                {
                    try
                    {
                        _menuService.Delete(item);
                    }
                    catch
                    {

                    }
                }
            }
        }
        /// <summary>
        /// Both tables are read once at the start, after the upserts. Ware images whose Id is in no
        /// DTO are removed first, then image contents whose Id is in no DTO, each delete in its own
        /// ignored try.
        /// </summary>
        private void DeleteWareImages(List<ImageContentDto> ImageContents, List<WareImageDto> WareImages)
        {
            List<WareImage> currentWareImage = _wareImageService.GetAll();
            List<ImageContent> currentImageContent = _imageContentService.GetAll();
            var deletableWareImages = currentWareImage.Where(wi => !WareImages.Select(i => i.Id).Contains(wi.Id));

            foreach (var item in deletableWareImages)
            {
                try
                {
                    _wareImageService.Delete(item);

                }
                catch
                {

                }
            }

            // Uses the image content snapshot taken before any ware image was deleted; contents
            // are selected only by their own Id, not by whether a link still points at them.
            var deletableImagecontents = currentImageContent.Where(ci => !ImageContents.Select(i => i.Id).Contains(ci.Id));
            foreach (var item in deletableImagecontents)
            {
                try
                {
                    _imageContentService.Delete(item);

                }
                catch
                {

                }
            }
        }
       
        /// <summary>
        /// Runs two passes over the same list: the first writes base inventories from the
        /// BaseInventory fields of each DTO, the second writes the legacy inventory rows that carry
        /// BaseInventoryId, so a base row is already added when a legacy row names it.
        /// </summary>
        private void updateInventories(List<InventoryDto> inventories)
        {
            var currentBaseInventories = _baseInventoryService.GetAll();
            var currentLegacyInventories = _legacyInventoryService.GetAll();
            foreach (InventoryDto item in inventories)
            {
                // DTOs with no BaseInventoryId are skipped in this pass and only produce a legacy
                // row below.
                if (item.BaseInventoryId != null)
                {
                    var baseInventory = currentBaseInventories.Where(i => i.Id == item.BaseInventoryId).FirstOrDefault();
                    if (baseInventory == null)
                    {
                        var newBaseInventory = new Zennenex.POS.Model.BaseInventory.EntityModels.Inventory
                        {
                            Id = item.BaseInventoryId.Value,
                            Name = item.BaseInventoryName,
                            StoreKeeper = item.BaseInventoryStoreKeeper,
                            Descriptions = item.BaseInventoryDescriptions,
                            IsDefinedOnServer = true,
                        };
                        _baseInventoryService.AddWithIdentity(newBaseInventory);
                    }
                    else
                    {
                        // On edit a null name is stored as an empty string; the add path above
                        // copies the name as given.
                        baseInventory.Name = item.BaseInventoryName ?? "";
                        baseInventory.StoreKeeper = item.BaseInventoryStoreKeeper;
                        baseInventory.Descriptions = item.BaseInventoryDescriptions;
                        _baseInventoryService.Edit(baseInventory);
                    }
                }
            }
            // Matches legacy inventories on the DTO's own Id, separately from the base Id used in
            // the first pass.
            foreach (InventoryDto item in inventories)
            {
                var inventory = currentLegacyInventories.Where(i => i.Id == item.Id).FirstOrDefault();
                if (inventory == null)
                {
                    // New legacy inventories start with AccountId null and a null name becomes an
                    // empty string; the edit path below leaves AccountId as stored locally.
                    var branchInventory = new Zennenex.POS.Model.LegacyInventory.EntityModels.Inventory
                    {
                        Id = item.Id,
                        BaseInventoryId = item.BaseInventoryId,
                        Descriptions = item.Descriptions,
                        IsDefinedOnServer = true,
                        IsUtilizable = item.IsUtilizable,
                        Name = item.Name ?? "",
                        StoreKeeperName = item.StoreKeeperName,
                        AccountId=default(int?)
                    };
                    _legacyInventoryService.AddWithIdentity(branchInventory);
                }
                else
                {
                    inventory.BaseInventoryId = item.BaseInventoryId;
                    inventory.Descriptions = item.Descriptions;
                    inventory.IsDefinedOnServer = true;
                    inventory.IsUtilizable = item.IsUtilizable;
                    inventory.Name = item.Name;
                    inventory.StoreKeeperName = item.StoreKeeperName;
                    _legacyInventoryService.Edit(inventory);
                }
            }
        }

        /// <summary>
        /// Two passes like updateInventories: base categories from the InventoryItemCategory
        /// fields, then legacy categories that carry InventoryItemCategoryId.
        /// </summary>
        private void updateItemCategories(List<ItemCategoryDto> itemCategories)
        { 
            var currentBaseItemCategories = _baseItemCategoryService.GetAll();
            var currentLegacyItemCategories = _legacyItemCategoryService.GetAll();
            foreach (ItemCategoryDto item in itemCategories)
            {
                // DTOs without an InventoryItemCategoryId write no base category.
                if (item.InventoryItemCategoryId != null)
                {
                    var baseItemCategory = currentBaseItemCategories.Where(ic => ic.Id == item.InventoryItemCategoryId).FirstOrDefault();
                    if (baseItemCategory == null)
                    {
                        var newBaseItem = new Zennenex.POS.Model.BaseInventory.EntityModels.InventoryItemCategory
                        {
                            Id = item.InventoryItemCategoryId.Value,
                            Code = item.InventoryItemCategoryCode,
                            IsDefinedOnServer = true,
                            Name = item.InventoryItemCategoryName,
                            ParentId = item.InventoryItemCategoryParentId,
                        };
                        _baseItemCategoryService.AddWithIdentity(newBaseItem);
                    }
                    else
                    {
                        // On edit, a null Code or Name is stored as an empty string; the add path
                        // copies them as given.
                        baseItemCategory.Code = item.InventoryItemCategoryCode ?? "";
                        baseItemCategory.IsDefinedOnServer = true;
                        baseItemCategory.Name = item.InventoryItemCategoryName ?? "";
                        baseItemCategory.ParentId = item.InventoryItemCategoryParentId;
                        _baseItemCategoryService.Edit(baseItemCategory);
                    }
                }
            }
            // Legacy categories are matched on the DTO's Id; on edit a null Name becomes an empty
            // string.
            foreach (ItemCategoryDto item in itemCategories)
            {
                var itemCategory = currentLegacyItemCategories.Where(ic => ic.Id == item.Id).FirstOrDefault();
                if (itemCategory == null)
                {
                    var branchItemCategory = new ItemCategory
                    {
                        Id = item.Id,
                        InventoryItemCategoryId = item.InventoryItemCategoryId,
                        IsDefinedOnServer = true,
                        IsUtilizable = item.IsUtilizable,
                        Name = item.Name,
                    };
                    _legacyItemCategoryService.AddWithIdentity(branchItemCategory);
                }
                else
                {
                    itemCategory.InventoryItemCategoryId = item.InventoryItemCategoryId;
                    itemCategory.IsDefinedOnServer = true;
                    itemCategory.IsUtilizable = item.IsUtilizable;
                    itemCategory.Name = item.Name ?? "";
                    _legacyItemCategoryService.Edit(itemCategory);
                }
            }
        }

        /// <summary>
        /// Matches units on Id; only Name and IsDefinedOnServer come from the DTO, on both paths.
        /// </summary>
        private void updateUnits(List<UnitDto> units) { 
            var currentUnits = _unitService.GetAll();
            foreach (UnitDto item in units)
            {
                var unit = currentUnits.Where(u => u.Id == item.Id).FirstOrDefault();
                if (unit == null)
                {
                    var branchUnit = new Unit
                    {
                        Id = item.Id,
                        IsDefinedOnServer = true,
                        Name = item.Name,
                    };
                    _unitService.AddWithIdentity(branchUnit);
                }
                else
                {
                    unit.IsDefinedOnServer = true;
                    unit.Name = item.Name;
                    _unitService.Edit(unit);
                }
            }
        }

        /// <summary>
        /// Three steps: upsert base items from the InventoryItem fields, upsert legacy items by Id,
        /// then set IsActive to false on legacy items missing from the list.
        /// </summary>
        private void updateItems(List<ItemDto> items)
        {
            var currentBaseItems = _baseItemService.GetAll();
            var currentLegacyItems = _legacyItemService.GetAll();
            foreach (ItemDto item in items)
            {
                if (item.InventoryItemId != null)
                {
                    // Only DTOs with an InventoryItemId reach this lookup, so reading Value here
                    // cannot meet a null.
                    var baseItem = currentBaseItems.Where(i => i.Id == item.InventoryItemId.Value).FirstOrDefault();
                    if (baseItem == null)
                    {
                        var newBaseItem = new Zennenex.POS.Model.BaseInventory.EntityModels.InventoryItem
                        {
                            Id = item.InventoryItemId.Value,
                            CategoryId = item.InventoryItemCategoryId,
                            Code = item.InventoryItemCode,
                            IsDefinedOnServer = true,
                            Name = item.InventoryItemName,
                        };
                        _baseItemService.AddWithIdentity(newBaseItem);
                    }
                    else
                    {
                        // On edit, a null Code or Name becomes an empty string; CategoryId is
                        // copied even when null.
                        baseItem.CategoryId = item.InventoryItemCategoryId;
                        baseItem.Code = item.InventoryItemCode ?? "";
                        baseItem.IsDefinedOnServer = true;
                        baseItem.Name = item.InventoryItemName ?? "";
                        _baseItemService.Edit(baseItem);
                    }
                }
            }
            foreach (ItemDto item in items)
            {
                var localItem = currentLegacyItems.Where(i => i.Id == item.Id).FirstOrDefault();
                if (localItem == null)
                {
                    // A new item starts with both base quantities and the base unit price at 0.
                    // The edit path below never sets these three fields, so stock figures kept
                    // locally survive every later sync.
                    var branchItem = new Zennenex.POS.Model.LegacyInventory.EntityModels.Item
                    {
                        Id = item.Id,
                        BaseInventoryId = item.BaseInventoryId,
                        BaseQuantityPrimary = 0,
                        BaseQuantityPrimaryUnitPrice = 0,
                        BaseQuantitySecondary = 0,
                        CreateDate = item.CreateDate,
                        Descriptions = item.Descriptions,
                        InventoryItemId = item.InventoryItemId,
                        IsDefinedOnServer = true,
                        ItemCategoryId = item.ItemCategoryId,
                        MinimumQuantityPrimary = item.MinimumQuantityPrimary,
                        MinimumQuantitySecondary = item.MinimumQuantitySecondary,
                        Name = item.Name,
                        PrimaryUnitId = item.PrimaryUnitId,
                        SecondaryUnitId = item.SecondaryUnitId,
                        IsActive = item.IsActive,
                        PrimaryUnitPrice = item.PrimaryUnitPrice
                    };
                    _legacyItemService.AddWithIdentity(branchItem);
                }
                else
                {
                    localItem.BaseInventoryId = item.BaseInventoryId;
                    localItem.CreateDate = item.CreateDate;
                    localItem.Descriptions = item.Descriptions;
                    localItem.InventoryItemId = item.InventoryItemId;
                    localItem.IsDefinedOnServer = true;
                    localItem.ItemCategoryId = item.ItemCategoryId;
                    localItem.MinimumQuantityPrimary = item.MinimumQuantityPrimary;
                    localItem.MinimumQuantitySecondary = item.MinimumQuantitySecondary;
                    localItem.Name = item.Name;
                    localItem.PrimaryUnitId = item.PrimaryUnitId;
                    localItem.SecondaryUnitId = item.SecondaryUnitId;
                    localItem.IsActive = item.IsActive;
                    localItem.PrimaryUnitPrice = item.PrimaryUnitPrice;
                    _legacyItemService.Edit(localItem);
                }
            }

            // Uses the snapshot read before this method's adds, which is enough since added items
            // carry DTO Ids. Example: local items 1, 2, 3 and DTO Ids 1, 3 deactivate item 2;
            // deleteExtraItems then tries to delete it.
            var currentLegacyItemsList = currentLegacyItems.ToList();
            List<Item> deletableCurrentItem = currentLegacyItemsList.Where(i => !items.Select(it => it.Id).Contains(i.Id)).ToList();
            foreach (Item item in deletableCurrentItem)
            {
                item.IsActive = false;
                _legacyItemService.Edit(item);
            }
        }

        /// <summary>
        /// Keyed by the pair PrimaryUnitId and SecondaryUnitId: pairs absent from the list are
        /// deleted, new pairs are added, and an existing pair gets the DTO's Relation.
        /// </summary>
        private void updateUnitRelations(List<UnitRelationDto> unitRelations)
        {
            var currentUnitRelations = _unitRelationService.GetAll();
            // A relation survives only if some DTO has both its unit Ids; for example, with a DTO
            // (1,2) a local relation (2,1) is deleted, since the pair is ordered.
            foreach (UnitRelation cur in currentUnitRelations.Where(cur => !unitRelations.Any(ur => ur.PrimaryUnitId == cur.PrimaryUnitId & ur.SecondaryUnitId == cur.SecondaryUnitId)))
            {
                _unitRelationService.Delete(cur);
            }
            foreach (var item in unitRelations)
            {
                var unitRelation = currentUnitRelations.Where(ur => ur.PrimaryUnitId == item.PrimaryUnitId & ur.SecondaryUnitId == item.SecondaryUnitId).FirstOrDefault();
                if (unitRelation == null)
                {
                    var branchUnitRelation = new UnitRelation
                    {
                        PrimaryUnitId = item.PrimaryUnitId,
                        SecondaryUnitId = item.SecondaryUnitId,
                        Relation = item.Relation,
                    };
                    _unitRelationService.Add(branchUnitRelation);
                }
                else
                {
                    unitRelation.Relation = item.Relation;
                    _unitRelationService.Edit(unitRelation);
                }
            }
        }

        /// <summary>
        /// Keyed by the triple MenuId, WareId and ItemId: triples absent from the list are deleted,
        /// new ones added, and existing ones get SourceInventoryId and both quantities from the
        /// DTO.
        /// </summary>
        private void updateWareFormulas(List<WareFormulaDto> wareFormulas)
        {
            var currentWareFormulas = _wareFormulaService.GetAll().ToList();
            var deletableFormulas = currentWareFormulas.Where(cwf => !wareFormulas.Any(wf => wf.WareId == cwf.WareId & wf.MenuId == cwf.MenuId && wf.ItemId == cwf.ItemId));
            foreach (WareFormula wf in deletableFormulas)
            {
                _wareFormulaService.Delete(wf);
            }

            // Looks up the snapshot read before the deletes; deleted formulas cannot match since
            // their triples are in no DTO.
            foreach (WareFormulaDto item in wareFormulas)
            {
                var wareFormula = currentWareFormulas.Where(wf => wf.MenuId == item.MenuId & wf.WareId == item.WareId & wf.ItemId == item.ItemId).FirstOrDefault();
                if (wareFormula == null)
                {
                    var branchWareFormula = new WareFormula
                    {
                        MenuId = item.MenuId,
                        WareId = item.WareId,
                        ItemId = item.ItemId,
                        SourceInventoryId = item.SourceInventoryId,
                        PrimaryQuantity = item.PrimaryQuantity,
                        SecondaryQuantity = item.SecondaryQuantity,
                    };
                    _wareFormulaService.Add(branchWareFormula);
                }
                else
                {
                    wareFormula.SourceInventoryId = item.SourceInventoryId;
                    wareFormula.PrimaryQuantity = item.PrimaryQuantity;
                    wareFormula.SecondaryQuantity = item.SecondaryQuantity;
                    _wareFormulaService.Edit(wareFormula);
                }
            }
        }

        /// <summary>
        /// Same sync as updateWareFormulas, keyed by the pair DescriptionId and ItemId.
        /// </summary>
        private void updateDescriptionFormulas(List<DescriptionFormulaDto> descriptionFormulas)
        {
            var currentDescriptionFormulas = _descriptionFormulaService.GetAll().ToList();
            var deletableFormulas = currentDescriptionFormulas.Where(cdf => !descriptionFormulas.Any(df => df.DescriptionId == cdf.DescriptionId & df.ItemId == cdf.ItemId));
            foreach (DescriptionFormula df in deletableFormulas)
            {
                _descriptionFormulaService.Delete(df);
            }
            foreach (DescriptionFormulaDto item in descriptionFormulas)
            {
                var descriptionFormula = currentDescriptionFormulas.Where(df => df.DescriptionId == item.DescriptionId & df.ItemId == item.ItemId).FirstOrDefault();
                if (descriptionFormula == null)
                {
                    var branchDescriptionFormula = new DescriptionFormula
                    {
                        DescriptionId = item.DescriptionId,
                        ItemId = item.ItemId,
                        SourceInventoryId = item.SourceInventoryId,
                        PrimaryQuantity = item.PrimaryQuantity,
                        SecondaryQuantity = item.SecondaryQuantity,
                    };
                    _descriptionFormulaService.Add(branchDescriptionFormula);
                }
                else
                {
                    descriptionFormula.SourceInventoryId = item.SourceInventoryId;
                    descriptionFormula.PrimaryQuantity = item.PrimaryQuantity;
                    descriptionFormula.SecondaryQuantity = item.SecondaryQuantity;
                    _descriptionFormulaService.Edit(descriptionFormula);
                }
            }
        }
        /// <summary>
        /// Deletes legacy categories whose Id is in no DTO, then base categories whose Id is in no
        /// DTO's InventoryItemCategoryId, each delete in an ignored try.
        /// </summary>
        private void deleteExtraItemCategories(List<ItemCategoryDto> itemCategories)
        {
            var currentItemCategories = _legacyItemCategoryService.GetAll().ToList();
            var deletableItemCategories = currentItemCategories.Where(e => !itemCategories.Select(e2 => e2.Id).Contains(e.Id));

            foreach (ItemCategory item in deletableItemCategories)
            {
                try
                {
                    _legacyItemCategoryService.Delete(item);
                }
                catch
                {

                }
            }

            var currentBaseItemCategories = _baseItemCategoryService.GetAll().ToList();
            // Compares against the nullable InventoryItemCategoryId values: with DTOs holding 3
            // and null, base category 3 is kept and base category 5 is selected for deletion.
            var deletableCurrentItemCategories = currentBaseItemCategories.Where(e => !itemCategories.Select(e2 =>e2.InventoryItemCategoryId).Contains(e.Id));

            foreach (Zennenex.POS.Model.BaseInventory.EntityModels.InventoryItemCategory item in deletableCurrentItemCategories)
            {
                try
                {
                    _baseItemCategoryService.Delete(item);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Deletes legacy items whose Id is in no DTO, then base items whose Id is in no DTO's
        /// InventoryItemId, with failures ignored; a legacy item that fails stays inactive from
        /// updateItems.
        /// </summary>
        private void deleteExtraItems(List<ItemDto> items)
        {
            var currentItems = _legacyItemService.GetAll().ToList();
            var deletableItems = currentItems.Where(e => !items.Select(e2 => e2.Id).Contains(e.Id));

            foreach (Zennenex.POS.Model.LegacyInventory.EntityModels.Item item in deletableItems)
            {
                try
                {
                    _legacyItemService.Delete(item);
                }
                catch
                {

                }
            }

            var currentBaseItems = _baseItemService.GetAll().ToList();
            // Nulls in the InventoryItemId list match no base item, so only base Ids named by some
            // DTO are kept.
            var deletableCurrentItem = currentBaseItems.Where(e => !items.Select(e2 =>e2.InventoryItemId).Contains(e.Id));

            foreach (Zennenex.POS.Model.BaseInventory.EntityModels.InventoryItem item in deletableCurrentItem)
            {
                try
                {
                    _baseItemService.Delete(item);
                }
                catch
                {

                }
            }

        }

        /// <summary>
        /// Same Id match, mapping and IsDefinedOnServer flag as updateMenus; nothing is deleted.
        /// </summary>
        private void updateMemberIntroductionMethods(List<MemberIntroductionMethodDto> introductionMethods) {
            List<MemberIntroductionMethod> currentIntroductionMethods = _memberIntroductionMethodService.GetAll();
            foreach (MemberIntroductionMethodDto IntroductionMethodIntroductionMethodDto in introductionMethods)
            {
                MemberIntroductionMethod introductionMethod = currentIntroductionMethods.Where(mim => mim.Id == IntroductionMethodIntroductionMethodDto.Id).FirstOrDefault();
                if (introductionMethod != null)
                {
                    var branchIntroductionMethod = Mapper.Map<MemberIntroductionMethod>(IntroductionMethodIntroductionMethodDto);
                    branchIntroductionMethod.IsDefinedOnServer = true;
                    _memberIntroductionMethodService.Edit(branchIntroductionMethod);
                }
                else
                {
                    var branchIntroductionMethod = Mapper.Map<MemberIntroductionMethod>(IntroductionMethodIntroductionMethodDto);
                    branchIntroductionMethod.IsDefinedOnServer = true;
                    _memberIntroductionMethodService.AddWithIdentity(branchIntroductionMethod);
                }
            }
        }
        /// <summary>
        /// Same upsert pattern for member kinds, matched on Id; no delete pass.
        /// </summary>
        private void updateMemberKinds(List<MemberKindDto> memberKinds) {
            List<MemberKind> currentCreditCardCards = _memberKindService.GetAll();
            foreach (MemberKindDto creditCardCardDto in memberKinds)
            {
                MemberKind memberKind = currentCreditCardCards.Where(mk => mk.Id == creditCardCardDto.Id).FirstOrDefault();
                if (memberKind != null)
                {
                    var branchCreditCardCard = Mapper.Map<MemberKind>(creditCardCardDto);
                    branchCreditCardCard.IsDefinedOnServer = true;
                    _memberKindService.Edit(branchCreditCardCard);
                }
                else
                {
                    var branchCreditCardCard = Mapper.Map<MemberKind>(creditCardCardDto);
                    branchCreditCardCard.IsDefinedOnServer = true;
                    _memberKindService.AddWithIdentity(branchCreditCardCard);
                }
            }
        }

        /// <summary>
        /// Upserts regions by Id, updates the default prices of members in each edited region, then
        /// deletes regions whose Id is in no DTO.
        /// </summary>
        private void updateRegions(List<RegionDto> regions) {
            List<Region> currentRegions = _regionService.GetAll();
            // The delete list is fixed before any write, from the rows as they were when the
            // method started.
            List<Region> deletableRegions = currentRegions.Where(cr => !regions.Select(r => r.Id).ToList().Contains(cr.Id)).ToList();
            List<Member> currentMembers = _memberService.GetAll();

            foreach (RegionDto item in regions)
            {
                Region region = currentRegions.Where(r => r.Id == item.Id).FirstOrDefault();
                if (region != null)
                {
                    var branchRegion = Mapper.Map<Region>(item);
                    branchRegion.IsDefinedOnServer = true;
                    _regionService.Edit(branchRegion);
                    // Scans every member for each edited region, so the work grows with regions
                    // times members. New regions do not touch members, and members of deleted
                    // regions keep their old prices.
                    foreach (Member member in currentMembers)
                    {
                        if (member.RegionId == item.Id)
                        {
                            // The member goes through Mapper.Map before the two prices are set,
                            // and that mapped result is what Edit saves.
                            var mems = Mapper.Map<Member>(member);
                            mems.DefaultDeliveryPaymentPrice = item.DeliveryPaymentPrice;
                            mems.DefaultDriverSharePrice = item.DriverSharePrice;
                            _memberService.Edit(mems);
                        }
                    }
                }
                else
                {
                    var branchRegion = Mapper.Map<Region>(item);
                    branchRegion.IsDefinedOnServer = true;
                    _regionService.AddWithIdentity(branchRegion);

                }
            }
            // A region whose delete throws is skipped and stays in the table.
            foreach (Region item in deletableRegions)
            {
                try
                {
                    _regionService.Delete(item);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Same Id match, mapping and IsDefinedOnServer flag as updateMenus; deletion is left to
        /// deleteExtraUserGroups.
        /// </summary>
        private void updateUserGroups(List<UserGroupDto> userGroups) {
            List<UserGroup> currentUserGroups = _userGroupService.GetAll();
            foreach (UserGroupDto shareUserGroupDto in userGroups)
            {
                UserGroup userGroup = currentUserGroups.Where(ug => ug.Id == shareUserGroupDto.Id).FirstOrDefault();
                if (userGroup != null)
                {
                    var branchUserGroup = Mapper.Map<UserGroup>(shareUserGroupDto);
                    branchUserGroup.IsDefinedOnServer = true;
                    _userGroupService.Edit(branchUserGroup);
                }
                else
                {
                    var branchUserGroup = Mapper.Map<UserGroup>(shareUserGroupDto);
                    branchUserGroup.IsDefinedOnServer = true;
                    _userGroupService.AddWithIdentity(branchUserGroup);
                }
            }
        }
        /// <summary>
        /// Keyed by the pair UserGroupId and PermissionId: pairs absent from the list are deleted
        /// first, then missing pairs are added. A link carries no other field, so existing pairs
        /// need no edit.
        /// </summary>
        private void updateUserGroupPermissions(List<UserGroupPermissionDto> groupPermissions) {
            var currentUserGroupPermissions = _userGroupPermissionService.GetAll();
            var permissions = _permissionService.GetAll();

            var deletablePermissions = currentUserGroupPermissions.Where(cp => !groupPermissions.Any(p => p.UserGroupId == cp.UserGroupId & p.PermissionId == cp.PermissionId)).ToList();
            foreach (UserGroupPermission permission in deletablePermissions)
            {
                _userGroupPermissionService.Delete(permission);
            }
            foreach (var item in groupPermissions)
            {
                if (currentUserGroupPermissions.Where(p => p.UserGroupId == item.UserGroupId && p.PermissionId == item.PermissionId).FirstOrDefault() == null)
                {
                    // A pair is added only if its PermissionId names a permission in the local
                    // table; DTO rows for unknown permissions are skipped without error.
                    if (permissions.Any(p => p.Id == item.PermissionId))
                    {
                        var userGroupPermissions = new UserGroupPermission { UserGroupId = item.UserGroupId, PermissionId = item.PermissionId };
                        _userGroupPermissionService.Add(userGroupPermissions);
                    }
                }
            }
        }
                 
        /// <summary>
        /// Deletes local groups whose Id is in no DTO; a delete that throws leaves the group in
        /// place.
        /// </summary>
        private void deleteExtraUserGroups(List<UserGroupDto> userGroups) {
            List<UserGroup> currentUserGroup = _userGroupService.GetAll().ToList();
            var deletableUserGroups = currentUserGroup.Where(ug => !userGroups.Select(ug2 => ug2.Id).Contains(ug.Id));

            foreach (UserGroup item in deletableUserGroups)
            {
                try
                {
                    _userGroupService.Delete(item);

                }
                catch
                {

                }
            }
        }
        /// <summary>
        /// Matches users by Username, not Id. New users are added with AccountId null; existing
        /// ones are edited from the DTO while keeping their local Id and AccountId.
        /// </summary>
        private void updateUsers(List<UserDto> users)
        {
            GlobalSetting controlCenterSetting = _settingControllerService.GlobalSettings;
            List<User> currentUsers = _userService.GetAll();
            foreach (UserDto item in users)
            {
                // The snapshot is read before the loop, so two DTOs with the same new Username
                // both take the add path.
                User User = currentUsers.Where(u => u.Username == item.Username).FirstOrDefault();
                if (User == null)
                {
                    var branchUser = Mapper.Map<User>(item);
                    branchUser.AccountId=default(int?);
                    branchUser.IsDefinedOnServer = true;
                    _userService.Add(branchUser);

                }
                else
                {
                    // The mapped user takes the local Id and AccountId so the edit lands on the
                    // existing row while every other mapped field comes from the DTO.
                    var branchUser = Mapper.Map<User>(item);
                    branchUser.AccountId = User.AccountId;
                    branchUser.Id = User.Id;
                    _userService.Edit(branchUser);
                }
            }

            // Only when branches may not create users are local users missing from the list
            // disabled with IsEnable false; they are edited, not deleted. When branches may create
            // users, local-only users are left alone.
            if (!controlCenterSetting.ControlCenterCanBranchCreateUsers)
            {
                List<User> deletableUsers = currentUsers.Where(cu => !users.Any(u => u.Username == cu.Username)).ToList();
                foreach (User user in deletableUsers)
                {
                    user.IsEnable = false;
                    _userService.Edit(user);
                }
            }
        }

        /// <summary>
        /// Matches members by the pair Name and Tell. New members are added with IsPresentMember
        /// false; existing ones are edited from the DTO under their local Id.
        /// </summary>
        public void UpdateMembers(List<MemberDto> memberDtos)
        {
            var currentMembers = _memberService.GetAll();
            // Every new member is put in the first region that GetAll returns, or in none if there
            // is no region. An edited member takes RegionId from the mapped DTO instead.
            var region = _regionService.GetAll().FirstOrDefault();
            foreach (var item in memberDtos)
            {
                // BranchId is cleared on each DTO before mapping, so both new and edited members
                // are saved with a null BranchId.
                item.BranchId = default(int?);
                // Both fields must be equal: a DTO with Name A and Tell 1 matches a local member
                // with Name A and Tell 1, but not one with Name A and Tell 2, which leads to a new
                // member.
                var currentMember = currentMembers.Where(m => m.Name == item.Name && m.Tell == item.Tell).FirstOrDefault();
                if (currentMember == null)
                {
                    var entity = Mapper.Map<Zennenex.POS.Model.Members.EntityModels.Member>(item);
                    entity.RegionId = region?.Id;
                    entity.IsPresentMember = false;
                    _memberService.Add(entity);
                }
                else
                {
                    // Every mapped field, RegionId included, replaces the local value; only the Id
                    // is taken from the matched member.
                    var entity = Mapper.Map<Zennenex.POS.Model.Members.EntityModels.Member>(item);
                    entity.Id=currentMember.Id;
                    _memberService.Edit(entity);
                }
            }
        }
    }
}
