/*
 * Declares per-branch reads that return branch data as DTOs, plus the branch's settings as a
 * BranchSetting entity. The getter groups follow the batches IChargeBranchStock accepts: menu
 * catalog, inventory, member lookups, regions, users and groups, and members.
 * IBranchDataProviderService covers the same data as entity models, with separate legacy and base
 * inventory sets where this interface has one.
 */
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Model.LegacyInventory.DTO;
using System.Collections.Generic;

namespace Zennenex.POS.ControlCenter.Business.Shared.Server
{
    public interface IChargeBranchStockProvider
    {
        /// <summary>
        /// The only getter here that returns an entity rather than a DTO.
        /// </summary>
        BranchSetting GetSetting(int branchId);

        List<WareCategoryDto> GetWareCategories(int branchId);
        List<WareDto> GetWares(int branchId);
        List<DescriptionDto> GetDescriptions(int branchId);
        List<WareCategoryDescriptionDto> GetWareCategoryDescriptions(int branchId);
        List<WareDescriptionDto> GetWareDescriptions(int branchId);
        List<MenuDto> GetMenus(int branchId);
        List<MenuContainerDto> GetMenuContainers(int branchId);

        /// <summary>
        /// These seven getters supply, type for type, the seven lists that
        /// IChargeBranchStock.UpdateInventories takes.
        /// </summary>
        List<InventoryDto> GetInventories(int branchId);
        List<ItemCategoryDto> GetItemCategories(int branchId);
        List<ItemDto> GetItems(int branchId);
        List<UnitDto> GetUnits(int branchId);
        List<UnitRelationDto> GetUnitRelations(int branchId);
        List<WareFormulaDto> GetWareFormulas(int branchId);
        List<DescriptionFormulaDto> GetDescriptionFormulas(int branchId);

        List<MemberIntroductionMethodDto> GetMemberIntroductionMethods(int branchId);

        List<MemberKindDto> GetMemberKinds(int branchId);

        List<RegionDto> GetRegions(int branchId);

        List<UserGroupDto> GetUserGroups(int branchId);
        List<UserGroupPermissionDto> GetUserGroupPersmissions(int branchId);
        List<UserDto> GetUsers(int branchId);
        /// <summary>
        /// Image contents and ware images belong with the menu catalog. They match the last two
        /// list parameters of IChargeBranchStock.UpdateMenus.
        /// </summary>
        List<ImageContentDto> GetImageContents(int branchId);
        List<WareImageDto> GetWareImages(int branchId);
        List<MemberDto> GetMembers(int branchId);
        List<OnlineOrderDto> GetOnlineOrders(int branchId);

    }
}
