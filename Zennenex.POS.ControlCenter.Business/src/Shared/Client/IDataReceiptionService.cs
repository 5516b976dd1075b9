/*
 * Declares a contract that returns one BranchSetting and then one whole list per DTO type,
 * covering menus, inventory, member lookups, regions, users and permissions, images and members.
 * No method takes a parameter, so a caller cannot narrow what comes back.
 */
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Security.DTO;
using System.Collections.Generic;

namespace Zennenex.POS.ControlCenter.Business.Shared.Client
{
    public interface IDataReceiptionService
    {
        /// <summary>
        /// The only result that is not a list, and the only type here with no matching parameter in
        /// IDataSaverService.
        /// </summary>
        BranchSetting GetSetting();

        /// <summary>
        /// These seven list types, together with the two image lists further down, are the nine
        /// parameter types of IDataSaverService.UpdateMenu, though not in the same order.
        /// </summary>
        List<WareCategoryDto> GetWareCategories();
        List<WareDto> GetWares();
        List<DescriptionDto> GetDescriptions();
        List<WareCategoryDescriptionDto> GetWareCategoryDescriptions();
        List<WareDescriptionDto> GetWareDescriptions();
        List<MenuDto> GetMenus();
        List<MenuContainerDto> GetMenuContainers();

        /// <summary>
        /// These seven lists match the seven parameters of IDataSaverService.UpdateInventory in the
        /// same order.
        /// </summary>
        List<InventoryDto> GetInventories();
        List<ItemCategoryDto> GetItemCategories();
        List<ItemDto> GetItems();
        List<UnitDto> GetUnits();
        List<UnitRelationDto> GetUnitRelations();
        List<WareFormulaDto> GetWareFormulas();
        List<DescriptionFormulaDto> GetDescriptionFormulas();

        List<MemberIntroductionMethodDto> GetMemberIntroductionMethods();
        List<MemberKindDto> GetMemberKinds();

        List<RegionDto> GetRegions();

        /// <summary>
        /// Groups and their permissions come back from separate calls but go into
        /// IDataSaverService.UpdateUserGroups together.
        /// </summary>
        List<UserGroupDto> GetUserGroups();
        List<UserGroupPermissionDto> GetUserGroupPersmissions();
        List<UserDto> GetUsers();

        List<ImageContentDto> GetImageContents();
        List<WareImageDto> GetWareImages();
        List<MemberDto> GetMembers();
    }
}
