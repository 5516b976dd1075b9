using System;
using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.ControlCenter.Business.Shared.Client;
using Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlerCenterClient.BranchStockUpdater;
using Zennenex.POS.Infrastructure.WebService;
using Zennenex.POS.Model.ControlCenter.DTO;
using Zennenex.POS.Model.ControlCenter.ViewModels;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Security.DTO;

namespace Zennenex.POS.ControlCenter.Host
{
    /// <summary>
    /// Branch side: saves the data and charged stock the head office pushes through
    /// IDataChargeBranchSaverService; a save that throws comes back as IsSucceed false with its message.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class BranchStockUpdaterService : MainServiceBase, IBranchStockUpdaterService
    {
        /// <summary>
        /// Resolved on every access rather than stored in a field. With InstanceContextMode.Single,
        /// one object serves every call, so the service holds no resolved object between calls.
        /// </summary>
        private IDataChargeBranchSaverService Service { get { return Controller.GetService<IDataChargeBranchSaverService>(); } }

        /// <summary>
        /// Turns any exception from save into a failed result, so every operation below returns a
        /// ChargeBranchEntityResult instead of throwing.
        /// </summary>
        private static ChargeBranchEntityResult Save(Action save)
        {
            try
            {
                // The lambda also resolves Service and converts the arrays. A failed resolution or
                // a null array therefore lands in the catch as well.
                save();
                return new ChargeBranchEntityResult { IsSucceed = true };
            }
            catch (Exception ex)
            {
                // Only the top-level Message is returned; inner exceptions and the stack trace are
                // dropped.
                return new ChargeBranchEntityResult { IsSucceed = false, ErrorMessage = ex.Message };
            }
        }

        /// <summary>
        /// Each array becomes a list inside the lambda. A null argument makes ToList throw there
        /// and comes back as IsSucceed false rather than escaping the call.
        /// </summary>
        public ChargeBranchEntityResult UpdateMenus(MenuDto[] menus, WareCategoryDto[] wareCategories, WareDto[] wares, DescriptionDto[] descriptions, WareCategoryDescriptionDto[] wareCategoryDescriptions, WareDescriptionDto[] wareDescriptions, MenuContainerDto[] menuContainers, ImageContentDto[] ImageContents, WareImageDto[] WareImages) { return Save(() => Service.UpdateMenu(menus.ToList(), wareCategories.ToList(), wares.ToList(), descriptions.ToList(), wareCategoryDescriptions.ToList(), wareDescriptions.ToList(), menuContainers.ToList(), ImageContents.ToList(), WareImages.ToList())); }
        /// <summary>
        /// Runs the synchronous save on a thread-pool thread. UpdateMenus catches every exception,
        /// so the task ends with a result rather than faulting.
        /// </summary>
        public Task<ChargeBranchEntityResult> UpdateMenusAsync(MenuDto[] menus, WareCategoryDto[] wareCategories, WareDto[] wares, DescriptionDto[] descriptions, WareCategoryDescriptionDto[] wareCategoryDescriptions, WareDescriptionDto[] wareDescriptions, MenuContainerDto[] menuContainers, ImageContentDto[] ImageContents, WareImageDto[] WareImages) { return Task.Run(() => UpdateMenus(menus, wareCategories, wares, descriptions, wareCategoryDescriptions, wareDescriptions, menuContainers, ImageContents, WareImages)); }
        public ChargeBranchEntityResult UpdateInventories(InventoryDto[] inventories, ItemCategoryDto[] itemCategories, ItemDto[] items, UnitDto[] units, UnitRelationDto[] unitRelations, WareFormulaDto[] wareFormulas, DescriptionFormulaDto[] descriptionFormulas) { return Save(() => Service.UpdateInventory(inventories.ToList(), itemCategories.ToList(), items.ToList(), units.ToList(), unitRelations.ToList(), wareFormulas.ToList(), descriptionFormulas.ToList())); }
        public Task<ChargeBranchEntityResult> UpdateInventoriesAsync(InventoryDto[] inventories, ItemCategoryDto[] itemCategories, ItemDto[] items, UnitDto[] units, UnitRelationDto[] unitRelations, WareFormulaDto[] wareFormulas, DescriptionFormulaDto[] descriptionFormulas) { return Task.Run(() => UpdateInventories(inventories, itemCategories, items, units, unitRelations, wareFormulas, descriptionFormulas)); }
        public ChargeBranchEntityResult UpdateMemberIntroductionMethods(MemberIntroductionMethodDto[] introductionMethods) { return Save(() => Service.UpdateMemberIntroductionMethods(introductionMethods.ToList())); }
        public Task<ChargeBranchEntityResult> UpdateMemberIntroductionMethodsAsync(MemberIntroductionMethodDto[] introductionMethods) { return Task.Run(() => UpdateMemberIntroductionMethods(introductionMethods)); }
        public ChargeBranchEntityResult UpdateMemberKinds(MemberKindDto[] memberKinds) { return Save(() => Service.UpdateMemberKinds(memberKinds.ToList())); }
        public Task<ChargeBranchEntityResult> UpdateMemberKindsAsync(MemberKindDto[] memberKinds) { return Task.Run(() => UpdateMemberKinds(memberKinds)); }
        public ChargeBranchEntityResult UpdateRegions(RegionDto[] regions) { return Save(() => Service.UpdateRegions(regions.ToList())); }
        public Task<ChargeBranchEntityResult> UpdateRegionsAsync(RegionDto[] regions) { return Task.Run(() => UpdateRegions(regions)); }
        public ChargeBranchEntityResult UpdateUserGroups(UserGroupDto[] userGroups, UserGroupPermissionDto[] groupPermissions) { return Save(() => Service.UpdateUserGroups(userGroups.ToList(), groupPermissions.ToList())); }
        public Task<ChargeBranchEntityResult> UpdateUserGroupsAsync(UserGroupDto[] userGroups, UserGroupPermissionDto[] groupPermissions) { return Task.Run(() => UpdateUserGroups(userGroups, groupPermissions)); }
        public ChargeBranchEntityResult UpdateUsers(UserDto[] users) { return Save(() => Service.UpdateUsers(users.ToList())); }
        public Task<ChargeBranchEntityResult> UpdateUsersAsync(UserDto[] users) { return Task.Run(() => UpdateUsers(users)); }
        public ChargeBranchEntityResult UpdateMembers(MemberDto[] memberDtos) { return Save(() => Service.UpdateMembers(memberDtos.ToList())); }
        public Task<ChargeBranchEntityResult> UpdateMembersAsync(MemberDto[] memberDtos) { return Task.Run(() => UpdateMembers(memberDtos)); }
        /// <summary>
        /// Takes one DTO, not an array, and forwards it without conversion, so a null value reaches
        /// the service as null.
        /// </summary>
        public ChargeBranchEntityResult UpdateControlCenterChargeBranchStocks(ControlCenterChargeBranchStockDto controlCenterChargeBranchStock) { return Save(() => Service.UpdateControlCenterChargeBranchStocks(controlCenterChargeBranchStock)); }
        public Task<ChargeBranchEntityResult> UpdateControlCenterChargeBranchStocksAsync(ControlCenterChargeBranchStockDto controlCenterChargeBranchStock) { return Task.Run(() => UpdateControlCenterChargeBranchStocks(controlCenterChargeBranchStock)); }
    }
}
