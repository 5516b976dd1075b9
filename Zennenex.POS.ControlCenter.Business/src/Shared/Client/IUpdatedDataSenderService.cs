/*
 * Declares the write contract that applies one incoming DTO at a time and reports each outcome as
 * an UpdatedEntityResult. Every method takes an IP address string and an int client id next to the
 * entity. Only wares, ware categories, descriptions, menus, user groups, member kinds, member
 * introduction methods, regions and online orders also take an isMainServer flag. Three methods
 * delete by id instead of taking a DTO: inventory transactions, ware receipts and ware
 * transactions. The 33 DTO types updated here are the same 33 that IUpdatedDataProviderService
 * fetches by id.
 */
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.POS.Model.BaseInventory.DTO;
using Zennenex.POS.Model.BaseInventory.EntityModels;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Model.Security.DTO;

namespace Zennenex.POS.ControlCenter.Business.Shared.Client
{
    public interface IUpdatedDataSenderService
    {

        /// <summary>
        /// The four menu-side updates all take isMainServer as their last parameter.
        /// </summary>
        UpdatedEntityResult UpdateWare(WareDto entity, string ipAddress, int clientId, bool isMainServer);
        UpdatedEntityResult UpdateWareCategory(WareCategoryDto entity, string ipAddress, int clientId, bool isMainServer);
        UpdatedEntityResult UpdateDescription(DescriptionDto entity, string ipAddress, int clientId, bool isMainServer);
        UpdatedEntityResult UpdateMenu(MenuDto entity, string ipAddress, int clientId, bool isMainServer);
        /// <summary>
        /// Unlike the four methods above it, this one has no isMainServer parameter, so that flag
        /// cannot be passed for give-food places.
        /// </summary>
        UpdatedEntityResult UpdateGiveFoodPlace(GiveFoodPlaceDto entity, string ipAddress, int clientId);

        /// <summary>
        /// None of the inventory, item category, item, unit, unit relation or account updates take
        /// isMainServer.
        /// </summary>
        UpdatedEntityResult UpdateInventory(InventoryDto entity, string ipAddress, int clientId);
        UpdatedEntityResult UpdateItemCategory(ItemCategoryDto entity, string ipAddress, int clientId);
        UpdatedEntityResult UpdateItem(ItemDto entity, string ipAddress, int clientId);
        UpdatedEntityResult UpdateUnit(UnitDto entity, string ipAddress, int clientId);
        UpdatedEntityResult UpdateUnitRelation(UnitRelationDto entity, string ipAddress, int clientId);
        UpdatedEntityResult UpdateAccount(AccountDto entity, string ipAddress, int clientId);
    

        /// <summary>
        /// UpdateUser has no isMainServer flag while UpdateUserGroup does, so the two security
        /// entities are not called with the same parameters.
        /// </summary>
        UpdatedEntityResult UpdateUser(UserDto entity, string ipAddress, int clientId);
        UpdatedEntityResult UpdateUserGroup(UserGroupDto entity, string ipAddress, int clientId, bool isMainServer);

        /// <summary>
        /// A facture and its previous version are sent through separate calls, each carrying a
        /// whole DTO.
        /// </summary>
        UpdatedEntityResult UpdateFacture(FactureDto entity, string ipAddress, int clientId);

        UpdatedEntityResult UpdateFacturePreviousVersion(FacturePreviousVersionDto entity, string ipAddress, int clientId);

        /// <summary>
        /// Members take no isMainServer flag, while member kinds and member introduction methods
        /// do.
        /// </summary>
        UpdatedEntityResult UpdateMember(MemberDto entity, string ipAddress, int clientId);
        UpdatedEntityResult UpdateMemberKind(MemberKindDto entity, string ipAddress, int clientId, bool isMainServer);
        UpdatedEntityResult UpdateMemberIntroductionMethod(MemberIntroductionMethodDto entity, string ipAddress, int clientId, bool isMainServer);

        UpdatedEntityResult UpdateRegion(RegionDto entity, string ipAddress, int clientId, bool isMainServer);
        UpdatedEntityResult UpdateDriver(DriverDto entity, string ipAddress, int clientId);
        UpdatedEntityResult UpdateDriverCategory(DriverCategoryDto entity, string ipAddress, int clientId);

        UpdatedEntityResult UpdateBankPos(BankPosDto entity, string ipAddress, int clientId);
        UpdatedEntityResult UpdateCompanyCard(CompanyCardDto entity, string ipAddress, int clientId);
        UpdatedEntityResult UpdateDiscountGroup(DiscountGroupDto entity, string ipAddress, int clientId);

        /// <summary>
        /// Purchase factures and return purchase factures each have their own update and take no
        /// isMainServer flag.
        /// </summary>
        UpdatedEntityResult UpdatePurchaseFacture(PurchaseFactureDto entity, string ipAddress, int clientId);

        UpdatedEntityResult UpdateReturnPurchaseFacture(ReturnPurchaseFactureDto entity, string ipAddress, int clientId);
        
        UpdatedEntityResult UpdateExitAssignment(ExitAssignmentDto entity, string ipAddress, int clientId);
        UpdatedEntityResult UpdateCostFacture(CostFactureDto entity, string ipAddress, int clientId);
        UpdatedEntityResult UpdateUtilizableExitAssignment(UtilizableExitAssignmentDto entity, string ipAddress, int clientId);
        UpdatedEntityResult UpdateInventoryTransaction(InventoryTransactionDto entity, string ipAddress, int clientId);

        /// <summary>
        /// A delete passes only the id of the record, not a DTO, and still returns an
        /// UpdatedEntityResult like the updates.
        /// </summary>
        UpdatedEntityResult DeleteInventoryTransaction(int transactionId, string ipAddress, int clientId);

        /// <summary>
        /// Ware receipts pair an update with a delete by id, as inventory transactions do above.
        /// </summary>
        UpdatedEntityResult UpdateWareReceipt(WareReceiptDto wareReceipt, string ipAddress, int clientId);
    
        UpdatedEntityResult DeleteWareReceipt(int wareReceiptId, string ipAddress, int clientId);

        /// <summary>
        /// Ware transactions follow the same update-and-delete pairing as receipts.
        /// </summary>
        UpdatedEntityResult UpdateWareTransaction(WareTransactionDto wareTransaction, string ipAddress, int clientId);

        UpdatedEntityResult DeleteWareTransaction(int wareTransactionId, string ipAddress, int clientId);
        /// <summary>
        /// The last method with isMainServer, and the only sales-side entity that takes it.
        /// </summary>
        UpdatedEntityResult UpdateOnlineOrder(OnlineOrderDto onlineOrderDto, string ipAddress, int clientId, bool isMainServer);
    }
}
