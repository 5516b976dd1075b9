namespace Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlCenterServer.DataProvider
{
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Threading.Tasks;
    using Zennenex.POS.Model.ControlCenter.EntityModels;
    using Zennenex.POS.Model.LegacyInventory.DTO;
    using Zennenex.POS.Model.Members.DTO;
    using Zennenex.POS.Model.Delivery.DTO;
    using Zennenex.POS.Model.Security.DTO;
    using Zennenex.POS.Model.Sales.DTO;

    [DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class DataProviderServiceClient : System.ServiceModel.ClientBase<IDataProviderService>, IDataProviderService
    {

        public DataProviderServiceClient()
        {
        }

        public DataProviderServiceClient(string endpointConfigurationName) :
                base(endpointConfigurationName)
        {
        }

        public DataProviderServiceClient(string endpointConfigurationName, string remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public DataProviderServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) :
                base(endpointConfigurationName, remoteAddress)
        {
        }

        public DataProviderServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress)
        {
        }

        public BranchSetting GetSetting(int branchId)
        {
            return base.Channel.GetSetting(branchId);
        }

        public System.Threading.Tasks.Task<BranchSetting> GetSettingAsync(int branchId)
        {
            return base.Channel.GetSettingAsync(branchId);
        }

        public WareCategoryDto[] GetWareCategories(int branchId)
        {
            return base.Channel.GetWareCategories(branchId);
        }

        public System.Threading.Tasks.Task<WareCategoryDto[]> GetWareCategoriesAsync(int branchId)
        {
            return base.Channel.GetWareCategoriesAsync(branchId);
        }

        public WareDto[] GetWares(int branchId)
        {
            return base.Channel.GetWares(branchId);
        }

        public System.Threading.Tasks.Task<WareDto[]> GetWaresAsync(int branchId)
        {
            return base.Channel.GetWaresAsync(branchId);
        }

        public DescriptionDto[] GetDescriptions(int branchId)
        {
            return base.Channel.GetDescriptions(branchId);
        }

        public System.Threading.Tasks.Task<DescriptionDto[]> GetDescriptionsAsync(int branchId)
        {
            return base.Channel.GetDescriptionsAsync(branchId);
        }

        public WareCategoryDescriptionDto[] GetWareCategoryDescriptions(int branchId)
        {
            return base.Channel.GetWareCategoryDescriptions(branchId);
        }

        public System.Threading.Tasks.Task<WareCategoryDescriptionDto[]> GetWareCategoryDescriptionsAsync(int branchId)
        {
            return base.Channel.GetWareCategoryDescriptionsAsync(branchId);
        }

        public WareDescriptionDto[] GetWareDescriptions(int branchId)
        {
            return base.Channel.GetWareDescriptions(branchId);
        }

        public System.Threading.Tasks.Task<WareDescriptionDto[]> GetWareDescriptionsAsync(int branchId)
        {
            return base.Channel.GetWareDescriptionsAsync(branchId);
        }

        public MenuDto[] GetMenus(int branchId)
        {
            return base.Channel.GetMenus(branchId);
        }

        public System.Threading.Tasks.Task<MenuDto[]> GetMenusAsync(int branchId)
        {
            return base.Channel.GetMenusAsync(branchId);
        }

        public MenuContainerDto[] GetMenuContainers(int branchId)
        {
            return base.Channel.GetMenuContainers(branchId);
        }

        public System.Threading.Tasks.Task<MenuContainerDto[]> GetMenuContainersAsync(int branchId)
        {
            return base.Channel.GetMenuContainersAsync(branchId);
        }

        public InventoryDto[] GetInventories(int branchId)
        {
            return base.Channel.GetInventories(branchId);
        }

        public System.Threading.Tasks.Task<InventoryDto[]> GetInventoriesAsync(int branchId)
        {
            return base.Channel.GetInventoriesAsync(branchId);
        }

        public ItemCategoryDto[] GetItemCategories(int branchId)
        {
            return base.Channel.GetItemCategories(branchId);
        }

        public System.Threading.Tasks.Task<ItemCategoryDto[]> GetItemCategoriesAsync(int branchId)
        {
            return base.Channel.GetItemCategoriesAsync(branchId);
        }

        public ItemDto[] GetItems(int branchId)
        {
            return base.Channel.GetItems(branchId);
        }

        public System.Threading.Tasks.Task<ItemDto[]> GetItemsAsync(int branchId)
        {
            return base.Channel.GetItemsAsync(branchId);
        }

        public UnitDto[] GetUnits(int branchId)
        {
            return base.Channel.GetUnits(branchId);
        }

        public System.Threading.Tasks.Task<UnitDto[]> GetUnitsAsync(int branchId)
        {
            return base.Channel.GetUnitsAsync(branchId);
        }

        public UnitRelationDto[] GetUnitRelations(int branchId)
        {
            return base.Channel.GetUnitRelations(branchId);
        }

        public System.Threading.Tasks.Task<UnitRelationDto[]> GetUnitRelationsAsync(int branchId)
        {
            return base.Channel.GetUnitRelationsAsync(branchId);
        }

        public WareFormulaDto[] GetWareFormulas(int branchId)
        {
            return base.Channel.GetWareFormulas(branchId);
        }

        public System.Threading.Tasks.Task<WareFormulaDto[]> GetWareFormulasAsync(int branchId)
        {
            return base.Channel.GetWareFormulasAsync(branchId);
        }

        public DescriptionFormulaDto[] GetDescriptionFormulas(int branchId)
        {
            return base.Channel.GetDescriptionFormulas(branchId);
        }

        public System.Threading.Tasks.Task<DescriptionFormulaDto[]> GetDescriptionFormulasAsync(int branchId)
        {
            return base.Channel.GetDescriptionFormulasAsync(branchId);
        }

        public MemberIntroductionMethodDto[] GetMemberIntroductionMethods(int branchId)
        {
            return base.Channel.GetMemberIntroductionMethods(branchId);
        }

        public System.Threading.Tasks.Task<MemberIntroductionMethodDto[]> GetMemberIntroductionMethodsAsync(int branchId)
        {
            return base.Channel.GetMemberIntroductionMethodsAsync(branchId);
        }

        public MemberKindDto[] GetMemberKinds(int branchId)
        {
            return base.Channel.GetMemberKinds(branchId);
        }

        public System.Threading.Tasks.Task<MemberKindDto[]> GetMemberKindsAsync(int branchId)
        {
            return base.Channel.GetMemberKindsAsync(branchId);
        }

        public RegionDto[] GetRegions(int branchId)
        {
            return base.Channel.GetRegions(branchId);
        }

        public System.Threading.Tasks.Task<RegionDto[]> GetRegionsAsync(int branchId)
        {
            return base.Channel.GetRegionsAsync(branchId);
        }

        public UserGroupDto[] GetUserGroups(int branchId)
        {
            return base.Channel.GetUserGroups(branchId);
        }

        public System.Threading.Tasks.Task<UserGroupDto[]> GetUserGroupsAsync(int branchId)
        {
            return base.Channel.GetUserGroupsAsync(branchId);
        }

        public UserGroupPermissionDto[] GetUserGroupPersmissions(int branchId)
        {
            return base.Channel.GetUserGroupPersmissions(branchId);
        }

        public System.Threading.Tasks.Task<UserGroupPermissionDto[]> GetUserGroupPersmissionsAsync(int branchId)
        {
            return base.Channel.GetUserGroupPersmissionsAsync(branchId);
        }

        public UserDto[] GetUsers(int branchId)
        {
            return base.Channel.GetUsers(branchId);
        }

        public System.Threading.Tasks.Task<UserDto[]> GetUsersAsync(int branchId)
        {
            return base.Channel.GetUsersAsync(branchId);
        }

        public ImageContentDto[] GetImageContents(int branchId)
        {
            return base.Channel.GetImageContents(branchId);
        }

        public System.Threading.Tasks.Task<ImageContentDto[]> GetImageContentsAsync(int branchId)
        {
            return base.Channel.GetImageContentsAsync(branchId);
        }

        public WareImageDto[] GetWareImages(int branchId)
        {
            return base.Channel.GetWareImages(branchId);
        }

        public System.Threading.Tasks.Task<WareImageDto[]> GetWareImagesAsync(int branchId)
        {
            return base.Channel.GetWareImagesAsync(branchId);
        }

        public MemberDto[] GetMembers(int branchId)
        {
            return base.Channel.GetMembers(branchId);
        }

        public System.Threading.Tasks.Task<MemberDto[]> GetMembersAsync(int branchId)
        {
            return base.Channel.GetMembersAsync(branchId);
        }

        public OnlineOrderDto[] GetOnlineOrders(int branchId)
        {
            return base.Channel.GetOnlineOrders(branchId);
        }

        public System.Threading.Tasks.Task<OnlineOrderDto[]> GetOnlineOrdersAsync(int branchId)
        {
            return base.Channel.GetOnlineOrdersAsync(branchId);
        }
    }
}
