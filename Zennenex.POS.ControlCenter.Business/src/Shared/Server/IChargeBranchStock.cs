/*
 * Declares batch write calls that take lists of DTOs grouped by area and report each batch with a
 * ChargeBranchEntityResult. Every list parameter has the same element type as a list returned by
 * an IChargeBranchStockProvider getter. What that provider reads can therefore be handed here list
 * for list. No call takes a branch id; each takes an iPAddress string as its last argument.
 */
using System.Collections.Generic;
using Zennenex.POS.Model.ControlCenter.ViewModels;
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.ControlCenter.DTO;

namespace Zennenex.POS.ControlCenter.Business.Shared.Server
{
    public interface IChargeBranchStock
    {
        /// <summary>
        /// Takes the whole menu catalog at once: menus, categories, wares, descriptions and their
        /// links, containers and images. The related lists therefore arrive in a single call.
        /// </summary>
        ChargeBranchEntityResult UpdateMenus(List<MenuDto> menus, List<WareCategoryDto> wareCategories,
            List<WareDto> wares, List<DescriptionDto> descriptions, List<WareCategoryDescriptionDto> wareCategoryDescriptions,
            List<WareDescriptionDto> wareDescriptions, List<MenuContainerDto> menuContainers, List<ImageContentDto> ImageContents, List<WareImageDto> WareImages, string iPAddress);

        /// <summary>
        /// Inventory, item categories, items, units, unit relations and both formula kinds travel
        /// together in one batch.
        /// </summary>
        ChargeBranchEntityResult UpdateInventories(List<InventoryDto> inventories, List<ItemCategoryDto> itemCategories,
          List<ItemDto> items, List<UnitDto> units, List<UnitRelationDto> unitRelations, List<WareFormulaDto> wareFormulas, List<DescriptionFormulaDto> descriptionFormulas, string iPAddress);
      
        ChargeBranchEntityResult UpdateMemberIntroductionMethods(List<MemberIntroductionMethodDto> introductionMethods, string iPAddress);

        ChargeBranchEntityResult UpdateMemberKinds(List<MemberKindDto> memberKinds, string iPAddress);

        ChargeBranchEntityResult UpdateRegions(List<RegionDto> regions, string iPAddress);

        /// <summary>
        /// Groups and their permissions travel together in one call.
        /// </summary>
        ChargeBranchEntityResult UpdateUserGroups(List<UserGroupDto> userGroups,List<UserGroupPermissionDto> groupPermissions, string iPAddress);
      
        ChargeBranchEntityResult UpdateUsers(List<UserDto> users, string iPAddress);

        ChargeBranchEntityResult UpdateMembers(List<MemberDto> memberDtos, string iPAddress);

        /// <summary>
        /// Takes a single DTO rather than a list. It is the same type
        /// IControlCenterChargeBranchStockService uses in its create call.
        /// </summary>
        ChargeBranchEntityResult UpdateControlCenterChargeBranchStocks(ControlCenterChargeBranchStockDto controlCenterChargeBranchStock, string iPAddress);
    }
}
