/*
 * Declares write calls that each handle one entity for a branch, given the branch id and a DTO.
 * They span wares and menus, inventory and units, accounts, users, factures, members, delivery
 * drivers, purchase and exit documents, and online orders. Each call returns an
 * UpdatedEntityResult, so the outcome is reported per entity rather than per batch. Three calls
 * delete by id instead of taking a DTO. The first three entity kinds match the three notifications
 * on IEntityChangeLoggerService.
 */
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.POS.Model.Security.DTO;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Delivery.DTO;

namespace Zennenex.POS.ControlCenter.Business.Shared.Server
{
    public interface IBranchDataUpdaterService
    {
        UpdatedEntityResult UpdateWare(int branchId, WareDto entity);
        UpdatedEntityResult UpdateWareCategory(int branchId, WareCategoryDto entity);
        UpdatedEntityResult UpdateDescription(int branchId, DescriptionDto entity);

        UpdatedEntityResult UpdateMenu(int branchId, MenuDto entity);
        UpdatedEntityResult UpdateGiveFoodPlace(int branchId, GiveFoodPlaceDto entity);

        /// <summary>
        /// The inventory, item category and item calls take the legacy inventory DTOs brought in by
        /// the usings, not the base inventory ones.
        /// </summary>
        UpdatedEntityResult UpdateInventory(int branchId, InventoryDto entity);
        UpdatedEntityResult UpdateItemCategory(int branchId, ItemCategoryDto entity);
        UpdatedEntityResult UpdateItem(int branchId, ItemDto entity);

        UpdatedEntityResult UpdateUnit(int branchId, UnitDto entity);
        UpdatedEntityResult UpdateUnitRelation(int branchId, UnitRelationDto entity);

        UpdatedEntityResult UpdateAccount(int branchId, AccountDto entity);

        UpdatedEntityResult UpdateUser(int branchId, UserDto entity);
        UpdatedEntityResult UpdateUserGroup(int branchId, UserGroupDto entity);

        UpdatedEntityResult UpdateFacture(int branchId, FactureDto entity);

        UpdatedEntityResult UpdateMember(int branchId, MemberDto entity);

        UpdatedEntityResult UpdateMemberKind(int branchId, MemberKindDto entity);
        UpdatedEntityResult UpdateMemberIntroductionMethod(int branchId, MemberIntroductionMethodDto entity);

        UpdatedEntityResult UpdateRegion(int branchId, RegionDto entity);

        UpdatedEntityResult UpdateDriver(int branchId, DriverDto entity);
        UpdatedEntityResult UpdateDriverCategory(int branchId, DriverCategoryDto entity);

        UpdatedEntityResult UpdateBankPos(int branchId, BankPosDto entity);

        UpdatedEntityResult UpdateCompanyCard(int branchId, CompanyCardDto entity);

        UpdatedEntityResult UpdateDiscountGroup(int branchId, DiscountGroupDto entity);

        /// <summary>
        /// Purchase factures and return purchase factures are separate calls, each with its own DTO
        /// type.
        /// </summary>
        UpdatedEntityResult UpdatePurchaseFacture(int branchId, PurchaseFactureDto entity);
        UpdatedEntityResult UpdateReturnPurchaseFacture(int branchId, ReturnPurchaseFactureDto entity);

        UpdatedEntityResult UpdateExitAssignment(int branchId, ExitAssignmentDto entity);
        UpdatedEntityResult UpdateCostFacture(int branchId, CostFactureDto entity);
        UpdatedEntityResult UpdateUtilizableExitAssignment(int branchId, UtilizableExitAssignmentDto entity);

        /// <summary>
        /// This is the only DTO here taken from the base inventory namespace, which is why its type
        /// is written out in full.
        /// </summary>
        UpdatedEntityResult UpdateInventoryTransaction(int branchId, Model.BaseInventory.DTO.InventoryTransactionDto entity);
        /// <summary>
        /// Takes the record's id rather than a DTO and still returns an UpdatedEntityResult. Ware
        /// receipts and ware transactions below follow the same update and delete pairing.
        /// </summary>
        UpdatedEntityResult DeleteInventoryTransaction(int branchId, int transactionId);

        UpdatedEntityResult UpdateWareReceipt(int branchId, WareReceiptDto entity);
        UpdatedEntityResult DeleteWareReceipt(int branchId, int wareReceiptId);

        UpdatedEntityResult UpdateWareTransaction(int branchId, WareTransactionDto entity);
        UpdatedEntityResult DeleteWareTransaction(int branchId, int wareTransactionId);

        /// <summary>
        /// Previous facture versions have their own DTO and call, separate from UpdateFacture.
        /// </summary>
        UpdatedEntityResult UpdateFacturePreviousVersion(int branchId, FacturePreviousVersionDto entity);

        UpdatedEntityResult UpdateOnlineOrder(int branchId, OnlineOrderDto entity);
    }
}
