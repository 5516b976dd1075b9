namespace Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlCenterServer.DataUpdater
{


    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="WebServiceClients.ZennenexControlCenterServer.DataUpdater.IDataUpdaterService")]
    public interface IDataUpdaterService
    {

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateWare", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateWareResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateWare(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateWare", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateWareResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateWareAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateWareCategory", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateWareCategoryResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateWareCategory(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateWareCategory", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateWareCategoryResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateWareCategoryAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateDescription", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateDescriptionResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateDescription(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateDescription", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateDescriptionResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateDescriptionAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateMenu", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateMenuResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateMenu(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.MenuDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateMenu", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateMenuResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateMenuAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.MenuDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateGiveFoodPlace", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateGiveFoodPlaceResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateGiveFoodPlace(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.GiveFoodPlaceDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateGiveFoodPlace", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateGiveFoodPlaceResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateGiveFoodPlaceAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.GiveFoodPlaceDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateInventory", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateInventoryResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateInventory(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.InventoryDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateInventory", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateInventoryResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateInventoryAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.InventoryDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateItemCategory", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateItemCategoryResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateItemCategory(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemCategoryDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateItemCategory", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateItemCategoryResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateItemCategoryAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemCategoryDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateItem", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateItemResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateItem(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateItem", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateItemResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateItemAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateUnit", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateUnitResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUnit(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UnitDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateUnit", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateUnitResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUnitAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UnitDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateUnitRelation", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateUnitRelationResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUnitRelation(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UnitRelationDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateUnitRelation", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateUnitRelationResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUnitRelationAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UnitRelationDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateAccount", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateAccountResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateAccount(int branchId, Zennenex.POS.Model.Accounting.DTO.AccountDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateAccount", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateAccountResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateAccountAsync(int branchId, Zennenex.POS.Model.Accounting.DTO.AccountDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateUser", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateUserResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUser(int branchId, Zennenex.POS.Model.Security.DTO.UserDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateUser", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateUserResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUserAsync(int branchId, Zennenex.POS.Model.Security.DTO.UserDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateUserGroup", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateUserGroupResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUserGroup(int branchId, Zennenex.POS.Model.Security.DTO.UserGroupDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateUserGroup", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateUserGroupResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUserGroupAsync(int branchId, Zennenex.POS.Model.Security.DTO.UserGroupDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateFacture", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateFactureResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateFacture(int branchId, Zennenex.POS.Model.Sales.DTO.FactureDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateFacture", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateFactureResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateFactureAsync(int branchId, Zennenex.POS.Model.Sales.DTO.FactureDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateFacturePreviousVersion", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateFacturePreviousVersionResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateFacturePreviousVersion(int branchId, Zennenex.POS.Model.Sales.DTO.FacturePreviousVersionDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateFacturePreviousVersion", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateFacturePreviousVersionResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateFacturePreviousVersionAsync(int branchId, Zennenex.POS.Model.Sales.DTO.FacturePreviousVersionDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateMember", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateMemberResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateMember(int branchId, Zennenex.POS.Model.Members.DTO.MemberDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateMember", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateMemberResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateMemberAsync(int branchId, Zennenex.POS.Model.Members.DTO.MemberDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateMemberKind", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateMemberKindResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateMemberKind(int branchId, Zennenex.POS.Model.Members.DTO.MemberKindDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateMemberKind", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateMemberKindResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateMemberKindAsync(int branchId, Zennenex.POS.Model.Members.DTO.MemberKindDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateMemberIntroductionMethod", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateMemberIntroductionMethodResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateMemberIntroductionMethod(int branchId, Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateMemberIntroductionMethod", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateMemberIntroductionMethodResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateMemberIntroductionMethodAsync(int branchId, Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateRegion", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateRegionResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateRegion(int branchId, Zennenex.POS.Model.Delivery.DTO.RegionDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateRegion", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateRegionResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateRegionAsync(int branchId, Zennenex.POS.Model.Delivery.DTO.RegionDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateDriver", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateDriverResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateDriver(int branchId, Zennenex.POS.Model.Delivery.DTO.DriverDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateDriver", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateDriverResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateDriverAsync(int branchId, Zennenex.POS.Model.Delivery.DTO.DriverDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateDriverCategory", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateDriverCategoryResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateDriverCategory(int branchId, Zennenex.POS.Model.Delivery.DTO.DriverCategoryDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateDriverCategory", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateDriverCategoryResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateDriverCategoryAsync(int branchId, Zennenex.POS.Model.Delivery.DTO.DriverCategoryDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateBankPos", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateBankPosResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateBankPos(int branchId, Zennenex.POS.Model.Sales.DTO.BankPosDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateBankPos", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateBankPosResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateBankPosAsync(int branchId, Zennenex.POS.Model.Sales.DTO.BankPosDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateCompanyCard", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateCompanyCardResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateCompanyCard(int branchId, Zennenex.POS.Model.Sales.DTO.CompanyCardDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateCompanyCard", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateCompanyCardResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateCompanyCardAsync(int branchId, Zennenex.POS.Model.Sales.DTO.CompanyCardDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateDiscountGroup", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateDiscountGroupResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateDiscountGroup(int branchId, Zennenex.POS.Model.Members.DTO.DiscountGroupDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateDiscountGroup", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateDiscountGroupResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateDiscountGroupAsync(int branchId, Zennenex.POS.Model.Members.DTO.DiscountGroupDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdatePurchaseFacture", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdatePurchaseFactureResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdatePurchaseFacture(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.PurchaseFactureDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdatePurchaseFacture", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdatePurchaseFactureResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdatePurchaseFactureAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.PurchaseFactureDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateReturnPurchaseFacture", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateReturnPurchaseFactureResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateReturnPurchaseFacture(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ReturnPurchaseFactureDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateReturnPurchaseFacture", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateReturnPurchaseFactureResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateReturnPurchaseFactureAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ReturnPurchaseFactureDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateExitAssignment", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateExitAssignmentResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateExitAssignment(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ExitAssignmentDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateExitAssignment", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateExitAssignmentResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateExitAssignmentAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ExitAssignmentDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateCostFacture", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateCostFactureResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateCostFacture(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.CostFactureDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateCostFacture", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateCostFactureResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateCostFactureAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.CostFactureDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateUtilizableExitAssignment", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateUtilizableExitAssignmentResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUtilizableExitAssignment(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UtilizableExitAssignmentDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateUtilizableExitAssignment", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateUtilizableExitAssignmentResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUtilizableExitAssignmentAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UtilizableExitAssignmentDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateInventoryTransaction", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateInventoryTransactionResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateInventoryTransaction(int branchId, Zennenex.POS.Model.BaseInventory.DTO.InventoryTransactionDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateInventoryTransaction", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateInventoryTransactionResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateInventoryTransactionAsync(int branchId, Zennenex.POS.Model.BaseInventory.DTO.InventoryTransactionDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/DeleteInventoryTransaction", ReplyAction="http://tempuri.org/IDataUpdaterService/DeleteInventoryTransactionResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult DeleteInventoryTransaction(int branchId, int transactionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/DeleteInventoryTransaction", ReplyAction="http://tempuri.org/IDataUpdaterService/DeleteInventoryTransactionResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> DeleteInventoryTransactionAsync(int branchId, int transactionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateWareReceipt", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateWareReceiptResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateWareReceipt(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareReceiptDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateWareReceipt", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateWareReceiptResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateWareReceiptAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareReceiptDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/DeleteWareReceipt", ReplyAction="http://tempuri.org/IDataUpdaterService/DeleteWareReceiptResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult DeleteWareReceipt(int branchId, int wareReceiptId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/DeleteWareReceipt", ReplyAction="http://tempuri.org/IDataUpdaterService/DeleteWareReceiptResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> DeleteWareReceiptAsync(int branchId, int wareReceiptId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateWareTransaction", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateWareTransactionResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateWareTransaction(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareTransactionDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateWareTransaction", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateWareTransactionResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateWareTransactionAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareTransactionDto entity);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/DeleteWareTransaction", ReplyAction="http://tempuri.org/IDataUpdaterService/DeleteWareTransactionResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult DeleteWareTransaction(int branchId, int wareTransactionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/DeleteWareTransaction", ReplyAction="http://tempuri.org/IDataUpdaterService/DeleteWareTransactionResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> DeleteWareTransactionAsync(int branchId, int wareTransactionId);

        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateOnlineOrder", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateOnlineOrderResponse")]
        Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateOnlineOrder(int branchId, Zennenex.POS.Model.Sales.DTO.OnlineOrderDto entity);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/IDataUpdaterService/UpdateOnlineOrder", ReplyAction="http://tempuri.org/IDataUpdaterService/UpdateOnlineOrderResponse")]
        System.Threading.Tasks.Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateOnlineOrderAsync(int branchId, Zennenex.POS.Model.Sales.DTO.OnlineOrderDto entity);
    }
}
