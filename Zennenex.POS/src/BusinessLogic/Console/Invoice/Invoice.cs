/*
 * Wraps the sales-invoice services for the console, and also acts as a paging source for a
 * virtualized invoice list. Most public methods fetch a service through Controller.GetService,
 * call it, and on failure log under the "WPF-BLL" tag and rethrow an ApplicationException that
 * carries only the original message. Edits are saved together with a version-history record in one
 * transaction. Table states are then recomputed and published to a message queue. Printing raises
 * the print counters before any ticket is produced, and the kitchen-ticket checks read the
 * previous-version rows that SaveInvoiceHistory writes. Static state is shared by every caller:
 * the table-change listener and its event, EditMode, the queue configuration and the logger.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Transactions;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Business.Services;
using Zennenex.POS.BusinessLogic.Console.Invoice.BusinessClass;
using Zennenex.POS.SettingController.Business.Services;

using System.Data;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Xml.Linq;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.PrintController.Accounting;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Infrastructure.Setting;
using TableDependency.SqlClient;
using TableDependency.SqlClient.Base.Enums;

using log4net;
using TableDependency.SqlClient.Base.EventArgs;

using Zennenex.POS.BusinessLogic.DataVirtualization;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.Branching.EntityModels;
using Zennenex.POS.Branching.Business.Shared;


namespace Zennenex.POS.BusinessLogic.Console.Invoice
{
    using Ware = Zennenex.POS.Model.LegacyInventory.EntityModels.Ware;
    using PrintController = Zennenex.POS.PrintController.Accounting.PrintController;

    /// <summary>
    /// The virtualized list uses instances only for FetchCount and FetchRange, plus a few instance
    /// wrappers. Almost all other operations are static and keep no per-instance state.
    /// </summary>
    public class Invoice : IItemsProvider<Facture>
    {
        #region Declare Private Variable
        private readonly FactureContainerService _factureContainerService=new FactureContainerService(null);
        /// <summary>
        /// Built in the constructor with null arguments and used only by CalculateTotalPayment.
        /// Every other method resolves its own service through Controller on each call.
        /// </summary>
        private FactureService _factureService;
        /// <summary>
        /// The item count FetchCount reports to the virtualized list. It is fixed and is not read
        /// from the database.
        /// </summary>
        readonly int _count = 100;
        /// <summary>
        /// Milliseconds that each FetchCount and FetchRange call blocks the calling thread before
        /// it answers.
        /// </summary>
        readonly int _fetchDelay = 1000;
        #endregion
        #region Builder
        public Invoice()
        {
            _factureService = new FactureService(null, null, null, null);
        }
        #endregion
        #region Get
        /// <summary>
        /// Returns the CountFacture newest invoices by descending Id, with rows, member, user and
        /// driver included. Unlike GetAll() it leaves out ware descriptions and member addresses.
        /// As in every wrapper here, the ApplicationException it throws has no inner exception, so
        /// callers see only the message text.
        /// </summary>
        public static List<Facture> GetAll(int CountFacture)
        {
            try
            {
                IFactureService FactureService = Controller.GetService<IFactureService>();
                return FactureService.GetAllByOrderDescTop(x => x.Id, CountFacture, "FactureContainers", "Member", "FactureContainers.FactureContainerDescriptions", "FactureContainers.Menu", "FactureContainers.Ware", "Member.MemberGroups", "Member.MemberKind", "Member.Region", "User", "Driver");
            }catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Loads every invoice with the widest include set, including each ware's descriptions and
        /// the member's addresses. There is no paging or filtering.
        /// </summary>
        public List<Facture> GetAll()
        {
            try
            {
                IFactureService FactureService = Controller.GetService<IFactureService>();
                return FactureService.GetAll("FactureContainers", "Member", "FactureContainers.FactureContainerDescriptions", "FactureContainers.Menu", "FactureContainers.Ware", "FactureContainers.Ware.WareDescriptions", "FactureContainers.Ware.WareDescriptions.Description", "Member.MemberGroups", "Member.MemberKind", "Member.Region", "FactureContainers.FactureContainerDescriptions.Description", "User", "Member.MemberAddresses", "Driver");
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// A bool filter is switched off only when it is false; null acts like true. For example,
        /// saloonMode null with DeliveryMode and packingMode false keeps only saloon invoices. If
        /// two of the three service-kind flags are not false, ServiceKind would have to equal two
        /// values, so nothing matches; isPayOff and isPayOn together behave the same way. IsDebit,
        /// the dates and the Id bounds are skipped when null, and both ends of each range are
        /// inclusive.
        /// </summary>
        public List<Facture> GetMany(DateTime? fromDate, DateTime? toDate, bool? saloonMode, bool? DeliveryMode, bool? packingMode, bool? onlineMode, bool? isPayOff, bool? isPayOn, bool? IsDebit, int? fromFactureId, int? toFactureId)
        {
            try
            {
                IFactureService FactureService = Controller.GetService<IFactureService>();
                return FactureService.GetMany(
                    s =>
                    (toDate == null || s.Date <= toDate) &&
                    (fromDate == null || s.Date >= fromDate) && (saloonMode == false || (int?)s.ServiceKind == (int)ServiceType.Saloon ) &&
                    (DeliveryMode == false || (int?)s.ServiceKind == (int)ServiceType.Delivery ) &&
                    (packingMode == false || (int?)s.ServiceKind == (int)ServiceType.Packaging)&&
                    (isPayOff == false || s.IsPaidOff == true) &&
                    (isPayOn == false || s.IsPaidOff == false) &&
                    (IsDebit == null || s.IsDebit == IsDebit) &&
                    (fromFactureId == null || s.Id >= fromFactureId) &&
                    (toFactureId == null || s.Id <= toFactureId), "FactureContainers", "Member", "FactureContainers.FactureContainerDescriptions", "FactureContainers.Menu", "FactureContainers.Ware", "FactureContainers.Ware.WareDescriptions", "FactureContainers.Ware.WareDescriptions.Description", "Member.MemberGroups", "Member.MemberKind", "Member.Region", "FactureContainers.FactureContainerDescriptions.Description", "User", "Member.MemberAddresses", "Driver");
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Looks up a single invoice by Id with the full include set. What comes back when no
        /// invoice matches is decided by the service's GetSingle.
        /// </summary>
        public static Facture GetInvoiceById(int id)
        {
            try
            {
                IFactureService FactureService = Controller.GetService<IFactureService>();
                return FactureService.GetSingle(s => s.Id == id, "FactureContainers", "Member", "Member.MemberAddresses", "User", "FactureContainers.FactureContainerDescriptions", "FactureContainers.Menu", "FactureContainers.Ware", "FactureContainers.Ware.WareDescriptions", "FactureContainers.Ware.WareDescriptions.Description", "Member.MemberGroups", "Member.MemberKind", "Member.Region", "FactureContainers.FactureContainerDescriptions.Description", "Driver");
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Passes every filter and the paging pair index/take straight to the service, then
        /// rebuilds each row's ware description list from the current settings. The three
        /// description lists are loaded once per call and shared by all rows, instead of being
        /// queried per ware.
        /// </summary>
        public static List<Facture> GetFactures(DateTime? fromDate, DateTime? toDate, 
            string serviceType, int ? sourceType, bool? isPaidOff, bool? isDebit, 
            int? fromId, int? toId, bool? isDeleted, string outputIds,
            int index, int take, bool? isDelivered = null, int? memberId = null, int? userId = null, int? branchId = null, string memberName = null, bool? factureOnTable = null, int? factureNumber = null, string memberKindTitle = null)
        {
            try
            {
                IFactureService serivce = Controller.GetService<IFactureService>();
                List<Facture> factures = serivce.GetFactures(fromDate, toDate, 
                    serviceType, sourceType, isPaidOff, isDebit, fromId, toId, isDeleted, outputIds,
                    index, take,  isDelivered,  memberId,  userId ,  branchId,memberName , factureOnTable, factureNumber, memberKindTitle);
                var categoryDescriptions = Controller.GetService<IWareCategoryDescriptionService>().GetAll("Description");
                var wareDescriptions = Controller.GetService<IWareDescriptionService>().GetAll("Description");
                var alldecriptions = Controller.GetService<IDescriptionService>().GetAll();
                foreach (var f in factures)
                {
                    foreach (var fc in f.FactureContainers)
                    {

                        // Every container's ware has its list replaced in memory. A ware object
                        // reached from several rows is rebuilt each time, and the result is the
                        // same.
                        SetWareDescriptions(fc.Ware, categoryDescriptions, wareDescriptions,alldecriptions);


                    }
                }
                return factures;

            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Replaces ware.WareDescriptions according to SelectDescriptionType. ByCategory copies the
        /// entries for the ware's category, ByWare copies the entries tied to this ware, and any
        /// other value attaches every description. The list is cleared first in all three cases, so
        /// descriptions loaded with the ware are dropped. Nothing is written to the database here.
        /// </summary>
        private static void SetWareDescriptions(Ware ware, List<WareCategoryDescription> categoryDescriptions, List<WareDescription> wareDescriptions , List<Description> alldecriptions)
        {
            if (CurrentSettings.SelectDescriptionType == SelectDescriptionType.ByCategory)
            {
                var cd = categoryDescriptions.Where(c => c.WareCategoryId == ware.WareCategoryId);
                // Clearing before the add loop means the list ends up holding exactly the
                // category's entries. For example, a category with two descriptions leaves a ware
                // with two, whatever it held before.
                ware.WareDescriptions.Clear();
                foreach (var d in cd)
                {
                    ware.WareDescriptions.Add(new WareDescription()
                    {
                        Ware = ware,
                        WareId = ware.Id,
                        DescriptionId = d.DescriptionId,
                        Description = d.Description
                    });
                }
            }
            else if (CurrentSettings.SelectDescriptionType == SelectDescriptionType.ByWare)
            {
                // Matches on the ware's own Id rather than its category.
                var wd = wareDescriptions.Where(c => c.WareId == ware.Id);
                ware.WareDescriptions.Clear();
                foreach (var d in wd)
                {
                    ware.WareDescriptions.Add(new WareDescription()
                    {
                        Ware = ware,
                        WareId = ware.Id,
                        DescriptionId = d.DescriptionId,
                        Description = d.Description
                    });
                }
            }
            else
            {
                // Fallback branch: each Description becomes a new WareDescription, with the
                // description's own Id as DescriptionId.
                ware.WareDescriptions.Clear();
                foreach (var d in alldecriptions)
                {
                    ware.WareDescriptions.Add(new WareDescription()
                    {
                        Ware = ware,
                        WareId = ware.Id,
                        DescriptionId = d.Id,
                        Description = d
                    });
                }
            }
        }

        /// <summary>
        /// Calls the service's Delete by Id. DeleteInvoice further down only flags the invoice and
        /// saves it.
        /// </summary>
        public void Delete(int id)
        {
            try
            {
                IFactureService FactureService = Controller.GetService<IFactureService>();
                FactureService.Delete(id);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

 
        #endregion
        #region Calculate Facture Payment
        /// <summary>
        /// Delegates to the instance service built in the constructor. An OverflowException from
        /// the calculation is turned into a fixed user-facing message instead of its own text. Any
        /// other error keeps its message.
        /// </summary>
        public Facture CalculateTotalPayment(Facture facture, bool IsCalculateRoundedPrice = true)
        {

            try
            {
                return _factureService.CalculateTotalPayment(facture, IsCalculateRoundedPrice);
            }
            catch (OverflowException exx)
            {
                Logger.Error("WPF-BLL", exx);
                throw new ApplicationException("مبلغ بیش از حد مجاز میباشد");           
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
            
        }
    
        #endregion
        #region Edit Facture
        /// <summary>
        /// After the save, the tables' states are recomputed and sent; isReturnInvoiceIntoTable false
        /// keeps the order off its table (the console asks when the table meanwhile holds none).
        /// </summary>
        public static void EditWithContainers(Facture entity, Facture lastEntity, int? UserId = null, bool isReturnInvoiceIntoTable = true)
        {
            try
            {
                IFactureService FactureService = Controller.GetService<IFactureService>();
                // The edit and the history record share one TransactionScope, so both commit or
                // neither does. Complete is reached only after both calls succeed.
                using (var scope = new TransactionScope())
                {
                    try
                    {
                        // With no UserId given, the USERS_ID of the current session user is
                        // recorded.
                        FactureService.EditWithContainers(entity, UserId ?? Convert.ToInt32(CurrentSettings.CurrentUser.UserData["USERS_ID"]));
                        // lastEntity is the copy the snapshot is taken from. If it is null,
                        // SaveInvoiceHistory writes nothing, but the edit still commits.
                        SaveInvoiceHistory(lastEntity, UserId);
                        scope.Complete();
                    }
                    catch (Exception ef)
                    {
                        scope.Dispose();
                        throw ef;
                    }
                }
                // Table recalculation and publishing run after the scope has ended, outside the
                // transaction. A failure here arrives after the edit is already committed. The ref
                // table result is not used; only the returned list is published.
                Zennenex.POS.Model.Delivery.EntityModels.Driver table = null;
                FacturePublishTableStatus(entity, FactureUpdateTableStatus(entity, ref table, false, isReturnInvoiceIntoTable));
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// As EditWithContainers: returnIntoTable false keeps the settled order off its table.
        /// </summary>
        public static void EditPayoffFacture(Facture entity, bool returnIntoTable = true)
        {
            try
            {
                IFactureService FactureService = Controller.GetService<IFactureService>();
                // A plain Edit, with no history record and no transaction, unlike
                // EditWithContainers.
                FactureService.Edit(entity);
                Zennenex.POS.Model.Delivery.EntityModels.Driver table = null;
                FacturePublishTableStatus(entity, FactureUpdateTableStatus(entity, ref table, false, returnIntoTable));
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Stores one snapshot of entity as a new previous-version row. VersionNumber is one more
        /// than the rows already stored for this invoice: with two earlier versions the new one is
        /// 3, and with none it is 1. isFactureEdited and isJustServiceKindEdited later read these
        /// rows.
        /// </summary>
        public static void SaveInvoiceHistory(Facture entity, int? UserId = null)
        {
            try
            {
                if (entity == null)
                    return;

                IFacturePreviousVersionService facturePreviousVersionService = Controller.GetService<IFacturePreviousVersionService>();

                int version = 1;
                var previousVersions =  facturePreviousVersionService.GetMany(f=>f.FactureId == entity.Id);

                if (previousVersions != null)
                    version = previousVersions.Count + 1;

                FacturePreviousVersion facturePreviousVersion = new FacturePreviousVersion();
                facturePreviousVersion.Address = entity.Address;
                facturePreviousVersion.BankPosId = entity.BankPosId;
                facturePreviousVersion.BranchEntityId = entity.BranchEntityId;
                facturePreviousVersion.BranchId = entity.BranchId;
                facturePreviousVersion.CompanyCardId = entity.CompanyCardId;
                // The snapshot date is the moment the history is written, not the invoice's own
                // date.
                facturePreviousVersion.Date = DateTime.Now;
                facturePreviousVersion.DeleteDate = entity.DeleteDate;
                facturePreviousVersion.DeliverDate = entity.DeliverDate;
                facturePreviousVersion.DeliveryPaymentPrice = entity.DeliveryPaymentPrice;
                facturePreviousVersion.Descriptions = entity.Descriptions;
                // Nullable totals are stored as 0 when absent. This also applies to
                // ServiceTaxPrice, TaxPrice and WaresTotalPrice below.
                facturePreviousVersion.DescriptionsTotalPrice = entity.DescriptionsTotalPrice ?? 0;
                facturePreviousVersion.DiscountPercent = entity.DiscountPercent;
                facturePreviousVersion.DiscountPrice = entity.DiscountPrice;
                facturePreviousVersion.DriverSharePrice = entity.DriverSharePrice;
                facturePreviousVersion.EarnestMoneyPrice = entity.EarnestMoneyPrice;
                facturePreviousVersion.ExtraPaymentPrice = entity.ExtraPaymentPrice;
                facturePreviousVersion.FactureId = entity.Id;
                facturePreviousVersion.FactureOutputId = entity.FactureOutputId;
                facturePreviousVersion.FacturePrintCount = entity.FacturePrintCount;
                facturePreviousVersion.FinancialYearId = entity.FinancialYearId;
                facturePreviousVersion.GarconId = entity.GarconId;
                facturePreviousVersion.IsDebit = entity.IsDebit;
                facturePreviousVersion.IsDeleted = entity.IsDeleted;
                facturePreviousVersion.IsDelivered = entity.IsDelivered;
                facturePreviousVersion.IsPaidOff = entity.IsPaidOff;
                facturePreviousVersion.IsReserved = entity.IsReserved;
                facturePreviousVersion.IsSavedForAccounting = entity.IsSavedForAccounting;
                facturePreviousVersion.MemberId = entity.MemberId;
                facturePreviousVersion.OrderPrintCount = entity.OrderPrintCount;
                facturePreviousVersion.PaidOffByBankPosPrice = entity.PaidOffByBankPosPrice;
                facturePreviousVersion.PaidOffByCompanyCardPrice = entity.PaidOffByCompanyCardPrice;
                facturePreviousVersion.PayoffDate = entity.PayoffDate;
                facturePreviousVersion.ReadySmsNumber = entity.ReadySmsNumber;
                facturePreviousVersion.ReservationId = entity.ReservationId;
                facturePreviousVersion.RoundedPrice = entity.RoundedPrice;
                facturePreviousVersion.ServiceKind = entity.ServiceKind;
                facturePreviousVersion.ServiceTaxPercent = entity.ServiceTaxPercent;
                facturePreviousVersion.ServiceTaxPrice = entity.ServiceTaxPrice ?? 0;
                facturePreviousVersion.TaxPercent = entity.TaxPercent;
                facturePreviousVersion.TaxPrice = entity.TaxPrice ?? 0;
                facturePreviousVersion.TotalPrice = entity.TotalPrice;
                // Same fallback as EditWithContainers: the current session user when no UserId is
                // passed.
                facturePreviousVersion.UserId = UserId == null? Convert.ToInt32(CurrentSettings.CurrentUser.UserData["USERS_ID"]) : UserId;
                facturePreviousVersion.WaresTotalPrice = entity.WaresTotalPrice ?? 0;
                facturePreviousVersion.InOutKind = 1;
                facturePreviousVersion.VersionNumber = version;

                // Each row is copied with its own Id into FactureContainerLastVersions, so it is
                // stored with the parent in the single Add below. isJustServiceKindEdited later
                // compares these rows by WareId and Quantity.
                foreach (var fc in entity.FactureContainers)
                {
                    FactureContainerLastVersion facturecontainerPreviousVersion = new FactureContainerLastVersion();

                    facturecontainerPreviousVersion.DescriptionPrice = fc.DescriptionPrice;
                    facturecontainerPreviousVersion.Descriptions = fc.Descriptions;
                    facturecontainerPreviousVersion.MenuId = fc.MenuId;
                    facturecontainerPreviousVersion.FactureContainerId = fc.Id;
                    facturecontainerPreviousVersion.FactureId = fc.FactureId;
                    facturecontainerPreviousVersion.Quantity = fc.Quantity;
                    facturecontainerPreviousVersion.RowNumber = fc.RowNumber;
                    facturecontainerPreviousVersion.UnitPrice = fc.UnitPrice;
                    facturecontainerPreviousVersion.WareId = fc.WareId;
                    facturePreviousVersion.FactureContainerLastVersions.Add(facturecontainerPreviousVersion);
                }

                facturePreviousVersionService.Add(facturePreviousVersion);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region Implement IItemsProvider

        /// <summary>
        /// Blocks for _fetchDelay (1000 ms), then reports the fixed _count of 100, however many
        /// invoices exist.
        /// </summary>
        public int FetchCount()
        {
            System.Threading.Thread.Sleep(_fetchDelay);
            return _count;
        }

        /// <summary>
        /// For example, startIndex 200 and count 100 load the 300 newest invoices by Id and return
        /// the 201st to the 300th. Later pages therefore load more rows to return the same count.
        /// </summary>
        public IList<Facture> FetchRange(int startIndex, int count)
        {
            // Same one-second block as FetchCount, on the caller's thread.
            System.Threading.Thread.Sleep(_fetchDelay);
            // Asks for the invoices up to the end of the range and returns only the requested range.
            return GetAll(startIndex + count).Skip(startIndex).Take(count).ToList();
        }

        #endregion
        #region ServicePrice
        /// <summary>
        /// Get Facture Tax
        /// </summary>
        public static int GetTaxPrice()
        {
            // The tax value is the TaxPercent setting itself, returned only when IsTaxEnabled is
            // on.
            if (CurrentSettings.IsTaxEnabled)
                return CurrentSettings.TaxPercent;
            else
                return 0;
        }

        /// <summary>
        /// Returns the service percent for the kind, or 0 when the time limit is on and the current
        /// time is outside the service hours.
        /// </summary>
        public int GetServicePrice(ServiceType _ServiceType)
        {
            try
            {
                #region Does Service Have Time limit
                if(CurrentSettings.DoesServiceHaveTimeLimit)
                {
                    double ServiceStartTime = Convert.ToDouble(CurrentSettings.ServiceStartTime);
                    double ServiceEndTime = Convert.ToDouble(CurrentSettings.ServiceEndTime);
                    // Encodes the current time as hour plus minutes/100, so 14:05 gives 14.05.
                    // ServiceStartTime and ServiceEndTime are compared in that same form, and both
                    // bounds are inclusive.
                    double CurrentTime = DateTime.Now.Hour + Convert.ToDouble(DateTime.Now.Minute) / 100;
                    if (CurrentTime < ServiceStartTime || CurrentTime > ServiceEndTime)
                        return 0;
                }
                #endregion
                // Saloon reads ServicePercent0, Delivery reads ServicePercent2 and Packaging reads
                // ServicePercent1. Any other kind gets 0.
                switch (_ServiceType)
                {
                    case ServiceType.Saloon:
                        return CurrentSettings.ServicePercent0;
                    case ServiceType.Delivery:
                        return CurrentSettings.ServicePercent2;
                    case ServiceType.Packaging:
                        return CurrentSettings.ServicePercent1;
                    default:
                        return 0;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region TableDependency
        /// <summary>
        /// Creates a listener on the Facture table for update statements only, wires both handlers
        /// and starts it. The instance is kept in the static field so that
        /// DisposeTblDependencyFacture can stop it later.
        /// </summary>
        public static void StartTblDependencyFacture()
        {
            try
            {
                _tblDependencyFacture = new SqlTableDependency<Facture>(CurrentSettings.ConnectionString, "Facture", null, null, null, null, DmlTriggerType.Update, true, false);
                _tblDependencyFacture.OnChanged += TableDependency_OnChanged;
                _tblDependencyFacture.OnError += TableDependency_OnError;
                _tblDependencyFacture.Start();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Stops and disposes the listener if one was started. If that throws, it runs the stored
        /// procedure DropTriggersAndStoredProcedurOfSqlDependency on a new connection and logs the
        /// error, without rethrowing it. An exception from the stored procedure call itself does
        /// reach the caller.
        /// </summary>
        public static void DisposeTblDependencyFacture()
        {
            try
            {
                if (_tblDependencyFacture != null)
                {
                    _tblDependencyFacture.Stop();
                    _tblDependencyFacture.Dispose();
                }
            }
            catch (Exception ex)
            {
                SqlConnection connection = new SqlConnection(CurrentSettings.ConnectionString);
                SqlCommand command = new SqlCommand("DropTriggersAndStoredProcedurOfSqlDependency", connection) { CommandType = CommandType.StoredProcedure };
                if (connection.State != ConnectionState.Open)
                    connection.Open();

                command.ExecuteNonQuery();
                connection.Close();

                Logger.Error("WPF-BLL", ex);
            }
        }

        /// <summary>
        /// Rethrows the listener's error from inside the listener's callback. It is not logged
        /// here.
        /// </summary>
        private static void TableDependency_OnError(object sender, TableDependency.SqlClient.Base.EventArgs.ErrorEventArgs e)
        {
            throw e.Error;
        }

        /// <summary>
        /// Each update is forwarded as an InvoiceEventArg holding the changed row and the change
        /// type.
        /// </summary>
        static void TableDependency_OnChanged(object sender, RecordChangedEventArgs<Facture> e)
        {
                InvoiceEventArg InvoArgs = new InvoiceEventArg();
                InvoArgs.Invoice = e.Entity;
                InvoArgs.ChangeType = e.ChangeType;
                OnChangeFactureNotDelivered(InvoArgs);

        }
        private static SqlTableDependency<Facture> _tblDependencyFacture;

        /// <summary>
        /// A static event shared by the whole process. It is raised with a null sender and an
        /// InvoiceEventArg, which subscribers have to cast from EventArgs.
        /// </summary>
        public static event EventHandler ChangeFactureNotDeliveredEventHandler;

        private static void OnChangeFactureNotDelivered(InvoiceEventArg arg)
        {
            ChangeFactureNotDeliveredEventHandler?.Invoke(null, arg);
        }
        #endregion
        #region Edit Facture Mode
        /// <summary>
        /// One process-wide flag, not held per invoice or per instance.
        /// </summary>
        public static bool EditMode;
        #endregion

        #region Last Invoice Number
        public int GetLastInvoiceNumber()
        {
            try
            {
                IFactureService FactureService = Controller.GetService<IFactureService>();
                return FactureService.GetLastInvoiceNumber();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region Get Financial Year Id
        /// <summary>
        /// Returns the Id of the financial year flagged IsActive.
        /// </summary>
        public int GetFinancialYearId()
        {
            try
            {
                IFinancialYearService financialYearService = Controller.GetService<IFinancialYearService>();
                return financialYearService.GetSingle(f => f.IsActive == true).Id;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region Cash Box (Drawer Commands)
        /// <summary>
        /// Chooses a printer and sends it the bytes parsed from OpenDrawerCommand. If
        /// OnePrinterSetAddresses is set, that value is the printer. Otherwise the printer
        /// configured for serviceKind is used, and when that is blank or the lookup returned null,
        /// the system default printer is used.
        /// </summary>
        public static void OpenCashBox(int serviceKind)
        {
            try
            {
                MemoryStream PCLData = new MemoryStream();
                StreamWriter swPCLStream = new StreamWriter(PCLData);

                string sPCLcmd = CurrentSettings.OpenDrawerCommand;

                string sPrinterLPTName = "";
                if (string.IsNullOrEmpty(CurrentSettings.OnePrinterSetAddresses))
                {
                    sPrinterLPTName = GetPrinterName(serviceKind);

                    if (string.IsNullOrEmpty(sPrinterLPTName?.Trim()))
                        sPrinterLPTName = new PrintDocument().PrinterSettings.PrinterName;
                }
                else
                {
                    sPrinterLPTName = CurrentSettings.OnePrinterSetAddresses;
                }

                // The bytes parsed by GetPCLData are what go to the printer, not the text written
                // to the memory stream.
                byte[] PCLcmd = GetPCLData(sPCLcmd);

                swPCLStream.Write(sPCLcmd);       //Writing Printer Control Language Data
                swPCLStream.Flush();            // Send all pending data to stream

                PCLData.Position = 0;                   // Proper Position in Memomry Stream

                PrintCommandManager.SendPCLToPrinter(sPrinterLPTName, PCLcmd);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Returns the first PrinterName configured under "Facture"+serviceKind in
        /// PrintersSetting.xml. Failing that it returns the first entry of the comma list
        /// InvoicePrinters, and failing that "". Any exception, such as the file not being found,
        /// is logged and returns null, which OpenCashBox treats as blank.
        /// </summary>
        private static string GetPrinterName(int serviceKind)
        {
            try
            {
                // A relative path, resolved against the process's current directory.
                XDocument xDocument = XDocument.Load("PrintersSetting.xml");
                var printerNames = PrinterNames(xDocument.Root, serviceKind.ToString());
                if (printerNames.Count > 0)
                {
                    return printerNames.First();
                }
                else
                {
                    var listPrinter = CurrentSettings.commaStringToArray(CurrentSettings.InvoicePrinters);
                    foreach (string item in listPrinter)
                    {
                        return item;
                    }
                }
                return "";
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                return null;
            }
        }
        /// <summary>
        /// Walks the tree depth-first in document order. It collects only leaf elements named
        /// PrinterName whose parent is named "Facture" followed by serviceKind; for example,
        /// serviceKind 2 matches PrinterName elements inside Facture2. An element that has children
        /// is never matched itself, and values are trimmed.
        /// </summary>
        private static List<string> PrinterNames(XElement element, string serviceKind)
        {
            List<string> printerNames = new List<string>();
            if (element.HasElements)
            {
                foreach (XElement parent in element.Elements())
                {
                    printerNames.AddRange(PrinterNames(parent, serviceKind));
                }
            }
            else
            {
                if (element.Name.LocalName == "PrinterName" && element.Parent.Name.LocalName == "Facture" + serviceKind)
                {
                    printerNames.Add(element.Value.Trim().ToString());
                }
            }
            return printerNames;
        }
        /// <summary>
        /// Splits on semicolon, space, comma, slash and backslash, and parses only tokens of
        /// exactly two characters as hex bytes. So "AB" is read, while "0xAB" (four characters) and
        /// the empty tokens left by adjacent separators are skipped. The result is always 5 bytes
        /// long, and any entries not filled stay 0.
        /// </summary>
        private static byte[] GetPCLData(string inputString)
        {
            string[] splits;

            byte[] data = new byte[5];
            char[] separators = { ';', ' ', ',', '/', '\\' };
            // Split a string delimited by characters and return all splits
            splits = inputString.Split(separators);

            int Cnt = 0;
            for (int Looper1 = 0; Looper1 < splits.Length; Looper1++)
            {
                if (splits[Looper1].Length == 2)
                {
                    data[Cnt] = Convert.ToByte(FromHex(splits[Looper1]));
                    Cnt = Cnt + 1;
                }
            }

            return data;
        }
        /// <summary>
        /// Removes an optional 0x prefix in either case, then parses the rest as hexadecimal; for
        /// example, "ff" gives 255.
        /// </summary>
        private static int FromHex(string value)
        {
            if (value.StartsWith("0x", StringComparison.OrdinalIgnoreCase))
            {
                value = value.Substring(2);
            }
            return int.Parse(value, NumberStyles.HexNumber);
        }
        #endregion

        #region Print
        /// <summary>
        /// Checks the customer-print permission and throws its message if printing is denied. It
        /// then raises FacturePrintCount and TotalPrint (a null count starts at 0) and saves before
        /// printing, so a later print failure still leaves the counts raised.
        /// </summary>
        public void PrintInvoice(Facture invoice)
        {
            try
            {
                string errorMesage = "";

                if (!Permissions.Invoice.CanPrintCustomer(invoice, out errorMesage))
                    throw new Exception(errorMesage);

                IFactureService factureService = Controller.GetService<IFactureService>();

                invoice.FacturePrintCount = invoice.FacturePrintCount.GetValueOrDefault() + 1;
                invoice.TotalPrint = invoice.TotalPrint.GetValueOrDefault() + 1;
                factureService.Edit(invoice);
                if (CurrentSettings.MultiplePrinterSetsCustomInvoice1)
                {
                    // Written into the global settings and not reset afterwards.
                    CurrentSettings.CustomInvoiceNumber = 1;
                }
                PrintController printController = new PrintController(invoice.Id);
                printController.PrintFacture(false);
                PrintBarcode(printController, invoice);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Works like PrintInvoice but through printer set 2. InvoicePrinters and CustomInvoice are
        /// switched to the set-2 values and restored in the finally block, even if printing fails.
        /// CustomInvoiceNumber, when it is set to 2, is not restored.
        /// </summary>
        public void PrintInvoiceA5(Facture invoice)
        {
            try
            {
                string errorMesage = "";

                if (!Permissions.Invoice.CanPrintCustomer(invoice, out errorMesage))
                    throw new Exception(errorMesage);
                IFactureService factureService = Controller.GetService<IFactureService>();
                invoice.FacturePrintCount = invoice.FacturePrintCount.GetValueOrDefault() + 1;
                invoice.TotalPrint = invoice.TotalPrint.GetValueOrDefault() + 1;
                factureService.Edit(invoice);
                string invoiceBackUp = CurrentSettings.InvoicePrinters;
                CurrentSettings.InvoicePrinters = CurrentSettings.MultiplePrinterSetAddresses2;
                bool customInvoicebackup = CurrentSettings.CustomInvoice;
                CurrentSettings.CustomInvoice = CurrentSettings.MultiplePrinterSetsCustomInvoice2;
                if (CurrentSettings.MultiplePrinterSetsCustomInvoice2)
                {
                    CurrentSettings.CustomInvoiceNumber = 2;
                }
                try
                {
                    PrintController printController = new PrintController(invoice.Id);
                    printController.PrintFacture(false);
                    PrintBarcode(printController, invoice);
                }
                finally
                {
                    CurrentSettings.InvoicePrinters = invoiceBackUp;
                    CurrentSettings.CustomInvoice = customInvoicebackup;
                }
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// When barcodes are on, prints a code built from: shop code, "-", last two digits of the
        /// Persian-calendar year, two-digit month, two-digit day, "-", then TotalPrice ×
        /// BarcodeDiscount / 100. For example, a total of 50000 with a discount of 10 ends the code
        /// in 5000. A null invoice date falls back to now, and the info line shows the full
        /// year/month/day.
        /// </summary>
        private void PrintBarcode(PrintController pc,Facture invoice)
        {
            try
            {
                if(CurrentSettings.IsBarcodeActive)
                {
                    PersianCalendar persianCalendar = new PersianCalendar();
                    string walletNumber = "", info = "";
                    walletNumber = CurrentSettings.BarCodeShopCode + "-" + persianCalendar.GetYear(invoice.Date??DateTime.Now).ToString().Substring(persianCalendar.GetYear(invoice.Date ?? DateTime.Now).ToString().Length-2) + ((Convert.ToDouble(persianCalendar.GetMonth(invoice.Date ?? DateTime.Now))).ToString("00")) +
                        ((Convert.ToDouble(persianCalendar.GetDayOfMonth(invoice.Date ?? DateTime.Now))).ToString("00")) + "-" + (((invoice.TotalPrice * CurrentSettings.BarcodeDiscount) / 100).ToString());
                    info = persianCalendar.GetYear(invoice.Date ?? DateTime.Now) + "/" + ((Convert.ToDouble(persianCalendar.GetMonth(invoice.Date ?? DateTime.Now))).ToString("00")) +
                        "/" + ((Convert.ToDouble(persianCalendar.GetDayOfMonth(invoice.Date ?? DateTime.Now))).ToString("00"));
                    pc.PrintStandardBarcode(walletNumber, CurrentSettings.RestaurantName, info);
                }
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Checks the kitchen-print permission, raises and saves OrderPrintCount, then prints the
        /// order ticket.
        /// </summary>
        public void PrintKitchen(Facture invoice)
        {
            try
            {
                string errorMesage = "";

                if (!Permissions.Invoice.CanPrintKitchen(invoice, out errorMesage))
                    throw new Exception(errorMesage);

                IFactureService factureService = Controller.GetService<IFactureService>();

                invoice.OrderPrintCount = invoice.OrderPrintCount.GetValueOrDefault() + 1;
                factureService.Edit(invoice);

                bool IsEdited = false;
                bool IsJustServiceKindEdited = false;

                // The edit status is worked out only on the first kitchen print, when the count
                // has just become 1. Reprints always pass false for both flags.
                if (invoice.OrderPrintCount == 1)
                {
                    IsEdited = isFactureEdited(invoice.Id);

                    IsJustServiceKindEdited = isJustServiceKindEdited(invoice.Id);
                }

                PrintController printController = new PrintController(invoice.Id);
                printController.PrintOrder(IsEdited, IsJustServiceKindEdited,false);
                // A label is printed only on that first print, only when the label printer is
                // active and set to print after orders, and only when the invoice's service kind
                // 0, 1 or 2 has its own label flag on.
                if (invoice.OrderPrintCount == 1 && CurrentSettings.LabelPrinterIsActive && CurrentSettings.LabelPrinterPrintAfterOrder)
                {
                    if ((invoice.ServiceKind == 0 && CurrentSettings.LabelPrinterIsActiveForService0) ||
                        ((int?)invoice.ServiceKind == 1 && CurrentSettings.LabelPrinterIsActiveForService1) ||
                        ((int?)invoice.ServiceKind == 2 && CurrentSettings.LabelPrinterIsActiveForService2))
                    {
                        printController.PrintLabel();
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// True when any previous-version row exists for the invoice, meaning SaveInvoiceHistory
        /// has run for it at least once.
        /// </summary>
        public bool isFactureEdited(int factureId)
        {
            IFacturePreviousVersionService facturePreviousVersionService = Controller.GetService<IFacturePreviousVersionService>();
            var factureLastVersion = facturePreviousVersionService.GetSingle(f => f.FactureId == factureId);
            if (factureLastVersion != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True only when the invoice has history and its current rows match the newest saved
        /// version's rows as (WareId, Quantity) pairs in both directions. For example, current
        /// {A×2, B×1} against saved {B×1, A×2} gives true, while changing B to 2 gives false.
        /// Matching tests whether a pair exists, not how often, so {A×2, A×2} against {A×2} also
        /// counts as equal. Prices and descriptions are not compared.
        /// </summary>
        public bool isJustServiceKindEdited(int factureId)
        {
            if (!isFactureEdited(factureId))
                return false;

            IFactureContainerService ids = Controller.GetService<IFactureContainerService>();
            var factureContainer = ids.GetMany(f => f.FactureId == factureId);

            IFacturePreviousVersionService facturePreviousVersionService = Controller.GetService<IFacturePreviousVersionService>();
            // The newest version is the one with the highest row Id, not the highest
            // VersionNumber.
            var factureLastVersion = facturePreviousVersionService.GetMany(f => f.FactureId == factureId).OrderByDescending(f => f.Id).FirstOrDefault();

            if (factureLastVersion != null)
            {
                IFactureContainerPreviousVersionService factureContainerPreviousVersionService = Controller.GetService<IFactureContainerPreviousVersionService>();

                var factureContainerLastVersion = factureContainerPreviousVersionService.GetMany(f => f.FacturePreviousVersionId == factureLastVersion.Id);

                var differenceFactureContainer = factureContainer.Where(
                    fc => !factureContainerLastVersion.Any(fclv => (fclv.WareId == fc.WareId &&
                    fclv.Quantity == fc.Quantity)));

                var differenceFactureContainerLastVersion = factureContainerLastVersion.Where(
                    fclv => !factureContainer.Any(
                        fc => (fclv.WareId == fc.WareId &&
                        fclv.Quantity == fc.Quantity)));

                if (differenceFactureContainer.Count() == 0 && differenceFactureContainerLastVersion.Count() == 0)
                {
                    return true;
                }


                return false;
            }
             return false;
        }
        #endregion
        #region Delete Invoice
        /// <summary>
        /// A soft delete: sets IsDeleted, the delete time and the current user's id, then saves the
        /// invoice through Edit.
        /// </summary>
        public static void DeleteInvoice(Facture invoice)
        {
            try
            {
                IFactureService factureService = Controller.GetService<IFactureService>();
                invoice.IsDeleted = true;
                invoice.DeleteDate = DateTime.Now;
                invoice.DeleteUserId = Convert.ToInt32(CurrentSettings.CurrentUser.UserData["USERS_ID"].ToString());
                factureService.Edit(invoice);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region PrintLabel
        public void PrintLabel(int invoiceId)
        {
            try
            {
                PrintController printController = new PrintController(invoiceId);
                printController.PrintLabel();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region IntegratedPrint
        /// <summary>
        /// First marks all the given invoices through the service, then prints them together as one
        /// job through a PrintController built from the whole Id list.
        /// </summary>
        public void IntegratedPrintInvoices(List<Facture> factures)
        {
            try
            {
                List<int> factureIds = new List<int>();
                factureIds.AddRange(factures.Select(a=>a.Id).ToList());
                //update
                IFactureService factureService = Controller.GetService<IFactureService>();
                factureService.UpdateInvoiceAfterIntegratedPrint(factureIds);
                //print
                PrintController printController = new PrintController(factureIds);
                printController.PrintFacture(true);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region Keyboard
        public static DateTime GetServerDate()
        {
            try
            {
                return Controller.GetService<IFactureService>().GetServerDate();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// For each ware, asks the stored procedure WARE_INVENTORY_CAN_UPDATE_FACTURE_CONTAINER
        /// whether the invoice's total quantity of that ware can be recorded. Returns true with an
        /// empty finishedWares when every ware passes. Otherwise it puts a fixed header in front of
        /// the listed wares and returns false. The connection is closed in the finally block on
        /// every path.
        /// </summary>
        public static bool WareInventoryCanUpdateInvoice(Facture invoice, out string finishedWares)
        {
            var con = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                //initalize value
                finishedWares = "";

                //get current facture ware quantities
                var currentFactureWares = GetCurrentFactureWareQuantities(invoice);

                //open connection
                if (con.State != ConnectionState.Open)
                    con.Open();


                foreach (int wareId in currentFactureWares.Keys)
                {
                    var cmd = new SqlCommand();
                    cmd.CommandText = "WARE_INVENTORY_CAN_UPDATE_FACTURE_CONTAINER";
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Connection = con;
                    cmd.Parameters.AddRange(new[]
                    {
                    new SqlParameter("@RETURN_VALUE",SqlDbType.Int,4,ParameterDirection.ReturnValue,false,((byte)(0)),((byte)(0)),"",DataRowVersion.Current,null),
                    new SqlParameter("@FACTURE_ID",SqlDbType.Int,4),
                    new SqlParameter("@WARE_ID",SqlDbType.Int,4),
                    new SqlParameter("@QUANTITY_FL",SqlDbType.Float,8)
                    });

                    cmd.Parameters["@FACTURE_ID"].Value = invoice.Id;
                    cmd.Parameters["@WARE_ID"].Value = wareId;
                    cmd.Parameters["@QUANTITY_FL"].Value = currentFactureWares[wareId];

                    // Only the first result row is read: column 0 equal to "0" means the ware
                    // fails, and column 1 is shown as its stock.
                    SqlDataReader dr = cmd.ExecuteReader();
                    dr.Read();
                    if (dr[0].ToString() == "0")
                    {
                        // The ware's name is taken from the first invoice row that holds that
                        // ware.
                        finishedWares += string.Format("{0} - موجودی: {1}{2}", invoice.FactureContainers.Where(fc => fc.WareId == wareId).FirstOrDefault().Ware.Name, dr[1].ToString(), Environment.NewLine);
                    }
                    dr.Close();
                }

                if (string.IsNullOrEmpty(finishedWares))
                    return true;

                finishedWares = string.Format("{0}{1}{2}", "موجودی محصولات زیر برای ثبت سفارش کافی نیست. شما نمی توانید این محصولات را ثبت کنید", Environment.NewLine, finishedWares);

                return false;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
            finally
            {
                con.Close();
            }
        }

        /// <summary>
        /// Totals the quantity per ware Id, using absolute values, over rows whose ware uses ware
        /// transactions; other wares are left out. For example, two rows of ware 5 with quantities
        /// 2 and -1 give 3. A null WareId is filed under key 0, and a null quantity counts as 0.
        /// </summary>
        private static Dictionary<int, Double> GetCurrentFactureWareQuantities(Facture invoice)
        {
            var dicWareQuantities = new Dictionary<int, Double>();
            foreach (FactureContainer factureContainer in invoice.FactureContainers)
            {
                if (factureContainer.Ware.UseWareTransactions.GetValueOrDefault())
                {
                    if (dicWareQuantities.ContainsKey(factureContainer.WareId.GetValueOrDefault()))
                    {
                        dicWareQuantities[factureContainer.WareId.GetValueOrDefault()] += factureContainer.Quantity.GetValueOrDefault() < 0 ? -1 * factureContainer.Quantity.GetValueOrDefault() : factureContainer.Quantity.GetValueOrDefault();
                    }
                    else
                    {
                        dicWareQuantities.Add(factureContainer.WareId.GetValueOrDefault(), factureContainer.Quantity.GetValueOrDefault() < 0 ? -1 * factureContainer.Quantity.GetValueOrDefault() : factureContainer.Quantity.GetValueOrDefault());
                    }

                }
            }

            return dicWareQuantities;
        }
        #endregion

        #region Branch
        public List<Branch> GetAllBranches()
        {
            try
            {
                IBranchService branchService = Controller.GetService<IBranchService>();
                return branchService.GetAll();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region Future Invoice
        /// <summary>
        /// Passes the service's answer through; the rule for a future invoice lives in the service.
        /// </summary>
        public static bool IsExistFutureInvoice()
        {
            try
            {
                IFactureService factureService = Controller.GetService<IFactureService>();
                return factureService.IsExistFutureInvoice();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region New Invoice
        public static void CreateNewInvoice(Facture entity)
        {
            try
            {
                var factureService = Controller.GetService<IFactureService>();
                factureService.CreateNewInvoice(entity);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region  callerid

        /// <summary>
        /// Finds the invoice that owns the given row Id.
        /// </summary>
        public Facture GetFactureFromFactureContainer(int factureContainerId)
        {
            try
            {
                var factureService = Controller.GetService<IFactureService>();
                return factureService.GetFactureFromFactureContainer(factureContainerId);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Finds the invoice that owns the given row-description Id.
        /// </summary>
        public Facture GetFactureFromFactureContainerDescription(int factureContainerDescription)
        {
            try
            {
                var factureService = Controller.GetService<IFactureService>();
                return factureService.GetFactureFromFactureContainerDescription(factureContainerDescription);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion


        




        #region Get Invoice Report
        /// <summary>
        /// Returns the edit count and editing user for one invoice, as the service computes them.
        /// </summary>
        public InvoiceViewPageReportInfo GetTotalInvoiceEditCountAndEditUser(int factureId)
        {
            try
            {
                var factureService = Controller.GetService<IFactureService>();
                return factureService.GetTotalInvoiceEditCountAndEditUser(factureId);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region Save Kitchen Monitor Data
        /// <summary>
        /// The three kitchen-monitor wrappers differ only in which service call they make; the
        /// nested KitchenMonitor class forwards to them.
        /// </summary>
        public static void SaveKitchenMonitorData(int factureId)
        {
            try
            {
                var factureService = Controller.GetService<IFactureService>();
                factureService.SaveKitchenMonitorData(factureId);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region Delete Kitchen Monitor Data
        public static void DeleteKitchenMonitorData(int factureId)
        {
            try
            {
                var factureService = Controller.GetService<IFactureService>();
                factureService.DeleteKitchenMonitorData(factureId);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region update
        public static void UpdateKitchenMonitorData(int factureId)
        {
            try
            {
                var factureService = Controller.GetService<IFactureService>();
                factureService.UpdateKitchenMonitorData(factureId);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region Get Factures
        /// <summary>
        /// Passes the filter through as-is with no include paths, unlike the GetMany overload
        /// above.
        /// </summary>
        public static List<Facture> GetFactures(Expression<Func<Facture, bool>> filter)
        {
            try
            {
                var factureService = Controller.GetService<IFactureService>();
                return factureService.GetMany(filter);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region Reservation
        /// <summary>
        /// Returns the service's reservation cash total for one user between the two dates.
        /// </summary>
        public static int GetTotalReservationCashPrice(DateTime fromDate, DateTime toDate, int userId)
        {
            try
            {
                return Controller.GetService<IFactureService>().GetTotalReservationCashPrice( fromDate, toDate, userId);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region  Last Invoice
        public static bool IsLastInvoiceNotPaidOff(int userId)
        {
            try
            {
                return Controller.GetService<IFactureService>().IsLastInvoiceNotPaidOff(userId);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
  

        #endregion

        #region DiscountCard


        /// <summary>
        /// Removes the discount-card usage recorded for the invoice Id.
        /// </summary>
        public static void RemoveDiscountCardUsage(int invoiceId)
        {

            try
            {

               Controller.GetService<IFactureService>().RemoveDiscountCardUsage(invoiceId);

            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #region Tables
        /// <summary>
        /// Returns the invoice the service reports as sitting on the table with this
        /// FactureOutputId.
        /// </summary>
        public static Facture GetInvoiceOnTable(int factureOutputId)
        {
            try
            {
                return Controller.GetService<IFactureService>().GetInvoiceOnTable(factureOutputId);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Runs the service's table repair for all tables.
        /// </summary>
        public static void AutomaticFixTablesStatus()
        {
            try
            {
                Controller.GetService<IFactureService>().AutomaticFixTablesStatus();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Recomputes the state of the invoice's table (and of any table it left) in the database
        /// and returns each affected table with its new state; driver is set to the invoice's own
        /// table when it is among them.
        /// </summary>
        public static List<Zennenex.POS.Model.Delivery.EntityModels.Driver> FactureUpdateTableStatus(Facture invoice, ref Zennenex.POS.Model.Delivery.EntityModels.Driver driver, bool updateFacture, bool returnOrderIntoTable = true)
        {
            try
            {
                // A null FactureOutputId is passed as 0. The fourth argument is true when the
                // invoice is deleted or paid off.
                var tables = Controller.GetService<IFactureService>().ChangeTableOfFacture(invoice.Id, invoice.FactureOutputId.GetValueOrDefault(), updateFacture,
                    invoice.IsDeleted == true || invoice.IsPaidOff == true, returnOrderIntoTable);
                // driver keeps the caller's value when the invoice's own table is not in the
                // returned list.
                driver = tables.FirstOrDefault(t => t.Id == invoice.FactureOutputId) ?? driver;
                return tables;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Created on the first publish and reused by every later call for the rest of the process.
        /// </summary>
        private static Zennenex.RabbitMQ.Sender.Configuration _tablesStatusConfiguration;

        /// <summary>
        /// Sends each table's new state to the other consoles and handhelds over the table-status
        /// exchange. As with the session messages, a queue outage is logged and does not fail the
        /// invoice operation.
        /// </summary>
        public static void FacturePublishTableStatus(Facture invoice, List<Zennenex.POS.Model.Delivery.EntityModels.Driver> tables)
        {
            try
            {
                if (_tablesStatusConfiguration == null)
                    _tablesStatusConfiguration = new Zennenex.RabbitMQ.Sender.Configuration(new Zennenex.RabbitMQ.Sender.Connections.ZennenexConnection());
                // A new producer on each call over the shared configuration. It sends one message
                // per table, carrying only the Id and the state.
                var producer = new Zennenex.RabbitMQ.Sender.Producers.TablesStatusProducer(_tablesStatusConfiguration.rabbitProducer);
                foreach (var table in tables)
                    producer.Publish(new Zennenex.RabbitMQ.Sender.DTO.FactureOutputDto { Id = table.Id, FactureOutputState = table.FactureOutputState });
            }
            catch (Exception ex)
            {
                // Logged only, so a queue failure never undoes a save that has already completed.
                Logger.Error("WPF-BLL", ex);
            }
        }
        #endregion

        /// <summary>
        /// Returns the service's count of the member's invoices for these flags and search text.
        /// </summary>
        public static int GetMemberInvoiceCount(int memberId, bool isPaidOff, bool isDebit, string find)
        {
            try
            {
                return Controller.GetService<IFactureService>().GetMemberInvoiceCount(memberId, isPaidOff, isDebit, find);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// True when the stored invoice changed since this copy was loaded.
        /// </summary>
        public static bool CheckFactureConcurrency(Facture facture)
        {
            try
            {
                return Controller.GetService<IFactureService>().CheckFactureConcurrency(facture);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// What the kitchen ticket is to show: a first order, an order whose items changed since
        /// its last saved version, or one where only the service changed (items the same).
        /// </summary>
        public static Zennenex.POS.PrintController.OrderEditStatus GetOrderEditStatus(int factureId)
        {
            // The checks run in order: no history gives FirstTime, unchanged items give
            // OnlyService, and anything else sets both the InvoiceOrder and Items flags.
            var invoice = new Invoice();
            if (!invoice.isFactureEdited(factureId))
                return Zennenex.POS.PrintController.OrderEditStatus.FirstTime;
            if (invoice.isJustServiceKindEdited(factureId))
                return Zennenex.POS.PrintController.OrderEditStatus.OnlyService;
            return Zennenex.POS.PrintController.OrderEditStatus.InvoiceOrder | Zennenex.POS.PrintController.OrderEditStatus.Items;
        }

        /// <summary>The kitchen-monitor rows of an invoice, under the name the console calls them by.</summary>
        public static class KitchenMonitor
        {
            /// <summary>
            /// Each member forwards unchanged to the static method of the same name, so logging and
            /// exception wrapping stay in one place.
            /// </summary>
            public static void SaveKitchenMonitorData(int factureId) { Invoice.SaveKitchenMonitorData(factureId); }
            public static void UpdateKitchenMonitorData(int factureId) { Invoice.UpdateKitchenMonitorData(factureId); }
            public static void DeleteKitchenMonitorData(int factureId) { Invoice.DeleteKitchenMonitorData(factureId); }
        }

        /// <summary>The cash drawer, under the name the console calls it by.</summary>
        public static class Cashbox
        {
            public static void OpenCashBox(int serviceKind) { Invoice.OpenCashBox(serviceKind); }
        }
        /// <summary>
        /// Must stay above Logger: static initializers run in textual order, so Logger reads this
        /// name only after it has been assigned.
        /// </summary>
        public static string LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        /// <summary>
        /// Passes the guest count to the service for this invoice.
        /// </summary>
        public static void FactureUpdateGuest(Facture facture,int GuestCount)
        {

            try
            {

                Controller.GetService<IFactureService>().FactureUpdateGuest(facture, GuestCount);

            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// Passes the new garcon Id to the service for this invoice.
        /// </summary>
        public static void FactureUpdateGarcon(Facture facture, int GarconId)
        {

            try
            {

                Controller.GetService<IFactureService>().FactureUpdateGarcon(facture, GarconId);

            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }



        /// <summary>
        /// One logger shared by every method; all entries here go under the "WPF-BLL" tag.
        /// </summary>
        private static readonly ILog Logger = LogManager.GetLogger(LogAppenderName);
    }
}
