namespace Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlerCenterClient.BranchStockUpdater {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WebServiceClients.ZennenexControlerCenterClient.BranchStockUpdater.IBranchStockUpdaterS" +
        "ervice")]
    public interface IBranchStockUpdaterService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateMenus", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateMenusResponse")]
        Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult UpdateMenus(Zennenex.POS.Model.LegacyInventory.DTO.MenuDto[] menus, Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto[] wareCategories, Zennenex.POS.Model.LegacyInventory.DTO.WareDto[] wares, Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto[] descriptions, Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDescriptionDto[] wareCategoryDescriptions, Zennenex.POS.Model.LegacyInventory.DTO.WareDescriptionDto[] wareDescriptions, Zennenex.POS.Model.LegacyInventory.DTO.MenuContainerDto[] menuContainers, Zennenex.POS.Model.LegacyInventory.DTO.ImageContentDto[] ImageContents, Zennenex.POS.Model.LegacyInventory.DTO.WareImageDto[] WareImages);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateMenus", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateMenusResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult> UpdateMenusAsync(Zennenex.POS.Model.LegacyInventory.DTO.MenuDto[] menus, Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto[] wareCategories, Zennenex.POS.Model.LegacyInventory.DTO.WareDto[] wares, Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto[] descriptions, Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDescriptionDto[] wareCategoryDescriptions, Zennenex.POS.Model.LegacyInventory.DTO.WareDescriptionDto[] wareDescriptions, Zennenex.POS.Model.LegacyInventory.DTO.MenuContainerDto[] menuContainers, Zennenex.POS.Model.LegacyInventory.DTO.ImageContentDto[] ImageContents, Zennenex.POS.Model.LegacyInventory.DTO.WareImageDto[] WareImages);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateInventories", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateInventoriesResponse")]
        Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult UpdateInventories(Zennenex.POS.Model.LegacyInventory.DTO.InventoryDto[] inventories, Zennenex.POS.Model.LegacyInventory.DTO.ItemCategoryDto[] itemCategories, Zennenex.POS.Model.LegacyInventory.DTO.ItemDto[] items, Zennenex.POS.Model.LegacyInventory.DTO.UnitDto[] units, Zennenex.POS.Model.LegacyInventory.DTO.UnitRelationDto[] unitRelations, Zennenex.POS.Model.LegacyInventory.DTO.WareFormulaDto[] wareFormulas, Zennenex.POS.Model.LegacyInventory.DTO.DescriptionFormulaDto[] descriptionFormulas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateInventories", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateInventoriesResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult> UpdateInventoriesAsync(Zennenex.POS.Model.LegacyInventory.DTO.InventoryDto[] inventories, Zennenex.POS.Model.LegacyInventory.DTO.ItemCategoryDto[] itemCategories, Zennenex.POS.Model.LegacyInventory.DTO.ItemDto[] items, Zennenex.POS.Model.LegacyInventory.DTO.UnitDto[] units, Zennenex.POS.Model.LegacyInventory.DTO.UnitRelationDto[] unitRelations, Zennenex.POS.Model.LegacyInventory.DTO.WareFormulaDto[] wareFormulas, Zennenex.POS.Model.LegacyInventory.DTO.DescriptionFormulaDto[] descriptionFormulas);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateMemberIntroductionMethods", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateMemberIntroductionMethodsResponse")]
        Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult UpdateMemberIntroductionMethods(Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto[] introductionMethods);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateMemberIntroductionMethods", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateMemberIntroductionMethodsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult> UpdateMemberIntroductionMethodsAsync(Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto[] introductionMethods);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateMemberKinds", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateMemberKindsResponse")]
        Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult UpdateMemberKinds(Zennenex.POS.Model.Members.DTO.MemberKindDto[] memberKinds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateMemberKinds", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateMemberKindsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult> UpdateMemberKindsAsync(Zennenex.POS.Model.Members.DTO.MemberKindDto[] memberKinds);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateRegions", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateRegionsResponse")]
        Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult UpdateRegions(Zennenex.POS.Model.Delivery.DTO.RegionDto[] regions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateRegions", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateRegionsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult> UpdateRegionsAsync(Zennenex.POS.Model.Delivery.DTO.RegionDto[] regions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateUserGroups", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateUserGroupsResponse")]
        Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult UpdateUserGroups(Zennenex.POS.Model.Security.DTO.UserGroupDto[] userGroups, Zennenex.POS.Model.Security.DTO.UserGroupPermissionDto[] groupPermissions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateUserGroups", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateUserGroupsResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult> UpdateUserGroupsAsync(Zennenex.POS.Model.Security.DTO.UserGroupDto[] userGroups, Zennenex.POS.Model.Security.DTO.UserGroupPermissionDto[] groupPermissions);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateUsers", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateUsersResponse")]
        Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult UpdateUsers(Zennenex.POS.Model.Security.DTO.UserDto[] users);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateUsers", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateUsersResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult> UpdateUsersAsync(Zennenex.POS.Model.Security.DTO.UserDto[] users);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateMembers", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateMembersResponse")]
        Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult UpdateMembers(Zennenex.POS.Model.Members.DTO.MemberDto[] memberDtos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateMembers", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateMembersResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult> UpdateMembersAsync(Zennenex.POS.Model.Members.DTO.MemberDto[] memberDtos);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateControlCenterChargeBranchStocks", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateControlCenterChargeBranchStocksResponse")]
        Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult UpdateControlCenterChargeBranchStocks(Zennenex.POS.Model.ControlCenter.DTO.ControlCenterChargeBranchStockDto controlCenterChargeBranchStock);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IBranchStockUpdaterService/UpdateControlCenterChargeBranchStocks", ReplyAction="http://tempuri.org/IBranchStockUpdaterService/UpdateControlCenterChargeBranchStocksResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.ViewModels.ChargeBranchEntityResult> UpdateControlCenterChargeBranchStocksAsync(Zennenex.POS.Model.ControlCenter.DTO.ControlCenterChargeBranchStockDto controlCenterChargeBranchStock);
    }
}
