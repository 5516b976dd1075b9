namespace Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlCenterServer.DataProvider
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "WebServiceClients.ZennenexControlCenterServer.DataProvider.IDataProviderService")]
    public interface IDataProviderService
    {
        #region GetData

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetSetting", ReplyAction = "http://tempuri.org/IDataProviderService/GetSettingResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.BranchSetting GetSetting(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetSetting", ReplyAction = "http://tempuri.org/IDataProviderService/GetSettingResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.BranchSetting> GetSettingAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetWareCategories", ReplyAction = "http://tempuri.org/IDataProviderService/GetWareCategoriesResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto[] GetWareCategories(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetWareCategories", ReplyAction = "http://tempuri.org/IDataProviderService/GetWareCategoriesResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto[]> GetWareCategoriesAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetWares", ReplyAction = "http://tempuri.org/IDataProviderService/GetWaresResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.WareDto[] GetWares(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetWares", ReplyAction = "http://tempuri.org/IDataProviderService/GetWaresResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.WareDto[]> GetWaresAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetDescriptions", ReplyAction = "http://tempuri.org/IDataProviderService/GetDescriptionsResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto[] GetDescriptions(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetDescriptions", ReplyAction = "http://tempuri.org/IDataProviderService/GetDescriptionsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto[]> GetDescriptionsAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetWareCategoryDescriptions", ReplyAction = "http://tempuri.org/IDataProviderService/GetWareCategoryDescriptionsResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDescriptionDto[] GetWareCategoryDescriptions(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetWareCategoryDescriptions", ReplyAction = "http://tempuri.org/IDataProviderService/GetWareCategoryDescriptionsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDescriptionDto[]> GetWareCategoryDescriptionsAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetWareDescriptions", ReplyAction = "http://tempuri.org/IDataProviderService/GetWareDescriptionsResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.WareDescriptionDto[] GetWareDescriptions(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetWareDescriptions", ReplyAction = "http://tempuri.org/IDataProviderService/GetWareDescriptionsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.WareDescriptionDto[]> GetWareDescriptionsAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetMenus", ReplyAction = "http://tempuri.org/IDataProviderService/GetMenusResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.MenuDto[] GetMenus(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetMenus", ReplyAction = "http://tempuri.org/IDataProviderService/GetMenusResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.MenuDto[]> GetMenusAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetMenuContainers", ReplyAction = "http://tempuri.org/IDataProviderService/GetMenuContainersResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.MenuContainerDto[] GetMenuContainers(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetMenuContainers", ReplyAction = "http://tempuri.org/IDataProviderService/GetMenuContainersResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.MenuContainerDto[]> GetMenuContainersAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetInventories", ReplyAction = "http://tempuri.org/IDataProviderService/GetInventoriesResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.InventoryDto[] GetInventories(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetInventories", ReplyAction = "http://tempuri.org/IDataProviderService/GetInventoriesResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.InventoryDto[]> GetInventoriesAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetItemCategories", ReplyAction = "http://tempuri.org/IDataProviderService/GetItemCategoriesResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.ItemCategoryDto[] GetItemCategories(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetItemCategories", ReplyAction = "http://tempuri.org/IDataProviderService/GetItemCategoriesResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.ItemCategoryDto[]> GetItemCategoriesAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetItems", ReplyAction = "http://tempuri.org/IDataProviderService/GetItemsResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.ItemDto[] GetItems(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetItems", ReplyAction = "http://tempuri.org/IDataProviderService/GetItemsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.ItemDto[]> GetItemsAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetUnits", ReplyAction = "http://tempuri.org/IDataProviderService/GetUnitsResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.UnitDto[] GetUnits(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetUnits", ReplyAction = "http://tempuri.org/IDataProviderService/GetUnitsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.UnitDto[]> GetUnitsAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetUnitRelations", ReplyAction = "http://tempuri.org/IDataProviderService/GetUnitRelationsResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.UnitRelationDto[] GetUnitRelations(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetUnitRelations", ReplyAction = "http://tempuri.org/IDataProviderService/GetUnitRelationsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.UnitRelationDto[]> GetUnitRelationsAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetWareFormulas", ReplyAction = "http://tempuri.org/IDataProviderService/GetWareFormulasResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.WareFormulaDto[] GetWareFormulas(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetWareFormulas", ReplyAction = "http://tempuri.org/IDataProviderService/GetWareFormulasResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.WareFormulaDto[]> GetWareFormulasAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetDescriptionFormulas", ReplyAction = "http://tempuri.org/IDataProviderService/GetDescriptionFormulasResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.DescriptionFormulaDto[] GetDescriptionFormulas(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetDescriptionFormulas", ReplyAction = "http://tempuri.org/IDataProviderService/GetDescriptionFormulasResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.DescriptionFormulaDto[]> GetDescriptionFormulasAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetMemberIntroductionMethods", ReplyAction = "http://tempuri.org/IDataProviderService/GetMemberIntroductionMethodsResponse")]
        Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto[] GetMemberIntroductionMethods(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetMemberIntroductionMethods", ReplyAction = "http://tempuri.org/IDataProviderService/GetMemberIntroductionMethodsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto[]> GetMemberIntroductionMethodsAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetMemberKinds", ReplyAction = "http://tempuri.org/IDataProviderService/GetMemberKindsResponse")]
        Zennenex.POS.Model.Members.DTO.MemberKindDto[] GetMemberKinds(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetMemberKinds", ReplyAction = "http://tempuri.org/IDataProviderService/GetMemberKindsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.Members.DTO.MemberKindDto[]> GetMemberKindsAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetRegions", ReplyAction = "http://tempuri.org/IDataProviderService/GetRegionsResponse")]
        Zennenex.POS.Model.Delivery.DTO.RegionDto[] GetRegions(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetRegions", ReplyAction = "http://tempuri.org/IDataProviderService/GetRegionsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.Delivery.DTO.RegionDto[]> GetRegionsAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetUserGroups", ReplyAction = "http://tempuri.org/IDataProviderService/GetUserGroupsResponse")]
        Zennenex.POS.Model.Security.DTO.UserGroupDto[] GetUserGroups(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetUserGroups", ReplyAction = "http://tempuri.org/IDataProviderService/GetUserGroupsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.Security.DTO.UserGroupDto[]> GetUserGroupsAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetUserGroupPersmissions", ReplyAction = "http://tempuri.org/IDataProviderService/GetUserGroupPersmissionsResponse")]
        Zennenex.POS.Model.Security.DTO.UserGroupPermissionDto[] GetUserGroupPersmissions(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetUserGroupPersmissions", ReplyAction = "http://tempuri.org/IDataProviderService/GetUserGroupPersmissionsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.Security.DTO.UserGroupPermissionDto[]> GetUserGroupPersmissionsAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetUsers", ReplyAction = "http://tempuri.org/IDataProviderService/GetUsersResponse")]
        Zennenex.POS.Model.Security.DTO.UserDto[] GetUsers(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetUsers", ReplyAction = "http://tempuri.org/IDataProviderService/GetUsersResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.Security.DTO.UserDto[]> GetUsersAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetImageContents", ReplyAction = "http://tempuri.org/IDataProviderService/GetImageContentsResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.ImageContentDto[] GetImageContents(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetImageContents", ReplyAction = "http://tempuri.org/IDataProviderService/GetImageContentsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.ImageContentDto[]> GetImageContentsAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetWareImages", ReplyAction = "http://tempuri.org/IDataProviderService/GetWareImagesResponse")]
        Zennenex.POS.Model.LegacyInventory.DTO.WareImageDto[] GetWareImages(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetWareImages", ReplyAction = "http://tempuri.org/IDataProviderService/GetWareImagesResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.LegacyInventory.DTO.WareImageDto[]> GetWareImagesAsync(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetMembers", ReplyAction = "http://tempuri.org/IDataProviderService/GetMembersResponse")]
        Zennenex.POS.Model.Members.DTO.MemberDto[] GetMembers(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetMembers", ReplyAction = "http://tempuri.org/IDataProviderService/GetMembersResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.Members.DTO.MemberDto[]> GetMembersAsync(int branchId);


        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetOnlineOrders", ReplyAction = "http://tempuri.org/IDataProviderService/GetOnlineOrdersResponse")]
        Zennenex.POS.Model.Sales.DTO.OnlineOrderDto[] GetOnlineOrders(int branchId);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IDataProviderService/GetOnlineOrders", ReplyAction = "http://tempuri.org/IDataProviderService/GetOnlineOrdersResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.Sales.DTO.OnlineOrderDto[]> GetOnlineOrdersAsync(int branchId);
        #endregion

    }
}
