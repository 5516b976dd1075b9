using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlCenterServer.DataProvider;
using Zennenex.POS.Infrastructure.WebService;

namespace Zennenex.POS.ControlCenter.Host
{
    /// <summary>
    /// Head-office side: gives a branch its data (settings, menus, inventories, members, users ...) through IChargeBranchStockProvider.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class DataProviderService : MainServiceBase, IDataProviderService
    {
        /// <summary>
        /// A new resolution on every access; the single shared service object keeps no resolved
        /// provider between requests.
        /// </summary>
        private IChargeBranchStockProvider Service { get { return Controller.GetService<IChargeBranchStockProvider>(); } }

        /// <summary>
        /// branchId is forwarded unchanged with no check in this class. The provider's entity model
        /// is returned as is, with no conversion to a DTO or array.
        /// </summary>
        public Zennenex.POS.Model.ControlCenter.EntityModels.BranchSetting GetSetting(int branchId) { return Service.GetSetting(branchId); }
        /// <summary>
        /// Only moves the synchronous call onto a thread-pool thread. Nothing is caught, so a
        /// provider exception faults the returned task.
        /// </summary>
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.BranchSetting> GetSettingAsync(int branchId) { return Task.Run(() => GetSetting(branchId)); }
        /// <summary>
        /// ToArray runs any deferred query inside the call, before the reply is serialized. Nothing
        /// is caught here, so a null sequence from the provider throws ArgumentNullException. Like
        /// any provider exception, it reaches the client as a fault, not a result.
        /// </summary>
        public Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto[] GetWareCategories(int branchId) { return Service.GetWareCategories(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto[]> GetWareCategoriesAsync(int branchId) { return Task.Run(() => GetWareCategories(branchId)); }
        /// <summary>
        /// Each set is read in its own call. Nothing in this class makes wares and ware categories
        /// come from the same moment, so changes between two calls show up in only one of them.
        /// </summary>
        public Zennenex.POS.Model.LegacyInventory.DTO.WareDto[] GetWares(int branchId) { return Service.GetWares(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.WareDto[]> GetWaresAsync(int branchId) { return Task.Run(() => GetWares(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto[] GetDescriptions(int branchId) { return Service.GetDescriptions(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto[]> GetDescriptionsAsync(int branchId) { return Task.Run(() => GetDescriptions(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDescriptionDto[] GetWareCategoryDescriptions(int branchId) { return Service.GetWareCategoryDescriptions(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDescriptionDto[]> GetWareCategoryDescriptionsAsync(int branchId) { return Task.Run(() => GetWareCategoryDescriptions(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.WareDescriptionDto[] GetWareDescriptions(int branchId) { return Service.GetWareDescriptions(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.WareDescriptionDto[]> GetWareDescriptionsAsync(int branchId) { return Task.Run(() => GetWareDescriptions(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.MenuDto[] GetMenus(int branchId) { return Service.GetMenus(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.MenuDto[]> GetMenusAsync(int branchId) { return Task.Run(() => GetMenus(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.MenuContainerDto[] GetMenuContainers(int branchId) { return Service.GetMenuContainers(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.MenuContainerDto[]> GetMenuContainersAsync(int branchId) { return Task.Run(() => GetMenuContainers(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.InventoryDto[] GetInventories(int branchId) { return Service.GetInventories(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.InventoryDto[]> GetInventoriesAsync(int branchId) { return Task.Run(() => GetInventories(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.ItemCategoryDto[] GetItemCategories(int branchId) { return Service.GetItemCategories(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.ItemCategoryDto[]> GetItemCategoriesAsync(int branchId) { return Task.Run(() => GetItemCategories(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.ItemDto[] GetItems(int branchId) { return Service.GetItems(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.ItemDto[]> GetItemsAsync(int branchId) { return Task.Run(() => GetItems(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.UnitDto[] GetUnits(int branchId) { return Service.GetUnits(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.UnitDto[]> GetUnitsAsync(int branchId) { return Task.Run(() => GetUnits(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.UnitRelationDto[] GetUnitRelations(int branchId) { return Service.GetUnitRelations(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.UnitRelationDto[]> GetUnitRelationsAsync(int branchId) { return Task.Run(() => GetUnitRelations(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.WareFormulaDto[] GetWareFormulas(int branchId) { return Service.GetWareFormulas(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.WareFormulaDto[]> GetWareFormulasAsync(int branchId) { return Task.Run(() => GetWareFormulas(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.DescriptionFormulaDto[] GetDescriptionFormulas(int branchId) { return Service.GetDescriptionFormulas(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.DescriptionFormulaDto[]> GetDescriptionFormulasAsync(int branchId) { return Task.Run(() => GetDescriptionFormulas(branchId)); }
        public Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto[] GetMemberIntroductionMethods(int branchId) { return Service.GetMemberIntroductionMethods(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto[]> GetMemberIntroductionMethodsAsync(int branchId) { return Task.Run(() => GetMemberIntroductionMethods(branchId)); }
        public Zennenex.POS.Model.Members.DTO.MemberKindDto[] GetMemberKinds(int branchId) { return Service.GetMemberKinds(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.Members.DTO.MemberKindDto[]> GetMemberKindsAsync(int branchId) { return Task.Run(() => GetMemberKinds(branchId)); }
        public Zennenex.POS.Model.Delivery.DTO.RegionDto[] GetRegions(int branchId) { return Service.GetRegions(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.Delivery.DTO.RegionDto[]> GetRegionsAsync(int branchId) { return Task.Run(() => GetRegions(branchId)); }
        public Zennenex.POS.Model.Security.DTO.UserGroupDto[] GetUserGroups(int branchId) { return Service.GetUserGroups(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.Security.DTO.UserGroupDto[]> GetUserGroupsAsync(int branchId) { return Task.Run(() => GetUserGroups(branchId)); }
        /// <summary>
        /// The method name must keep matching both the IDataProviderService operation it implements
        /// and the provider method it calls.
        /// </summary>
        public Zennenex.POS.Model.Security.DTO.UserGroupPermissionDto[] GetUserGroupPersmissions(int branchId) { return Service.GetUserGroupPersmissions(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.Security.DTO.UserGroupPermissionDto[]> GetUserGroupPersmissionsAsync(int branchId) { return Task.Run(() => GetUserGroupPersmissions(branchId)); }
        public Zennenex.POS.Model.Security.DTO.UserDto[] GetUsers(int branchId) { return Service.GetUsers(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.Security.DTO.UserDto[]> GetUsersAsync(int branchId) { return Task.Run(() => GetUsers(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.ImageContentDto[] GetImageContents(int branchId) { return Service.GetImageContents(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.ImageContentDto[]> GetImageContentsAsync(int branchId) { return Task.Run(() => GetImageContents(branchId)); }
        public Zennenex.POS.Model.LegacyInventory.DTO.WareImageDto[] GetWareImages(int branchId) { return Service.GetWareImages(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.LegacyInventory.DTO.WareImageDto[]> GetWareImagesAsync(int branchId) { return Task.Run(() => GetWareImages(branchId)); }
        public Zennenex.POS.Model.Members.DTO.MemberDto[] GetMembers(int branchId) { return Service.GetMembers(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.Members.DTO.MemberDto[]> GetMembersAsync(int branchId) { return Task.Run(() => GetMembers(branchId)); }
        public Zennenex.POS.Model.Sales.DTO.OnlineOrderDto[] GetOnlineOrders(int branchId) { return Service.GetOnlineOrders(branchId).ToArray(); }
        public Task<Zennenex.POS.Model.Sales.DTO.OnlineOrderDto[]> GetOnlineOrdersAsync(int branchId) { return Task.Run(() => GetOnlineOrders(branchId)); }
    }
}
