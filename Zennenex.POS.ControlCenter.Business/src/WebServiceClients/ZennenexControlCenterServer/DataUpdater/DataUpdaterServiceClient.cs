namespace Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlCenterServer.DataUpdater
{
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.ServiceModel;

    [DebuggerStepThrough]
    [GeneratedCode("System.ServiceModel", "4.0.0.0")]
    public class DataUpdaterServiceClient : ClientBase<IDataUpdaterService>, IDataUpdaterService
    {
        public DataUpdaterServiceClient()
        {
        }

        public DataUpdaterServiceClient(string endpointConfigurationName) : base(endpointConfigurationName)
        {
        }

        public DataUpdaterServiceClient(string endpointConfigurationName, string remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public DataUpdaterServiceClient(string endpointConfigurationName, EndpointAddress remoteAddress) : base(endpointConfigurationName, remoteAddress)
        {
        }

        public DataUpdaterServiceClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) : base(binding, remoteAddress)
        {
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateWare(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareDto entity)
        {
            return Channel.UpdateWare(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateWareAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareDto entity)
        {
            return Channel.UpdateWareAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateWareCategory(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto entity)
        {
            return Channel.UpdateWareCategory(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateWareCategoryAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto entity)
        {
            return Channel.UpdateWareCategoryAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateDescription(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto entity)
        {
            return Channel.UpdateDescription(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateDescriptionAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto entity)
        {
            return Channel.UpdateDescriptionAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateMenu(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.MenuDto entity)
        {
            return Channel.UpdateMenu(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateMenuAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.MenuDto entity)
        {
            return Channel.UpdateMenuAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateGiveFoodPlace(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.GiveFoodPlaceDto entity)
        {
            return Channel.UpdateGiveFoodPlace(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateGiveFoodPlaceAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.GiveFoodPlaceDto entity)
        {
            return Channel.UpdateGiveFoodPlaceAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateInventory(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.InventoryDto entity)
        {
            return Channel.UpdateInventory(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateInventoryAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.InventoryDto entity)
        {
            return Channel.UpdateInventoryAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateItemCategory(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemCategoryDto entity)
        {
            return Channel.UpdateItemCategory(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateItemCategoryAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemCategoryDto entity)
        {
            return Channel.UpdateItemCategoryAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateItem(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemDto entity)
        {
            return Channel.UpdateItem(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateItemAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemDto entity)
        {
            return Channel.UpdateItemAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUnit(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UnitDto entity)
        {
            return Channel.UpdateUnit(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUnitAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UnitDto entity)
        {
            return Channel.UpdateUnitAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUnitRelation(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UnitRelationDto entity)
        {
            return Channel.UpdateUnitRelation(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUnitRelationAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UnitRelationDto entity)
        {
            return Channel.UpdateUnitRelationAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateAccount(int branchId, Zennenex.POS.Model.Accounting.DTO.AccountDto entity)
        {
            return Channel.UpdateAccount(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateAccountAsync(int branchId, Zennenex.POS.Model.Accounting.DTO.AccountDto entity)
        {
            return Channel.UpdateAccountAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUser(int branchId, Zennenex.POS.Model.Security.DTO.UserDto entity)
        {
            return Channel.UpdateUser(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUserAsync(int branchId, Zennenex.POS.Model.Security.DTO.UserDto entity)
        {
            return Channel.UpdateUserAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUserGroup(int branchId, Zennenex.POS.Model.Security.DTO.UserGroupDto entity)
        {
            return Channel.UpdateUserGroup(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUserGroupAsync(int branchId, Zennenex.POS.Model.Security.DTO.UserGroupDto entity)
        {
            return Channel.UpdateUserGroupAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateFacture(int branchId, Zennenex.POS.Model.Sales.DTO.FactureDto entity)
        {
            return Channel.UpdateFacture(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateFactureAsync(int branchId, Zennenex.POS.Model.Sales.DTO.FactureDto entity)
        {
            return Channel.UpdateFactureAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateFacturePreviousVersion(int branchId, Zennenex.POS.Model.Sales.DTO.FacturePreviousVersionDto entity)
        {
            return Channel.UpdateFacturePreviousVersion(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateFacturePreviousVersionAsync(int branchId, Zennenex.POS.Model.Sales.DTO.FacturePreviousVersionDto entity)
        {
            return Channel.UpdateFacturePreviousVersionAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateMember(int branchId, Zennenex.POS.Model.Members.DTO.MemberDto entity)
        {
            return Channel.UpdateMember(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateMemberAsync(int branchId, Zennenex.POS.Model.Members.DTO.MemberDto entity)
        {
            return Channel.UpdateMemberAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateMemberKind(int branchId, Zennenex.POS.Model.Members.DTO.MemberKindDto entity)
        {
            return Channel.UpdateMemberKind(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateMemberKindAsync(int branchId, Zennenex.POS.Model.Members.DTO.MemberKindDto entity)
        {
            return Channel.UpdateMemberKindAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateMemberIntroductionMethod(int branchId, Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto entity)
        {
            return Channel.UpdateMemberIntroductionMethod(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateMemberIntroductionMethodAsync(int branchId, Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto entity)
        {
            return Channel.UpdateMemberIntroductionMethodAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateRegion(int branchId, Zennenex.POS.Model.Delivery.DTO.RegionDto entity)
        {
            return Channel.UpdateRegion(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateRegionAsync(int branchId, Zennenex.POS.Model.Delivery.DTO.RegionDto entity)
        {
            return Channel.UpdateRegionAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateDriver(int branchId, Zennenex.POS.Model.Delivery.DTO.DriverDto entity)
        {
            return Channel.UpdateDriver(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateDriverAsync(int branchId, Zennenex.POS.Model.Delivery.DTO.DriverDto entity)
        {
            return Channel.UpdateDriverAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateDriverCategory(int branchId, Zennenex.POS.Model.Delivery.DTO.DriverCategoryDto entity)
        {
            return Channel.UpdateDriverCategory(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateDriverCategoryAsync(int branchId, Zennenex.POS.Model.Delivery.DTO.DriverCategoryDto entity)
        {
            return Channel.UpdateDriverCategoryAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateBankPos(int branchId, Zennenex.POS.Model.Sales.DTO.BankPosDto entity)
        {
            return Channel.UpdateBankPos(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateBankPosAsync(int branchId, Zennenex.POS.Model.Sales.DTO.BankPosDto entity)
        {
            return Channel.UpdateBankPosAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateCompanyCard(int branchId, Zennenex.POS.Model.Sales.DTO.CompanyCardDto entity)
        {
            return Channel.UpdateCompanyCard(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateCompanyCardAsync(int branchId, Zennenex.POS.Model.Sales.DTO.CompanyCardDto entity)
        {
            return Channel.UpdateCompanyCardAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateDiscountGroup(int branchId, Zennenex.POS.Model.Members.DTO.DiscountGroupDto entity)
        {
            return Channel.UpdateDiscountGroup(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateDiscountGroupAsync(int branchId, Zennenex.POS.Model.Members.DTO.DiscountGroupDto entity)
        {
            return Channel.UpdateDiscountGroupAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdatePurchaseFacture(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.PurchaseFactureDto entity)
        {
            return Channel.UpdatePurchaseFacture(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdatePurchaseFactureAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.PurchaseFactureDto entity)
        {
            return Channel.UpdatePurchaseFactureAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateReturnPurchaseFacture(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ReturnPurchaseFactureDto entity)
        {
            return Channel.UpdateReturnPurchaseFacture(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateReturnPurchaseFactureAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ReturnPurchaseFactureDto entity)
        {
            return Channel.UpdateReturnPurchaseFactureAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateExitAssignment(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ExitAssignmentDto entity)
        {
            return Channel.UpdateExitAssignment(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateExitAssignmentAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ExitAssignmentDto entity)
        {
            return Channel.UpdateExitAssignmentAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateCostFacture(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.CostFactureDto entity)
        {
            return Channel.UpdateCostFacture(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateCostFactureAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.CostFactureDto entity)
        {
            return Channel.UpdateCostFactureAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUtilizableExitAssignment(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UtilizableExitAssignmentDto entity)
        {
            return Channel.UpdateUtilizableExitAssignment(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUtilizableExitAssignmentAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UtilizableExitAssignmentDto entity)
        {
            return Channel.UpdateUtilizableExitAssignmentAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateInventoryTransaction(int branchId, Zennenex.POS.Model.BaseInventory.DTO.InventoryTransactionDto entity)
        {
            return Channel.UpdateInventoryTransaction(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateInventoryTransactionAsync(int branchId, Zennenex.POS.Model.BaseInventory.DTO.InventoryTransactionDto entity)
        {
            return Channel.UpdateInventoryTransactionAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult DeleteInventoryTransaction(int branchId, int transactionId)
        {
            return Channel.DeleteInventoryTransaction(branchId, transactionId);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> DeleteInventoryTransactionAsync(int branchId, int transactionId)
        {
            return Channel.DeleteInventoryTransactionAsync(branchId, transactionId);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateWareReceipt(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareReceiptDto entity)
        {
            return Channel.UpdateWareReceipt(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateWareReceiptAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareReceiptDto entity)
        {
            return Channel.UpdateWareReceiptAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult DeleteWareReceipt(int branchId, int wareReceiptId)
        {
            return Channel.DeleteWareReceipt(branchId, wareReceiptId);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> DeleteWareReceiptAsync(int branchId, int wareReceiptId)
        {
            return Channel.DeleteWareReceiptAsync(branchId, wareReceiptId);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateWareTransaction(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareTransactionDto entity)
        {
            return Channel.UpdateWareTransaction(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateWareTransactionAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareTransactionDto entity)
        {
            return Channel.UpdateWareTransactionAsync(branchId, entity);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult DeleteWareTransaction(int branchId, int wareTransactionId)
        {
            return Channel.DeleteWareTransaction(branchId, wareTransactionId);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> DeleteWareTransactionAsync(int branchId, int wareTransactionId)
        {
            return Channel.DeleteWareTransactionAsync(branchId, wareTransactionId);
        }

        public global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateOnlineOrder(int branchId, Zennenex.POS.Model.Sales.DTO.OnlineOrderDto entity)
        {
            return Channel.UpdateOnlineOrder(branchId, entity);
        }

        public System.Threading.Tasks.Task<global::Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateOnlineOrderAsync(int branchId, Zennenex.POS.Model.Sales.DTO.OnlineOrderDto entity)
        {
            return Channel.UpdateOnlineOrderAsync(branchId, entity);
        }
    }
}
