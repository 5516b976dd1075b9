/*
 * Declares the write side paired with IDataReceiptionService: every list type that service returns
 * appears here as a parameter, grouped so that one call carries a whole related set. A menu
 * travels with its categories, wares, descriptions, containers and images, and an inventory with
 * its items, units, unit relations and formulas. No method returns a value.
 */
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Security.DTO;
using System.Collections.Generic;

namespace Zennenex.POS.ControlCenter.Business.Shared.Client
{
    public interface IDataSaverService
    {
        /// <summary>
        /// The image contents and ware images are part of this call, not a separate method, so
        /// updating images goes through the menu set.
        /// </summary>
        void UpdateMenu(
            List<MenuDto> menus,
            List<WareCategoryDto> wareCategories,
            List<WareDto> wares,
            List<DescriptionDto> descriptions,
            List<WareCategoryDescriptionDto> wareCategoryDescriptions,
            List<WareDescriptionDto> wareDescriptions,
            List<MenuContainerDto> menuContainers,
            List<ImageContentDto> ImageContents,
            List<WareImageDto> WareImages
            );

        void UpdateInventory(
             List<InventoryDto> inventories,
             List<ItemCategoryDto> itemCategories,
             List<ItemDto> items,
             List<UnitDto> units,
             List<UnitRelationDto> unitRelations,
             List<WareFormulaDto> wareFormulas,
             List<DescriptionFormulaDto> descriptionFormulas);

        void UpdateMemberIntroductionMethods(List<MemberIntroductionMethodDto> introductionMethods);
        void UpdateMemberKinds(List<MemberKindDto> memberKinds);

        void UpdateRegions(List<RegionDto> regions);

        /// <summary>
        /// Permissions are passed with their groups in one call; there is no separate method for
        /// permissions alone.
        /// </summary>
        void UpdateUserGroups(List<UserGroupDto> userGroups, List<UserGroupPermissionDto> groupPermissions);
        void UpdateUsers(List<UserDto> users);

        void UpdateMembers(List<MemberDto> memberDtos);
    }
}
