using System.Linq;
using System.ServiceModel;
using System.Threading.Tasks;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.ControlCenter.Business.Shared.Server;
using Zennenex.POS.ControlCenter.Business.WebServiceClients.ZennenexControlCenterServer.DataUpdater;
using Zennenex.POS.Infrastructure.WebService;

namespace Zennenex.POS.ControlCenter.Host
{
    /// <summary>
    /// Head-office side: applies a branch's changed records through IBranchDataUpdaterService.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class DataUpdaterService : MainServiceBase, IDataUpdaterService
    {
        /// <summary>
        /// Resolved on each access, so the single shared instance holds no resolved object between
        /// requests. ServiceBehavior sets no ConcurrencyMode, so WCF's default of Single governs
        /// this one instance.
        /// </summary>
        private IBranchDataUpdaterService Service { get { return Controller.GetService<IBranchDataUpdaterService>(); } }

        /// <summary>
        /// The provider's UpdatedEntityResult is passed back unchanged, and branchId and entity are
        /// forwarded without checks, null included. Unlike BranchStockUpdaterService, nothing here
        /// catches exceptions, so a provider exception becomes a service fault rather than a
        /// result.
        /// </summary>
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateWare(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareDto entity) { return Service.UpdateWare(branchId, entity); }
        /// <summary>
        /// Runs the synchronous update on a thread-pool thread; the task faults if the update
        /// throws.
        /// </summary>
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateWareAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareDto entity) { return Task.Run(() => UpdateWare(branchId, entity)); }
        /// <summary>
        /// Each call carries a single record and completes on its own. Nothing here undoes records
        /// applied by earlier calls when a later one fails.
        /// </summary>
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateWareCategory(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto entity) { return Service.UpdateWareCategory(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateWareCategoryAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareCategoryDto entity) { return Task.Run(() => UpdateWareCategory(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateDescription(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto entity) { return Service.UpdateDescription(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateDescriptionAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.DescriptionDto entity) { return Task.Run(() => UpdateDescription(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateMenu(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.MenuDto entity) { return Service.UpdateMenu(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateMenuAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.MenuDto entity) { return Task.Run(() => UpdateMenu(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateGiveFoodPlace(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.GiveFoodPlaceDto entity) { return Service.UpdateGiveFoodPlace(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateGiveFoodPlaceAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.GiveFoodPlaceDto entity) { return Task.Run(() => UpdateGiveFoodPlace(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateInventory(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.InventoryDto entity) { return Service.UpdateInventory(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateInventoryAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.InventoryDto entity) { return Task.Run(() => UpdateInventory(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateItemCategory(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemCategoryDto entity) { return Service.UpdateItemCategory(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateItemCategoryAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemCategoryDto entity) { return Task.Run(() => UpdateItemCategory(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateItem(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemDto entity) { return Service.UpdateItem(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateItemAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ItemDto entity) { return Task.Run(() => UpdateItem(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUnit(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UnitDto entity) { return Service.UpdateUnit(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUnitAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UnitDto entity) { return Task.Run(() => UpdateUnit(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUnitRelation(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UnitRelationDto entity) { return Service.UpdateUnitRelation(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUnitRelationAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UnitRelationDto entity) { return Task.Run(() => UpdateUnitRelation(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateAccount(int branchId, Zennenex.POS.Model.Accounting.DTO.AccountDto entity) { return Service.UpdateAccount(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateAccountAsync(int branchId, Zennenex.POS.Model.Accounting.DTO.AccountDto entity) { return Task.Run(() => UpdateAccount(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUser(int branchId, Zennenex.POS.Model.Security.DTO.UserDto entity) { return Service.UpdateUser(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUserAsync(int branchId, Zennenex.POS.Model.Security.DTO.UserDto entity) { return Task.Run(() => UpdateUser(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUserGroup(int branchId, Zennenex.POS.Model.Security.DTO.UserGroupDto entity) { return Service.UpdateUserGroup(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUserGroupAsync(int branchId, Zennenex.POS.Model.Security.DTO.UserGroupDto entity) { return Task.Run(() => UpdateUserGroup(branchId, entity)); }
        /// <summary>
        /// Nothing here orders this call relative to UpdateFacturePreviousVersion; the client
        /// decides which arrives first.
        /// </summary>
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateFacture(int branchId, Zennenex.POS.Model.Sales.DTO.FactureDto entity) { return Service.UpdateFacture(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateFactureAsync(int branchId, Zennenex.POS.Model.Sales.DTO.FactureDto entity) { return Task.Run(() => UpdateFacture(branchId, entity)); }
        /// <summary>
        /// A separate operation from UpdateFacture, applied in its own call with no link between
        /// the two in this class.
        /// </summary>
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateFacturePreviousVersion(int branchId, Zennenex.POS.Model.Sales.DTO.FacturePreviousVersionDto entity) { return Service.UpdateFacturePreviousVersion(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateFacturePreviousVersionAsync(int branchId, Zennenex.POS.Model.Sales.DTO.FacturePreviousVersionDto entity) { return Task.Run(() => UpdateFacturePreviousVersion(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateMember(int branchId, Zennenex.POS.Model.Members.DTO.MemberDto entity) { return Service.UpdateMember(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateMemberAsync(int branchId, Zennenex.POS.Model.Members.DTO.MemberDto entity) { return Task.Run(() => UpdateMember(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateMemberKind(int branchId, Zennenex.POS.Model.Members.DTO.MemberKindDto entity) { return Service.UpdateMemberKind(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateMemberKindAsync(int branchId, Zennenex.POS.Model.Members.DTO.MemberKindDto entity) { return Task.Run(() => UpdateMemberKind(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateMemberIntroductionMethod(int branchId, Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto entity) { return Service.UpdateMemberIntroductionMethod(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateMemberIntroductionMethodAsync(int branchId, Zennenex.POS.Model.Members.DTO.MemberIntroductionMethodDto entity) { return Task.Run(() => UpdateMemberIntroductionMethod(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateRegion(int branchId, Zennenex.POS.Model.Delivery.DTO.RegionDto entity) { return Service.UpdateRegion(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateRegionAsync(int branchId, Zennenex.POS.Model.Delivery.DTO.RegionDto entity) { return Task.Run(() => UpdateRegion(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateDriver(int branchId, Zennenex.POS.Model.Delivery.DTO.DriverDto entity) { return Service.UpdateDriver(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateDriverAsync(int branchId, Zennenex.POS.Model.Delivery.DTO.DriverDto entity) { return Task.Run(() => UpdateDriver(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateDriverCategory(int branchId, Zennenex.POS.Model.Delivery.DTO.DriverCategoryDto entity) { return Service.UpdateDriverCategory(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateDriverCategoryAsync(int branchId, Zennenex.POS.Model.Delivery.DTO.DriverCategoryDto entity) { return Task.Run(() => UpdateDriverCategory(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateBankPos(int branchId, Zennenex.POS.Model.Sales.DTO.BankPosDto entity) { return Service.UpdateBankPos(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateBankPosAsync(int branchId, Zennenex.POS.Model.Sales.DTO.BankPosDto entity) { return Task.Run(() => UpdateBankPos(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateCompanyCard(int branchId, Zennenex.POS.Model.Sales.DTO.CompanyCardDto entity) { return Service.UpdateCompanyCard(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateCompanyCardAsync(int branchId, Zennenex.POS.Model.Sales.DTO.CompanyCardDto entity) { return Task.Run(() => UpdateCompanyCard(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateDiscountGroup(int branchId, Zennenex.POS.Model.Members.DTO.DiscountGroupDto entity) { return Service.UpdateDiscountGroup(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateDiscountGroupAsync(int branchId, Zennenex.POS.Model.Members.DTO.DiscountGroupDto entity) { return Task.Run(() => UpdateDiscountGroup(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdatePurchaseFacture(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.PurchaseFactureDto entity) { return Service.UpdatePurchaseFacture(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdatePurchaseFactureAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.PurchaseFactureDto entity) { return Task.Run(() => UpdatePurchaseFacture(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateReturnPurchaseFacture(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ReturnPurchaseFactureDto entity) { return Service.UpdateReturnPurchaseFacture(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateReturnPurchaseFactureAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ReturnPurchaseFactureDto entity) { return Task.Run(() => UpdateReturnPurchaseFacture(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateExitAssignment(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ExitAssignmentDto entity) { return Service.UpdateExitAssignment(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateExitAssignmentAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.ExitAssignmentDto entity) { return Task.Run(() => UpdateExitAssignment(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateCostFacture(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.CostFactureDto entity) { return Service.UpdateCostFacture(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateCostFactureAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.CostFactureDto entity) { return Task.Run(() => UpdateCostFacture(branchId, entity)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateUtilizableExitAssignment(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UtilizableExitAssignmentDto entity) { return Service.UpdateUtilizableExitAssignment(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateUtilizableExitAssignmentAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.UtilizableExitAssignmentDto entity) { return Task.Run(() => UpdateUtilizableExitAssignment(branchId, entity)); }
        /// <summary>
        /// InventoryTransactionDto comes from BaseInventory, while most other inventory DTOs here
        /// come from LegacyInventory. Its delete counterpart below takes only an id.
        /// </summary>
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateInventoryTransaction(int branchId, Zennenex.POS.Model.BaseInventory.DTO.InventoryTransactionDto entity) { return Service.UpdateInventoryTransaction(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateInventoryTransactionAsync(int branchId, Zennenex.POS.Model.BaseInventory.DTO.InventoryTransactionDto entity) { return Task.Run(() => UpdateInventoryTransaction(branchId, entity)); }
        /// <summary>
        /// Deletes go by id rather than by DTO. transactionId is passed through unchecked,
        /// including zero or negative values.
        /// </summary>
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult DeleteInventoryTransaction(int branchId, int transactionId) { return Service.DeleteInventoryTransaction(branchId, transactionId); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> DeleteInventoryTransactionAsync(int branchId, int transactionId) { return Task.Run(() => DeleteInventoryTransaction(branchId, transactionId)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateWareReceipt(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareReceiptDto entity) { return Service.UpdateWareReceipt(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateWareReceiptAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareReceiptDto entity) { return Task.Run(() => UpdateWareReceipt(branchId, entity)); }
        /// <summary>
        /// Same shape as DeleteInventoryTransaction: branchId plus the id of the ware receipt,
        /// forwarded unchecked.
        /// </summary>
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult DeleteWareReceipt(int branchId, int wareReceiptId) { return Service.DeleteWareReceipt(branchId, wareReceiptId); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> DeleteWareReceiptAsync(int branchId, int wareReceiptId) { return Task.Run(() => DeleteWareReceipt(branchId, wareReceiptId)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateWareTransaction(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareTransactionDto entity) { return Service.UpdateWareTransaction(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateWareTransactionAsync(int branchId, Zennenex.POS.Model.LegacyInventory.DTO.WareTransactionDto entity) { return Task.Run(() => UpdateWareTransaction(branchId, entity)); }
        /// <summary>
        /// Same shape as the other deletes: only the id travels, so the provider alone decides what
        /// a missing id returns.
        /// </summary>
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult DeleteWareTransaction(int branchId, int wareTransactionId) { return Service.DeleteWareTransaction(branchId, wareTransactionId); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> DeleteWareTransactionAsync(int branchId, int wareTransactionId) { return Task.Run(() => DeleteWareTransaction(branchId, wareTransactionId)); }
        public Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult UpdateOnlineOrder(int branchId, Zennenex.POS.Model.Sales.DTO.OnlineOrderDto entity) { return Service.UpdateOnlineOrder(branchId, entity); }
        public Task<Zennenex.POS.Model.ControlCenter.EntityModels.UpdatedEntityResult> UpdateOnlineOrderAsync(int branchId, Zennenex.POS.Model.Sales.DTO.OnlineOrderDto entity) { return Task.Run(() => UpdateOnlineOrder(branchId, entity)); }
    }
}
