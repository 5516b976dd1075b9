/*
 * Declares per-branch reads of settings and master data, all returned as entity models. They cover
 * the menu and ware catalog, inventory, units and formulas, member and region lookups, users and
 * permissions, images, members and online orders. Every getter takes only a branch id.
 * IChargeBranchStockProvider covers the same kinds of data, but it returns DTOs and has one
 * inventory set where this interface has legacy and base variants.
 */
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Security.EntityModels;
using System.Collections.Generic;

namespace Zennenex.POS.ControlCenter.Business.Shared.Server
{
    public interface IBranchDataProviderService
    {
        Model.ControlCenter.EntityModels.BranchSetting GetSettings(int branchId);
        List<WareCategory> GetWareCategories(int branchId);
        List<Ware> GetWares(int branchId);
        List<Description> GetDescriptions(int branchId);
        List<WareCategoryDescription> GetWareCategoryDescriptions(int branchId);
        List<WareDescription> GetWareDescriptions(int branchId);
        List<Menu> GetMenus(int branchId);
        List<MenuContainer> GetMenuContainers(int branchId);
        /// <summary>
        /// Both inventory models use the type name Inventory, so each is qualified by its
        /// namespace. The item category and item getters below also come in legacy and base pairs.
        /// </summary>
        List<Model.LegacyInventory.EntityModels.Inventory> GetLegacyInventories(int branchId);
        List<Model.BaseInventory.EntityModels.Inventory> GetBaseInventories(int branchId);
        List<ItemCategory> GetLegacyItemCategories(int branchId);
        List<Model.BaseInventory.EntityModels.InventoryItemCategory> GetBaseItemCategories(int branchId);
        List<Item> GetLegacyItems(int branchId);
        List<Model.BaseInventory.EntityModels.InventoryItem> GetBaseItems(int branchId);
        List<Unit> GetUnits(int branchId);
        List<UnitRelation> GetUnitRelations(int branchId);
        List<WareFormula> GetWareFormulas(int branchId);
        List<DescriptionFormula> GetDescriptionFurmulas(int branchId);
        List<Region> GetRegions(int branchId);
        List<MemberIntroductionMethod> GetMemberIntroductionMethods(int branchId);
        List<MemberKind> GetMemberKinds(int branchId);
        List<UserGroup> GetUserGroups(int branchId);
        List<UserGroupPermission> GetUserGroupPermissions(int branchId);
        List<User> GetUsers(int branchId);
        List<ImageContent> GetImageContents(int branchId);
        List<WareImage> GetWareImages(int branchId);
        List<Member> GetMembers(int branchId);
        List<Model.Sales.EntityModels.OnlineOrder> GetOnlineOrders(int branchId);
    }
}
