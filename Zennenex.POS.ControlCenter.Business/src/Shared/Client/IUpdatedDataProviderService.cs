/*
 * Declares a pull contract for change records: GetNextUpdatedData returns one UpdatedData for a
 * given server count, and DeleteUpdatedData and LogUpdateError then act on a record by message id.
 * The remaining methods each fetch a single DTO by int id, one method per entity type, and every
 * one of these types has a matching Update method in IUpdatedDataSenderService.
 */
using Zennenex.POS.Model.Accounting.DTO;
using Zennenex.POS.Model.BaseInventory.DTO;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.Model.Delivery.DTO;
using Zennenex.POS.Model.LegacyInventory.DTO;
using Zennenex.POS.Model.Members.DTO;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Model.Security.DTO;

namespace Zennenex.POS.ControlCenter.Business.Shared.Client
{
    public interface IUpdatedDataProviderService
    {
        /// <summary>
        /// The int argument is a count of servers, not a record id.
        /// </summary>
        UpdatedData GetNextUpdatedData(int serverCount);

        void DeleteUpdatedData(int messageId);

        /// <summary>
        /// Takes the same message id as DeleteUpdatedData, plus the error text to record.
        /// </summary>
        void LogUpdateError(int messageId, string errorMessage);
        

        /// <summary>
        /// Each getter below takes one int id and returns one DTO; none has a list form, so loading
        /// several records takes one call each.
        /// </summary>
        WareDto GetWare(int id);
        WareCategoryDto GetWareCategory(int id);
        DescriptionDto GetDescription(int id);
        MenuDto GetMenu(int id);
        GiveFoodPlaceDto GetGiveFoodPlace(int id);

        InventoryDto GetInventory(int id);
        ItemCategoryDto GetItemCategory(int id);
        ItemDto GetItem(int id);
        UnitDto GetUnit(int id);
        UnitRelationDto GetUnitRelation(int id);

        AccountDto GetAccount(int id);

        UserDto GetUser(int id);
        UserGroupDto GetUserGroup(int id);

        /// <summary>
        /// A facture and its previous version are fetched through separate methods, each by its own
        /// id.
        /// </summary>
        FactureDto GetFacture(int id);

        FacturePreviousVersionDto GetFacturePreviousVersion(int id);

        MemberDto GetMember(int id);
        MemberKindDto GetMemberKind(int id);

        MemberIntroductionMethodDto GetMemberIntroductionMethod(int id);

        RegionDto GetRegion(int id);
        DriverDto GetDriver(int id);

        DriverCategoryDto GetDriverCategory(int id);

        BankPosDto GetBankPos(int id);

        CompanyCardDto GetCompanyCard(int id);

        DiscountGroupDto GetDiscountGroup(int id);

        PurchaseFactureDto GetPurchaseFacture(int id);

        ReturnPurchaseFactureDto GetReturnPurchaseFacture(int id);

        ExitAssignmentDto GetExitAssignment(int id);

        CostFactureDto GetCostFacture(int id);

        UtilizableExitAssignmentDto GetUtilizableExitAssignment(int id);

        InventoryTransactionDto GetInventoryTransaction(int id);
       
        WareReceiptDto GetWareReceipt(int id);

        WareTransactionDto GetWareTransaction(int id);

        OnlineOrderDto GetOnlineOrder(int id);
    }
}
