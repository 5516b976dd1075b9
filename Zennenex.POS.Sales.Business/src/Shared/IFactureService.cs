/*
 * Declares the invoice contract, extending IEntityService<Facture> with the operations callers use
 * on invoices: editing with containers, paying off, cancelling and deleting, filtered and paged
 * listing, totals and counts, table and driver assignment, kitchen monitor data, print counters
 * and discount records. It states signatures only, so any rule about call order or stored state
 * lies in the implementing class.
 */
using System.Collections.Generic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Sales.ViewModels;
using Zennenex.Infrastructure.BusinessLogic;
using System.ComponentModel;
using System;

namespace Zennenex.POS.Sales.Business.Shared
{
    public interface IFactureService : IEntityService<Facture>
    {
        Facture EditWithContainers(Facture entity, int userId);
        void PayOffFacture(Facture entity);
        void DeleteFactureContainers(int id);
        Facture GetByServerId(int serverId, params string[] includePathes);
        void CancelFacture(int id);
        void Delete(int id);
        int GetLastInvoiceNumber();
        /// <summary>
        /// The wide filter overload takes mostly nullable filters plus index and take for paging;
        /// memberKindTitle is optional and defaults to null, so callers may omit it.
        /// </summary>
        List<Facture> GetFactures(System.DateTime? fromDate, System.DateTime? toDate, string serviceType, int? sourceType, bool? isPaidOff, bool? isDebit, int? fromId, int? toId, bool? isDeleted, string outputIds, int index, int take, bool? isDelivered, int? memberId,int? userId, int? branchId, string memberName, bool? factureOnTable, int? factureNumber, string memberKindTitle = null);
        System.DateTime GetServerDate();
        bool IsLastInvoiceNotPaidOff(int userId);
        Facture GetInvoiceOnTable(int factureOutputId);
        bool IsExistFutureInvoice();
        void CreateNewInvoice(Facture entity);
        Facture GetFactureFromFactureContainer(int factureContainerId);
        Facture GetFactureFromFactureContainerDescription(int factureContainerDescription);
        InvoiceViewPageReportInfo GetTotalInvoiceEditCountAndEditUser(int factureId);
        /// <summary>
        /// Both flags default to true when omitted.
        /// </summary>
        Facture CalculateTotalPayment(Facture facture, bool IsCalculateRoundedPrice = true, bool calcDeliveryPrice = true);
        /// <summary>
        /// The first top invoices in descending order of the given key, with the given includes.
        /// </summary>
        List<Facture> GetAllByOrderDescTop<TKey>(System.Linq.Expressions.Expression<Func<Facture, TKey>> orderBy, int top, params string[] includePathes);
        int GetCountOnlineOrders(DateTime minDate, int stationId);
        void SaveKitchenMonitorData(int factureId);
        void UpdateKitchenMonitorData(int factureId);
        void DeleteKitchenMonitorData(int factureId);
        int GetTotalReservationCashPrice(DateTime fromDate, DateTime toDate, int userId);
        void RemoveDiscountCardUsage(int invoiceId);
        void UpdateInvoiceAfterIntegratedPrint(List<int> factureIds);
        void FactureUpdateGuest(Facture facture, int GuestCount);
        void FactureUpdateGarcon(Facture facture, int GarconId);
        /// <summary>
        /// Expression-based overload: paging by index and size, a where clause over Facture, and a
        /// sort given as a property name with a ListSortDirection; GetFacturesTotalPage below takes
        /// the same kind of where clause.
        /// </summary>
        List<Facture> GetFactures(int pageIndex, int pageSize, System.Linq.Expressions.Expression<System.Func<Facture, bool>> whereClause, KeyValuePair<string, ListSortDirection> sortClause);
        int GetFacturesTotalPage(System.Linq.Expressions.Expression<System.Func<Facture, bool>> whereClause);
        /// <summary>
        /// Returns drivers from the delivery model rather than invoices; returnOrderIntoTable
        /// defaults to true.
        /// </summary>
        List<Model.Delivery.EntityModels.Driver> ChangeTableOfFacture(int factureID, int factureOutputId, bool updateFacture, bool isFactureDeletedOrPaid, bool returnOrderIntoTable = true);
        int GetMemberInvoiceCount(int memberId, bool isPaidOff, bool isDebit, string find);
        void DeleteInvoice(Facture facture, int userId);
        int GetFactureLastEditorUserId(int factureId);
        bool CheckFactureConcurrency(Facture facture);
        void FactureIncreaseFacturePrintCount(Facture facture);
        void FactureIncreaseOrderPrintCount(Facture facture);
        void AutomaticFixTablesStatus();
        void ForceTransactionsWaitAddFacture();
        void AssignInvoiceToDrive(Facture invoice, int driverId);
        List<int> GetTotalPurchaseOfMember(int memberId, DateTime minDate);
        /// <summary>
        /// Takes a ZennenexClubSetDiscountUsedRequest rather than a Facture.
        /// </summary>
        void SaveDiscountInfoToProcessLater(ZennenexClubSetDiscountUsedRequest discountInfo);
    }
}
