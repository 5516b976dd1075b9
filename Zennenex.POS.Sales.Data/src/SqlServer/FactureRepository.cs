/*
 * Data access for invoices (Facture) over SalesContext, built on GenericEntityRepository with
 * invoice-specific reads and commands added. Most members open the context in a using block,
 * forward their arguments to a SalesContext method (usually of the same name), and dispose the
 * context when the call returns. The LINQ members build Entity Framework queries directly: they
 * filter, eagerly load related entities, sort, page, and then materialize with ToList or Count
 * while the context is still open. EditWithContainers is the one member that writes an invoice,
 * its containers and their descriptions together in a single SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.Entity;
using System.Data.Entity.Migrations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Branching.EntityModels;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Sales.ViewModels;
using Zennenex.POS.Sales.Data.Shared;
using Zennenex.Utility;
using Zennenex.Utility.Extenstion;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class FactureRepository : GenericEntityRepository<Facture, SalesContext>, IFactureRepository
    {
        public void DeleteFactureContainers(int id)
        {
            using (var context = Context)
            {
                context.DeleteFactureContainers(id);
            }
        }

        /// <summary>
        /// Each include path string is applied to the query in turn, and an empty array adds none.
        /// AsNoTracking leaves the returned invoices unattached. Ordering is descending on the key
        /// selector before Take, so top 5 with orderBy f =&gt; f.Id yields the five highest Ids,
        /// and top 0 yields an empty list.
        /// </summary>
        public List<Facture> GetAllByOrderDescTop<TKey>(Expression<Func<Facture, TKey>> orderBy, int top, params string[] includePathes)
        {
            using (var context = Context)
            {
                IQueryable<Facture> query = context.Factures;
                foreach (var path in includePathes)
                    query = query.Include(path);
                // ToList runs inside the using block so the query executes before the context is
                // disposed; returning the IQueryable itself would leave it bound to a disposed
                // context.
                return query.AsNoTracking().OrderByDescending(orderBy).Take(top).ToList();
            }
        }

        /// <summary>
        /// Counts online orders whose OrderStatus is 0 and whose DateCreated is strictly later than
        /// minDate. A stationId of 0 turns off the station filter, so it counts across all
        /// stations, while stationId 3 counts only orders of station 3.
        /// </summary>
        public int GetCountOnlineOrders(DateTime minDate, int stationId)
        {
            using (var context = Context)
            {

                return (from p in context.OnlineOrders
                    where p.OrderStatus == 0 &&
                          p.DateCreated > minDate &&
                          (stationId == 0 || p.StationId == stationId)
                    select p).Count();
            }
        }

        public Facture EditWithContainers(Facture entity)
        {
            using (var context = Context)
            {
                // AddOrUpdate, the Entity Framework migrations extension, inserts or updates the
                // invoice according to its key before the child rows are queued.
                context.Factures.AddOrUpdate(new[] {entity});

                foreach (var factureContainer in entity.FactureContainers)
                {
                    // Each container takes its foreign key from entity.Id as it stands at this
                    // point, and is then queued with Add, which marks it as a new row.
                    factureContainer.FactureId = entity.Id;
                    context.FactureContainers.Add(factureContainer);
                    foreach (var factureContainerDescription in factureContainer.FactureContainerDescriptions)
                    {
                        // Descriptions are linked through factureContainer.Id, read before
                        // SaveChanges, and are also queued as new rows.
                        factureContainerDescription.FactureContainerId = factureContainer.Id;
                        context.FactureContainerDescriptions.Add(factureContainerDescription);
                    }
                }

                // A single SaveChanges writes the invoice, the containers and the descriptions
                // together.
                context.SaveChanges();
                // The root invoice is detached before the context is disposed, so the returned
                // object is no longer tracked.
                context.Entry(entity).State = EntityState.Detached;
            }
            return entity;
        }

        

        /// <summary>
        /// Delegates removal to the context's DeleteFacture, with no further steps here.
        /// </summary>
        public void Delete(int id)
        {
            using (var context = Context)
            {
                context.DeleteFacture(id);
            }
        }


        /// <summary>
        /// Every filter, together with the index and take paging values, goes to the context
        /// unchanged; memberKindTitle defaults to null when a caller omits it.
        /// </summary>
        public List<Facture> GetFactures(DateTime? fromDate, DateTime? toDate, string serviceType,
            int? sourceType, bool? isPaidOff, bool? isDebit, int? fromId, int? toId, bool? isDeleted,
            string outputIds, int index, int take, bool? isDelivered, int? memberId, int? userId, int? branchId,
            string memberName, bool? factureOnTable, int? factureNumber, string memberKindTitle = null)
        {
            using (var context = Context)
            {
                return context.GetFactures(fromDate, toDate, serviceType, sourceType, isPaidOff, isDebit, fromId,
                    toId, isDeleted, outputIds, index, take, isDelivered, memberId, userId, branchId,
                    memberName, factureOnTable, factureNumber, memberKindTitle);
            }
        }

        
        /// <summary>
        /// This and the members that follow, up to the paged query, each open a context, make one
        /// forwarded call, and dispose the context on return.
        /// </summary>
        public DateTime GetServerDate()
        {
            using (var context = Context)
            {
                return context.GetServerDate();
            }
        }
        
        public bool IsExistFutureInvoice()
        {
            using (var context = Context)
            {
                return context.IsExistFutureInvoice();
            }
        }
        
        public void CreateNewInvoice(Facture entity)
        {
            using (var context = Context)
            {
                context.CreateNewInvoice(entity);
            }
        }
        
        public void UpdateInvoiceAfterIntegratedPrint(List<int> factureIds)
        {
            using (var context = Context)
            {
                context.UpdateInvoiceAfterIntegratedPrint(factureIds);
            }
        }
        
        public void EditInvoice(Facture entity, int userId)
        {
            using (var context = Context)
            {
                context.EditInvoice(entity, userId);
            }
        }

        public Facture GetInvoiceOnTable(int factureOutputId)
        {
            using (var context = Context)
            {
                return context.GetInvoiceOnTable(factureOutputId);
            }
        }

        
        public Facture GetFactureFromFactureContainer(int factureContainerId)
        {
            using (var context = Context)
            {
                return context.GetFactureFromFactureContainer(factureContainerId);
            }
        }
        
        public Facture GetFactureFromFactureContainerDescription(int factureContainerDescription)
        {
            using (var context = Context)
            {
                return context.GetFactureFromFactureContainerDescription(factureContainerDescription);
            }
        }
        
        public InvoiceViewPageReportInfo GetTotalInvoiceEditCountAndEditUser(int factureId)
        {
            using (var context = Context)
            {
                return context.GetTotalInvoiceEditCountAndEditUser(factureId);
            }
        }
        
        public void SaveKitchenMonitorData(int factureId)
        {
            using (var context = Context)
            {
                context.SaveKitchenMonitorData(factureId);
            }
        }
        
        public void UpdateKitchenMonitorData(int factureId)
        {
            using (var context = Context)
            {
                context.UpdateKitchenMonitorData(factureId);
            }
        }
        
        public void DeleteKitchenMonitorData(int factureId)
        {
            using (var context = Context)
            {
                context.DeleteKitchenMonitorData(factureId);
            }
        }
        
        public int GetTotalReservationCashPrice(DateTime fromDate, DateTime toDate, int userId)
        {
            using (var context = Context)
            {
                return context.GetTotalReservationCashPrice(fromDate, toDate, userId);
            }
        }

        public bool IsLastInvoiceNotPaidOff(int userId)
        {
            using (var context = Context)
            {
                return context.IsLastInvoiceNotPaidOff(userId);
            }
        }
        
        public void RemoveDiscountCardUsage(int invoiceId)
        {
            using (var context = Context)
            {
                context.RemoveDiscountCardUsage(invoiceId);
            }
        }
        
        public void FactureUpdateGuest(Facture facture, int GuestCount)
        {
            using (var context = Context)
            {
                context.FactureUpdateGuest(facture, GuestCount);
            }
        }
        
        public void FactureUpdateGarcon(Facture facture, int GarconId)
        {
            using (var context = Context)
            {
                context.FactureUpdateGarcon(facture, GarconId);
            }
        }




        /// <summary>
        /// The filter is applied first and the graph is loaded eagerly: container descriptions,
        /// menu, ware descriptions, member details, driver category, users, source type,
        /// reservation, branch, POS, pager, company card and delete user. Sorting uses the SortBy
        /// extension with a property name and direction. Paging is zero-based: pageIndex 2 with
        /// pageSize 20 skips 40 rows and returns rows 41 to 60.
        /// </summary>
        public List<Facture> GetFactures(int pageIndex, int pageSize, Expression<Func<Facture, bool>> whereClause,
            KeyValuePair<string, ListSortDirection> sortClause)
        {
            try
            {
                using (var context = Context)
                {

                    return context.Factures
                        .Where(whereClause)
                        .Include(p => p.FactureContainers
                            .Select(y => y.FactureContainerDescriptions
                                .Select(x => x.Description)))
                        .Include(p => p.FactureContainers.Select(y => y.Menu))
                        .Include(p => p.FactureContainers
                            .Select(y => y.Ware.WareDescriptions
                                .Select(x => x.Description)))
                        .Include(p => p.Member.MemberKind)
                        .Include(p => p.Member.MemberAddresses)
                        .Include(p => p.Member.MemberPhones)
                        .Include(p => p.Member.Region)
                        .Include(p => p.Driver.DriverCategory)
                        .Include(p => p.User)
                        .Include(p => p.PayoffUser)
                        .Include(p => p.FactureSourceType)
                        .Include(p => p.Reservation)
                        .Include(p => p.Branch)
                        .Include(p => p.BankPos)
                        .Include(p => p.Pager)
                        .Include(p => p.CompanyCard)
                        .Include(p => p.DeleteUser)
                        .SortBy(sortClause.Key, sortClause.Value)
                        .Skip(pageIndex * pageSize)
                        .Take(pageSize)
                        .ToList();
                }
            }
            catch (Exception ex)
            {
                // The failure is logged together with the current method, and then a bare throw
                // rethrows the same exception with its stack trace intact.
                Utility.LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                throw;
            }
        }

        /// <summary>
        /// Returns the number of rows that match the filter, not a number of pages: 45 matching
        /// invoices yield 45.
        /// </summary>
        public int GetFacturesTotalPage(Expression<Func<Facture, bool>> whereClause)
        {
            using (var context = Context)
            {
                return context.Factures
                    .Where(whereClause)
                    .Count();
            }
        }

        /// <summary>
        /// Counts the member's invoices whose IsPaidOff and IsDebit both equal the arguments; for
        /// example, memberId 7 with false and true counts that member's unpaid debit invoices.
        /// </summary>
        public int GetMemberInvoiceCount(int memberId, bool isPaidOff, bool isDebit, string find)
        {
            using (var context = Context)
            {
                return context.Factures
                    .Count(f => f.MemberId == memberId
                                && f.IsPaidOff == isPaidOff && f.IsDebit == isDebit);
            }
        }

       

        /// <summary>
        /// Moves an invoice to another table output and returns drivers; returnOrderIntoTable false
        /// keeps the order off the table.
        /// </summary>
        public List<Zennenex.POS.Model.Delivery.EntityModels.Driver> ChangeTableOfFacture(int factureID,
            int factureOutputId, bool updateFacture, bool isFactureDeletedOrPaid, bool returnOrderIntoTable = true)
        {
            using (var context = this.Context)
            {
                // All five arguments, including the defaulted returnOrderIntoTable, pass straight
                // to the context, and its driver list is returned as is.
                return context.ChangeTableOfFacture(factureID,
                    factureOutputId, updateFacture, isFactureDeletedOrPaid, returnOrderIntoTable);
            }
        }

        /// <summary>
        /// Like the members around it, this forwards the invoice and user to the context, which
        /// carries out the whole operation.
        /// </summary>
        public void DeleteInvoice(Facture facture, int userId)
        {
            using (var context = Context)
            {
                context.DeleteInvoice(facture, userId);
            }
        }

        public int GetFactureLastEditorUserId(int factureId)
        {
            using (var context = Context)
            {
                return context.GetFactureLastEditorUserId(factureId);
            }
        }
        
        /// <summary>
        /// The boolean result comes entirely from the context's concurrency check on the given
        /// invoice.
        /// </summary>
        public bool CheckFactureConcurrency(Facture facture)
        {
            using (var context = Context)
            {
                return context.CheckFactureConcurrency(facture);
            }
        }
        
        public void FactureIncreaseFacturePrintCount(Facture facture)
        {
            using (var context = Context)
            {
                context.FactureIncreaseFacturePrintCount(facture);
            }
        }
        
        public void FactureIncreaseOrderPrintCount(Facture facture)
        {
            using (var context = Context)
            {
                context.FactureIncreaseOrderPrintCount(facture);
            }
        }
        
        /// <summary>
        /// Takes no arguments, and the whole table-status correction runs inside the context
        /// method.
        /// </summary>
        public void AutomaticFixTablesStatus()
        {
            using (var context = Context)
            {
                context.AutomaticFixTablesStatus();
            }
        }
        
        public void ForceTransactionsWaitAddFacture()
        {
            using (var context = Context)
            {
                context.ForceTransactionsWaitAddFacture();
            }
        }


        /// <summary>
        /// Forwards the invoice and driver id unchanged; the assignment itself happens in the
        /// context.
        /// </summary>
        public void AssignInvoiceToDrive(Facture invoice, int driverId)
        {
            using (var context = Context)
            {
                context.AssignInvoiceToDrive(invoice, driverId);
            }
        }
        
        public void PayOffFacture(Facture entity)
        {
            using (var context = Context)
            {
                context.PayOffFacture(entity);
            }
        }

        /// <summary>
        /// Returns the integer list produced by the context for the member from minDate onward.
        /// </summary>
        public List<int> GetTotalPurchaseOfMember(int memberId, DateTime minDate)
        {
            using (var context = Context)
            {
                return context.GetTotalPurchaseOfMember(memberId, minDate);
            }
        }


        /// <summary>
        /// Hands the discount request to the context for storage, and nothing else is done with it
        /// here.
        /// </summary>
        public void SaveDiscountInfoToProcessLater(ZennenexClubSetDiscountUsedRequest discountInfo)
        {
            using (var context = Context)
            {
                context.SaveDiscountInfoToProcessLater(discountInfo);
            }
        }


    }
}
