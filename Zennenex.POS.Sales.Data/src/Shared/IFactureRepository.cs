/*
 * Data-access contract for Facture entities, layered on the generic entity repository. It adds
 * commands for creating, editing, deleting and paying off factures, moving them between tables,
 * assigning drivers, tracking print counts and managing kitchen monitor data. Several commands
 * take a userId next to the entity, so the caller passes the acting user explicitly. Lookups are
 * offered by filter list, by LINQ expression, by container or description id, and by table output
 * id. Two GetFactures overloads exist: one with many nullable filters and index/take paging, and
 * one taking an expression and a sort pair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Sales.ViewModels;

namespace Zennenex.POS.Sales.Data.Shared
{
    public interface IFactureRepository : IEntityRepository<Facture>
    {
        void DeleteFactureContainers(int id);
        Facture EditWithContainers(Facture entity);
        void Delete(int id);
        /// <summary>
        /// A null filter argument can be passed for any criterion the caller does not set.
        /// memberKindTitle defaults to null, so callers may omit it. index and take carry the
        /// paging window.
        /// </summary>
        List<Facture> GetFactures(DateTime? fromDate, DateTime? toDate,
            string serviceType, int? sourceType, bool? isPaidOff, bool? isDebit,
             int? fromId, int? toId, bool? isDeleted, string outputIds,
            int index, int take, bool? isDelivered, int? memberId, int? userId,
            int? branchId, string memberName, bool? factureOnTable, int? factureNumber, string memberKindTitle=null);
        DateTime GetServerDate();
        bool IsExistFutureInvoice();
        void CreateNewInvoice(Facture entity);
        void UpdateInvoiceAfterIntegratedPrint(List<int> factureIds);
        void EditInvoice(Facture entity, int userId);
        Facture GetInvoiceOnTable(int factureOutputId);
        Facture GetFactureFromFactureContainer(int factureContainerId);
        Facture GetFactureFromFactureContainerDescription(int factureContainerDescription);
        InvoiceViewPageReportInfo GetTotalInvoiceEditCountAndEditUser(int factureId);
        /// <summary>
        /// Generic over the sort key type. includePathes is a params array of navigation path
        /// strings, so it can be left out.
        /// </summary>
        List<Facture> GetAllByOrderDescTop<TKey>(Expression<Func<Facture, TKey>> orderBy, int top, params string[] includePathes);
        int GetCountOnlineOrders(DateTime minDate, int stationId);
        /// <summary>
        /// These three calls save, update and delete kitchen monitor data, each keyed only by
        /// facture id.
        /// </summary>
        void SaveKitchenMonitorData(int factureId);
        void UpdateKitchenMonitorData(int factureId);
        void DeleteKitchenMonitorData(int factureId);
        int GetTotalReservationCashPrice(DateTime fromDate, DateTime toDate, int userId);
        bool IsLastInvoiceNotPaidOff(int userId);
        void RemoveDiscountCardUsage(int invoiceId);    
        void FactureUpdateGuest(Facture facture,int GuestCount);  
        void FactureUpdateGarcon(Facture facture,int GarconId);   
        /// <summary>
        /// pageIndex and pageSize set the window and whereClause filters the rows. sortClause pairs
        /// a property name string with a ListSortDirection.
        /// </summary>
        List<Facture> GetFactures(int pageIndex, int pageSize,
            Expression<Func<Facture, bool>> whereClause,
            KeyValuePair<string, ListSortDirection> sortClause);
        /// <summary>
        /// To count pages for a paged GetFactures call, pass it the same whereClause as that call.
        /// </summary>
        int GetFacturesTotalPage(Expression<Func<Facture, bool>> whereClause);
        /// <summary>
        /// Returns Driver entities from the delivery model. returnOrderIntoTable defaults to true
        /// when omitted.
        /// </summary>
        List<Driver> ChangeTableOfFacture(int factureID, int factureOutputId, bool updateFacture, bool isFactureDeletedOrPaid, bool returnOrderIntoTable = true);
        int GetMemberInvoiceCount(int memberId, bool isPaidOff, bool isDebit, string find);
        void DeleteInvoice(Facture facture, int userId);
        int GetFactureLastEditorUserId(int factureId);
        bool CheckFactureConcurrency(Facture facture);
        void FactureIncreaseFacturePrintCount(Facture facture);
        void FactureIncreaseOrderPrintCount(Facture facture);
        void AutomaticFixTablesStatus();
        void ForceTransactionsWaitAddFacture();
        void AssignInvoiceToDrive(Facture invoice, int driverId);
        void PayOffFacture(Facture entity);
        List<int> GetTotalPurchaseOfMember(int memberId, DateTime minDate);
        /// <summary>
        /// Takes a club discount request object instead of a Facture.
        /// </summary>
        void SaveDiscountInfoToProcessLater(ZennenexClubSetDiscountUsedRequest discountInfo);
    }
}
