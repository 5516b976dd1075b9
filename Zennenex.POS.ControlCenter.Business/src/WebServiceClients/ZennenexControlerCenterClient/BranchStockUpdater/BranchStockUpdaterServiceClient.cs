namespace Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlerCenterClient.BranchStockUpdater {
    using Zennenex.POS.Model.ControlCenter.ViewModels;
    using Zennenex.POS.Model.LegacyInventory.DTO;
    using Zennenex.POS.Model.Members.DTO;
    using Zennenex.POS.Model.Delivery.DTO;
    using Zennenex.POS.Model.Security.DTO;
    using Zennenex.POS.Model.ControlCenter.DTO;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class BranchStockUpdaterServiceClient : System.ServiceModel.ClientBase<IBranchStockUpdaterService>, IBranchStockUpdaterService {
        
        public BranchStockUpdaterServiceClient() {
        }
        
        public BranchStockUpdaterServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public BranchStockUpdaterServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BranchStockUpdaterServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public BranchStockUpdaterServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public ChargeBranchEntityResult UpdateMenus(MenuDto[] menus, WareCategoryDto[] wareCategories, WareDto[] wares, DescriptionDto[] descriptions, WareCategoryDescriptionDto[] wareCategoryDescriptions, WareDescriptionDto[] wareDescriptions, MenuContainerDto[] menuContainers, ImageContentDto[] ImageContents, WareImageDto[] WareImages) {
            return base.Channel.UpdateMenus(menus, wareCategories, wares, descriptions, wareCategoryDescriptions, wareDescriptions, menuContainers, ImageContents, WareImages);
        }
        
        public System.Threading.Tasks.Task<ChargeBranchEntityResult> UpdateMenusAsync(MenuDto[] menus, WareCategoryDto[] wareCategories, WareDto[] wares, DescriptionDto[] descriptions, WareCategoryDescriptionDto[] wareCategoryDescriptions, WareDescriptionDto[] wareDescriptions, MenuContainerDto[] menuContainers, ImageContentDto[] ImageContents, WareImageDto[] WareImages) {
            return base.Channel.UpdateMenusAsync(menus, wareCategories, wares, descriptions, wareCategoryDescriptions, wareDescriptions, menuContainers, ImageContents, WareImages);
        }
        
        public ChargeBranchEntityResult UpdateInventories(InventoryDto[] inventories, ItemCategoryDto[] itemCategories, ItemDto[] items, UnitDto[] units, UnitRelationDto[] unitRelations, WareFormulaDto[] wareFormulas, DescriptionFormulaDto[] descriptionFormulas) {
            return base.Channel.UpdateInventories(inventories, itemCategories, items, units, unitRelations, wareFormulas, descriptionFormulas);
        }
        
        public System.Threading.Tasks.Task<ChargeBranchEntityResult> UpdateInventoriesAsync(InventoryDto[] inventories, ItemCategoryDto[] itemCategories, ItemDto[] items, UnitDto[] units, UnitRelationDto[] unitRelations, WareFormulaDto[] wareFormulas, DescriptionFormulaDto[] descriptionFormulas) {
            return base.Channel.UpdateInventoriesAsync(inventories, itemCategories, items, units, unitRelations, wareFormulas, descriptionFormulas);
        }
        
        public ChargeBranchEntityResult UpdateMemberIntroductionMethods(MemberIntroductionMethodDto[] introductionMethods) {
            return base.Channel.UpdateMemberIntroductionMethods(introductionMethods);
        }
        
        public System.Threading.Tasks.Task<ChargeBranchEntityResult> UpdateMemberIntroductionMethodsAsync(MemberIntroductionMethodDto[] introductionMethods) {
            return base.Channel.UpdateMemberIntroductionMethodsAsync(introductionMethods);
        }
        
        public ChargeBranchEntityResult UpdateMemberKinds(MemberKindDto[] memberKinds) {
            return base.Channel.UpdateMemberKinds(memberKinds);
        }
        
        public System.Threading.Tasks.Task<ChargeBranchEntityResult> UpdateMemberKindsAsync(MemberKindDto[] memberKinds) {
            return base.Channel.UpdateMemberKindsAsync(memberKinds);
        }
        
        public ChargeBranchEntityResult UpdateRegions(RegionDto[] regions) {
            return base.Channel.UpdateRegions(regions);
        }
        
        public System.Threading.Tasks.Task<ChargeBranchEntityResult> UpdateRegionsAsync(RegionDto[] regions) {
            return base.Channel.UpdateRegionsAsync(regions);
        }
        
        public ChargeBranchEntityResult UpdateUserGroups(UserGroupDto[] userGroups, UserGroupPermissionDto[] groupPermissions) {
            return base.Channel.UpdateUserGroups(userGroups, groupPermissions);
        }
        
        public System.Threading.Tasks.Task<ChargeBranchEntityResult> UpdateUserGroupsAsync(UserGroupDto[] userGroups, UserGroupPermissionDto[] groupPermissions) {
            return base.Channel.UpdateUserGroupsAsync(userGroups, groupPermissions);
        }
        
        public ChargeBranchEntityResult UpdateUsers(UserDto[] users) {
            return base.Channel.UpdateUsers(users);
        }
        
        public System.Threading.Tasks.Task<ChargeBranchEntityResult> UpdateUsersAsync(UserDto[] users) {
            return base.Channel.UpdateUsersAsync(users);
        }
        
        public ChargeBranchEntityResult UpdateMembers(MemberDto[] memberDtos) {
            return base.Channel.UpdateMembers(memberDtos);
        }
        
        public System.Threading.Tasks.Task<ChargeBranchEntityResult> UpdateMembersAsync(MemberDto[] memberDtos) {
            return base.Channel.UpdateMembersAsync(memberDtos);
        }
        
        public ChargeBranchEntityResult UpdateControlCenterChargeBranchStocks(ControlCenterChargeBranchStockDto controlCenterChargeBranchStock) {
            return base.Channel.UpdateControlCenterChargeBranchStocks(controlCenterChargeBranchStock);
        }
        
        public System.Threading.Tasks.Task<ChargeBranchEntityResult> UpdateControlCenterChargeBranchStocksAsync(ControlCenterChargeBranchStockDto controlCenterChargeBranchStock) {
            return base.Channel.UpdateControlCenterChargeBranchStocksAsync(controlCenterChargeBranchStock);
        }
    }
}
