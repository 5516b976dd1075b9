/*
 * Runs the saloon (dining-room) page of the console. It builds one SaloonVm per saloon-type
 * facture output and loads the unpaid, non-debit, undeleted invoices that sit on tables, either on
 * the UI thread or through a BackgroundWorker. It attaches each invoice as an OrderVm to the
 * TableVm whose id matches its facture output, and keeps table timers in step with the server
 * clock on every sleep-tracker tick. It also reloads a single table whenever a table-change
 * message arrives. The selected table's orders are shown one page at a time through shared state:
 * pageIndex, NumberPages and SelectedTable.CurrentOrdersInPage. Pay-off, print and
 * integrated-print actions only validate, raise events for outside handlers and update the table
 * from the returned result. The constructor subscribes to the timer tick and the message receiver,
 * so UnSubscribeInvoiceDependancy must run before an instance is dropped.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.BusinessLogic.Console.Permissions;
using Zennenex.POS.BusinessLogic.Console.Saloon;
using Zennenex.POS.BusinessLogic.RabbitMQListener;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Interface;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Shared;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Sales.ViewModels;
using Zennenex.POS.PrintController;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.POS.ViewModel;
using Zennenex.RabbitMQ.Sender;
using MessageBoxButton = Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton;
using MessageBoxImage = Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage;
using Invoice = Zennenex.POS.BusinessLogic.Console.Invoice.Invoice;

#endregion

namespace Zennenex.POS.Console.ViewModel.Saloon
{
    /// <summary>
    /// Implements behaviors and properties of the <local:DataContext /> control.
    /// </summary>
    public class SaloonPageVm : DependencyObject, IHasNotification, IConsolePageVM, IDialogCloseRequested
    {
        #region Constructor

        public static void ExcludeOrderFromAddingToTable(int orderId)
        {

        }

        public static void ResetDeadExcludeOrderFromAddingToTable()
        {

        }

        /// <summary>
        /// Static, so shared by every instance of the page; PayOff sets it to true at the end of
        /// each call that completes, on both the multi-invoice path and the single-invoice path.
        /// </summary>
        public static bool ReturnInvoiceIntoTable { get; set; }

        public class ExcludedOrderFromAddingToTable
        {
            public int OrderId { get; set; }
            public DateTime TimeStamp { get; set; }
        }

        /// <summary> 
        /// Initialize a new instance of the SaloonPageVm class.
        /// </summary>
        public SaloonPageVm()
        {
            // GarconPageVm stays null unless this setting is on; UpdateTablesByFacture and the
            // table-change handler check for null before using it, while ShowGarconPage reads it
            // directly.
            if (CurrentSettings.SelectGarconAfterDelivery)
                this._garconPageVm = new GarconPageVm();
            OrderDetailsTable = new OrderDetailsTableVm();
            OrdersTable = new OrdersTableVm();

            // Only saloon-type outputs become saloons, sorted by name, so Saloons is in
            // alphabetical order and SetSelectedSaloon's fallback picks the first name. The query
            // is deferred and is enumerated once, by the loop that follows.
            this._lSaloonCategory = ConsoleWindowVm.Instance.FactureOutputs.Where(w => w.DriverCategoryTypeId == (int)FactureOutputType.Saloon).OrderBy(a => a.Name);

            foreach (var driverCategory in this._lSaloonCategory)
            {
                this.Saloons.Add(new SaloonVm(driverCategory));
            }
            // Each command wraps a private or public method of this class; the Generic commands
            // pass their parameter through, for example the checkbox state for the mode commands
            // or the TableVm for SelectTable.
            this.SelectTableCommand = new GenericAlwaysOnCommand<TableVm>(this.SelectTable);
            this.ShowGarconPageCommand = new GenericAlwaysOnCommand<OrderVm>(this.ShowGarconPage);
            this.SelectTableInOrderPageCommand = new AlwaysOnCommand(this.SelectTableInOrderPage);
            this.AvalibleTablesCommand = new AlwaysOnCommand(this.AvalibleTables);
            this.AllTablesCommand = new AlwaysOnCommand(this.ShowAllTables);
            this.NotAvalibleTablesCommand = new AlwaysOnCommand(this.NotAvalibleTables);
            this.ExitSelectedSaloonForPrintIntegredCommand = new AlwaysOnCommand(this.ExitSelectedSaloonForPrintIntegred);
            this.PayOffCommand = new AlwaysOnCommand(this.PayOff);
            this.InPersonOrderCommand = new AlwaysOnCommand(this.InPersonOrder);
            this.TableLayoutCommand = new GenericAlwaysOnCommand<bool>(this.TableLayout);
            this.ChangeTableCommand = new GenericAlwaysOnCommand<bool>(this.ChangeTable);
            this.ShowGuideCommand = new GenericAlwaysOnCommand<bool>(this.ShowGuide);
            this.MethodsDisplayTablesCommand = new GenericAlwaysOnCommand<bool>(this.MethodsDisplayTables);
            this.OkSaloonCommand = new AlwaysOnCommand(this.OkSaloon);
            this.RefreshSaloonCommand = new AlwaysOnCommand(this.RefreshSaloon);
            this.CancelSaloonCommand = new AlwaysOnCommand(this.CancelSaloon);
            this.PrintInvoiceCommand = new AlwaysOnCommand(this.PrintInvoice);
            this.PrintInvoiceCommandA5 = new AlwaysOnCommand(this.PrintInvoiceA5);
            this.PrintKitchenCommand = new AlwaysOnCommand(this.PrintKitchen);
            this.NextPageCommand = new AlwaysOnCommand(this.NextPage);
            this.PerviousPageCommand = new AlwaysOnCommand(this.PerviousPage);
            this.ExitFromSaloonWithEmptyTableCommand = new AlwaysOnCommand(this.ExitFromSaloonWithEmptyTable);
            this.IntegratedPrintCommand = new AlwaysOnCommand(this.IntegratedPrint);
            // Both commands are created against this instance as an IDialogCloseRequested;
            // SelectTableInOrderPage, ExitFromSaloonWithEmptyTable and the SelectedTableByUser
            // callback execute them.
            OkCommand = DialogActionCommand.CreateOkCommand(this);
            CloseFrmCommand = DialogActionCommand.CreateCancelCommand(this);
            // These subscriptions hold a reference to this instance from the shared sleep tracker
            // and the message receiver until UnSubscribeInvoiceDependancy removes exactly these
            // two handlers.
            ConsoleWindowVm.Instance.SleepTracker.dispatcherTimer.Tick += SleepTracker_OnChanged; ;
            ConsoleMessageReceiver.Instance.ChangeTableEventHandler += Instance_ChangeTableEventHandler;
            // The ZoomVal property callback writes every change back into
            // CurrentSettings.SaloonZoomValue, so this initial set stores the same value again.
            ZoomVal = CurrentSettings.SaloonZoomValue;
        }

        /// <summary>
        /// Mirrors the two subscriptions in the constructor; without this call the instance keeps
        /// receiving ticks and table-change messages after the page is replaced.
        /// </summary>
        public void UnSubscribeInvoiceDependancy()
        {
            ConsoleWindowVm.Instance.SleepTracker.dispatcherTimer.Tick -= SleepTracker_OnChanged; ;
            ConsoleMessageReceiver.Instance.ChangeTableEventHandler -= Instance_ChangeTableEventHandler;
        }

        /// <summary>
        /// The filters are built here on the UI thread because they read Saloons and its tables.
        /// IsEnableOrderSaloon is set back to true only inside the completion callback, after the
        /// results have been applied.
        /// </summary>
        public void FillTableInvoicesInSaloonsAsync()
        {
            var lValues = LoadFiltersForFetchingInvoices();
            ConsoleWindowVm.Instance.IsEnableOrderSaloon = false;
            BWLoadFacture(lValues);
        }

        /// <summary>
        /// Synchronous variant used by RefreshSaloon. It first calls AutomaticFixTablesStatus,
        /// which the async path does not, then applies the same filters. Unlike the async path it
        /// leaves SelectedSaloon unchanged.
        /// </summary>
        public void FillTableInvoicesInSaloons()
        {
            Invoice.AutomaticFixTablesStatus();
            var lValues = LoadFiltersForFetchingInvoices();
            // Each dictionary value is unboxed with a cast that must match what
            // LoadFiltersForFetchingInvoices stored; a null entry casts to a null Nullable, but
            // changing, say, "index" to a long would throw InvalidCastException here.
            var factures = Invoice.GetFactures(
                                (DateTime?)lValues["FromDate"],
                                (DateTime?)lValues["ToDate"],
                                (string)lValues["allServiceTypes"],
                                (int?)lValues["sourceType"],
                                (bool?)lValues["isPaid"],
                                (bool?)lValues["isDebit"],
                                (int?)lValues["fromFactureId"],
                                (int?)lValues["toFactureId"],
                                (bool?)lValues["isDeleted"],
                                (string)lValues["outputIds"],
                                (int)lValues["index"],
                                (int)lValues["size"],
                                (bool?)lValues["isDelivered"],
                                (int?)lValues["memberId"],
                                (int?)lValues["userId"],
                                (int?)lValues["branchId"],
                                (string)lValues["memberName"],
                                (bool?)lValues["factureOnTable"]);

            UpdateTablesByFacture(factures);
            RefreshTimer();
        }

        /// <summary>
        /// A new worker is created per call, so overlapping refreshes run independently and each
        /// completes into UpdateTablesByFacture.
        /// </summary>
        private void BWLoadFacture(Dictionary<string, object> getFacturesArguments)
        {
            BackgroundWorker bwLoadFacture = new BackgroundWorker();
            bwLoadFacture.DoWork += BWLoadFacture_DoWork;
            bwLoadFacture.RunWorkerCompleted += BWLoadFacture_RunWorkerCompleted;
            bwLoadFacture.RunWorkerAsync(getFacturesArguments);
        }

        /// <summary>
        /// Error is checked before Result because reading RunWorkerCompletedEventArgs.Result when
        /// Error is set rethrows the exception. A cancelled or failed load never reaches the lines
        /// that re-enable IsEnableOrderSaloon.
        /// </summary>
        private void BWLoadFacture_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (!e.Cancelled)
            {
                if (e.Error != null)
                {
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception(e.Error.Message), MessageBoxButton.OK, MessageBoxImage.Error));
                    return;
                }
                try
                {
                    // An "as" cast, so any result that is not a List<Facture> arrives as null.
                    var factures = e.Result as List<Facture>;
                    // Invoke blocks until the delegate has run on this object's dispatcher. The
                    // order matters: tables are filled before the saloon is selected and the
                    // timers read the orders just added.
                    this.Dispatcher.Invoke(() =>
                    {
                        UpdateTablesByFacture(factures);
                        SetSelectedSaloon();
                        RefreshTimer();
                        ConsoleWindowVm.Instance.IsEnableOrderSaloon = true;
                        ConsoleWindowVm.Instance.setDefaultPropertiesSaloon();
                    }, DispatcherPriority.Background);

                }
                catch (Exception ex)
                {
                    Zennenex.Utility.LogManager.Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error));
                }
            }
        }

        /// <summary>
        /// Adds orders without clearing tables first, so callers that reload clear the tables
        /// beforehand, as RefreshSaloon does. Every saloon is compared with every invoice, so 3
        /// saloons and 40 invoices give 120 category comparisons. An invoice matches a saloon when
        /// its driver category id equals the saloon model id.
        /// </summary>
        private void UpdateTablesByFacture(List<Facture> factures)
        {
            foreach (var saloon in this.Saloons)
            {
                foreach (var invoice in factures)
                {
                    if (invoice.Driver.DriverCategoryId == saloon.Model.Id)
                    {
                        // The OrderVm is built before the table lookup, so one is created even
                        // when no table in the saloon has the invoice's output id.
                        var order = OrderVm.CreateOrderVmWithUpdateDriver(invoice, ConsoleMode.Console, false);
                        if (GarconPageVm != null)
                            order.UpdateVmFromModelGarcon(GarconPageVm.Garcons.ToList());
                        var table = saloon.Tables.FirstOrDefault(f => f._model.Id == invoice.FactureOutputId);
                        if (table != null)
                        {
                            // With the null-conditional chain, a missing order, Model or Driver
                            // yields null, which is unequal to Empty, so such an order is still
                            // added.
                            if (order?.Model?.Driver?.FactureOutputState != (int)TableStatus.Empty)
                            {
                                table.AddOrderToTable(order);
                            }
                        }


                    }
                }
            }
        }

        /// <summary>
        /// Builds a comma-separated id list over all saloons with a trailing comma. Tables 3 and 7
        /// in one saloon and 9 in another give "3,7,9,". The Count check matters because Aggregate
        /// without a seed throws on an empty sequence. If no saloon has tables, outputIds stays
        /// null, since "+=" on the null string only runs inside the check.
        /// </summary>
        private Dictionary<string, object> LoadFiltersForFetchingInvoices()
        {
            string outputIds = null;
            foreach (var saloon in Saloons)
            {
                if (saloon.Tables.Count > 0)
                    outputIds += saloon.Tables.Select(d => d.Id.ToString()).Aggregate((i, j) => i + "," + j) + ",";
            }

            // Asks for invoices that are on a table, unpaid, not debit and not deleted, with
            // paging arguments index 0 and size 300. The dictionary is the single contract read by
            // both the synchronous and the background fetch.
            Dictionary<string, object> values = new Dictionary<string, object>
                    {
                        {"FromDate", null },
                        {"ToDate", null },
                        {"allServiceTypes", 0.ToString() },
                        {"sourceType", null },
                        {"isPaid", false },
                        {"isDebit", false },
                        {"fromFactureId", null },
                        {"toFactureId", null },
                        {"isDeleted", false },
                        {"outputIds", outputIds },
                        {"index", 0 },
                        {"size", 300 },
                        {"isDelivered", null },
                        {"memberId", null },
                        {"userId", null },
                        {"branchId", null },
                        {"memberName", null },
                        {"factureOnTable", true }
                    };
            return values;
        }

        /// <summary>
        /// Runs on a worker thread, where this DependencyObject's properties must not be touched;
        /// that is why the filters arrive as e.Argument. Rethrowing after logging hands the
        /// exception to RunWorkerCompleted through e.Error.
        /// </summary>
        private void BWLoadFacture_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                Dictionary<string, object> values = (Dictionary<string, object>)e.Argument;
                var factures = Invoice.GetFactures(
                                        (DateTime?)values["FromDate"],
                                        (DateTime?)values["ToDate"],
                                        (string)values["allServiceTypes"],
                                        (int?)values["sourceType"],
                                        (bool?)values["isPaid"],
                                        (bool?)values["isDebit"],
                                        (int?)values["fromFactureId"],
                                        (int?)values["toFactureId"],
                                        (bool?)values["isDeleted"],
                                        (string)values["outputIds"],
                                        (int)values["index"],
                                        (int)values["size"],
                                        (bool?)values["isDelivered"],
                                        (int?)values["memberId"],
                                        (int?)values["userId"],
                                        (int?)values["branchId"],
                                        (string)values["memberName"],
                                        (bool?)values["factureOnTable"]);
                e.Result = factures;
            }
            catch (Exception ex)
            {
                Zennenex.Utility.LogManager.Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                throw ex;
            }

        }

        /// <summary>
        /// Prefers the saloon whose id equals the configured default table category, else the first
        /// one. With no saloons, SelectedSaloon keeps whatever value it had.
        /// </summary>
        public void SetSelectedSaloon()
        {
            if (Saloons.Count == 0)
                return;
            var saloon = Saloons.Where(s => s.Model.Id == CurrentSettings.SaloonViewDefaultTableCategoryId).FirstOrDefault();
            if (saloon != null)
            {
                SelectedSaloon = saloon;
                return;
            }
            SelectedSaloon = Saloons.FirstOrDefault();
        }

        /// <summary>
        /// Returns the first table with the id, searching saloons in their alphabetical order, or
        /// null when no saloon has it.
        /// </summary>
        private TableVm GetTableById(int tableId)
        {
            TableVm table = null;
            foreach (var saloon in Saloons)
            {
                table = saloon.Tables.Where(t => t.Id == tableId).FirstOrDefault();
                if (table != null)
                    break;
            }
            return table;
        }

        /// <summary>
        /// The message receiver may raise this off the UI thread, so all work is marshalled through
        /// Dispatcher.Invoke, because the tables' collections are bound to the view. Any event args
        /// other than FactureOutputRabbitMqEventArg throw an InvalidCastException inside the try.
        /// </summary>
        private void Instance_ChangeTableEventHandler(object sender, EventArgs e)
        {
            Dispatcher.Invoke(() =>
            {
                try
                {
                    var factOutput = ((FactureOutputRabbitMqEventArg)e).FactureOutputDto;
                    if (factOutput != null)
                    {
                        var table = GetTableById(factOutput.Id);
                        if (table != null)
                        {
                            // The table is always emptied first. A state of 0 leaves it empty, and
                            // a positive state reloads at most the one invoice found on the table.
                            table.Orders.Clear();
                            if (factOutput.FactureOutputState > 0)
                            {
                                var invoice = Invoice.GetInvoiceOnTable(factOutput.Id);
                                if (invoice != null && invoice.Id > 0)
                                {
                                    // The full facture is refetched by using the invoice id as
                                    // both the from and to id, with index 0 and size 1 and the
                                    // on-table filter set to false. The third argument here is
                                    // true, while the bulk load passes false.
                                    var orderVm = OrderVm.CreateOrderVmWithUpdateDriver(Invoice.GetFactures(null, null, null, null, null, null, invoice.Id, invoice.Id, null, null, 0, 1, null, null, null, null, null, false).FirstOrDefault(), ConsoleMode.Console, true);
                                    if (GarconPageVm != null && GarconPageVm.Garcons != null)
                                        orderVm.UpdateVmFromModelGarcon(GarconPageVm.Garcons.ToList());
                                    table.Orders.Add(orderVm);
                                    RefreshTimer();
                                }
                            }
                            // Status is recomputed even when no invoice was found, so a table
                            // freed elsewhere shows as free. The details panel is closed only when
                            // this table is the one currently selected on the console's saloon
                            // page.
                            table.SetStatus();
                            if (ConsoleWindowVm.Instance.SaloonPage.SelectedTable != null && table.Id == ConsoleWindowVm.Instance.SaloonPage.SelectedTable.Id)
                                ConsoleWindowVm.Instance.SaloonPage.View.HideInvoiceDetails();
                        }
                    }
                }
                catch (Exception ex)
                {
                    Zennenex.Utility.LogManager.Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error));
                    // Because this runs inside Dispatcher.Invoke, the rethrown exception
                    // propagates back to the code that raised ChangeTableEventHandler.
                    throw ex;
                }

            }, DispatcherPriority.Background);
        }

        /// <summary>
        /// Searches the console window's saloon page rather than this instance's Saloons. It
        /// matches orders by InvoiceNumber and returns the first table holding one, or null.
        /// </summary>
        public TableVm SearchTableByOrder(OrderVm order)
        {
            var tables = ConsoleWindowVm.Instance.SaloonPage.Saloons.SelectMany(t => t.Tables.ToList()).ToList();
            foreach (var table in tables)
            {
                foreach (var ordervm in table.Orders)
                {
                    if (ordervm.InvoiceNumber == order.InvoiceNumber)
                        return table;
                }
            }
            return null;
        }

        private void InsertDeleteOrderToTable(TableVm table, Facture invoice)
        {


        }

        /// <summary>
        /// Collects the facture models of every table flagged IsSelectedForIntegratedPrint in every
        /// saloon. It raises IntegratedInvoicePrint only when at least one facture was found.
        /// Flagged tables that have no orders add nothing, so they alone produce the error dialog.
        /// </summary>
        private void OkTableSelector()
        {
            var orders = new List<Facture>();


            foreach (var saloon in Saloons)
            {
                foreach (var table in saloon.Tables)
                {
                    if (table.IsSelectedForIntegratedPrint)
                    {
                        orders.AddRange(table.Orders.Select(a => a.Model).ToList());
                    }
                }
            }

            if (orders.Count == 0)
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception(" میز انتخاب نشده است"), MessageBoxButton.OK, MessageBoxImage.Error));
            }
            else if (orders.Count > 0)
            {
                IntegratedInvoicePrint?.Invoke(this, orders);
            }
        }
        #endregion

        #region FillInvoiceMethodAsync

        /// <summary>
        /// Fired by the sleep tracker's dispatcher timer, so the refresh runs on the UI thread at
        /// each tick.
        /// </summary>
        private void SleepTracker_OnChanged(object sender, EventArgs e)
        {
            RefreshTimer();
        }

        /// <summary>
        /// Only visible, non-deleted tables with at least one order are updated. Their EntryTime is
        /// the first order's date and their CurrentDate is the server date, which is fetched once
        /// per such table. Empty tables keep their previous times.
        /// </summary>
        public void RefreshTimer()
        {

            foreach (var sln in Saloons)
            {
                for (int i = 0; i < sln.Tables.Count; i++)
                {

                    if (!sln.Tables[i].IsDeleted)
                    {
                        if (sln.Tables[i].IsVisible)
                        {
                            if (sln.Tables[i].Orders.FirstOrDefault() == null)
                                continue;
                            var currentTime = Invoice.GetServerDate();
                            var orderDate = sln.Tables[i].Orders.FirstOrDefault().OrderDate;
                            sln.Tables[i].EntryTime = orderDate;
                            sln.Tables[i].CurrentDate = currentTime;
                        }
                    }
                }
            }
        }

        #endregion

        #region GarconPage

        /// <summary>
        /// نمایش یا بستن گارسن
        /// </summary>
        public GenericAlwaysOnCommand<OrderVm> ShowGarconPageCommand { get; set; }
        /// <summary>
        /// Requires a non-null order and a GarconPageVm, which exists only when
        /// SelectGarconAfterDelivery is on. The garcon is resolved from the model's GarconId and
        /// preselected in the dialog. A confirmed choice is copied to the order page's current
        /// order only when the invoice number is not 0.
        /// </summary>
        public void ShowGarconPage(OrderVm order)
        {
            if (order?.Model != null)
            {
                order.Garcon = GarconPageVm.Garcons.Where(g => g.Id == order.Model.GarconId).FirstOrDefault();
            }
            if (order.Garcon != null)
                GarconPageVm.SelectedGarcon = GarconPageVm.Garcons.Where(a => a.Id == order.Garcon.Id).FirstOrDefault();
            else
                GarconPageVm.SelectedGarcon = null;
            GarconPageVm.Order = order;
            if (DialogBoxHelper.ShowDialog(GarconPageVm) == true)
            {
                if (order.InvoiceNumber != 0)
                    ConsoleWindowVm.Instance.OrderPage.CurrentOrder.Garcon = GarconPageVm.SelectedGarcon;
            }
        }
        /// <summary>
        /// متغیر مربوط به صفحه گارسن
        /// </summary>
        private GarconPageVm _garconPageVm;
        public GarconPageVm GarconPageVm
        {
            get { return this._garconPageVm; }
            set { this._garconPageVm = value; }
        }

        #endregion

        #region IntegratedPrintCommand
        /// <summary>
        /// چاپ یکپارچه
        /// </summary>
        public AlwaysOnCommand IntegratedPrintCommand { get; set; }

        /// <summary>
        /// All print flags are cleared before the selector opens, so tables ticked in a previous
        /// session are not printed again. Only an explicit true result goes on to collect and raise
        /// the print event.
        /// </summary>
        private void IntegratedPrint()
        {
            foreach (var saloon in Saloons)
            {
                saloon.Tables.Select(p => p).ToList().ForEach(x => x.IsSelectedForIntegratedPrint = false);
            }

            var result = DialogBoxHelper.ShowDialog(new TableSelectorVm(Saloons));
            if (result != null && (bool)result == true)
            {
                this.OkTableSelector();
            }
        }

        #endregion

        #region GarconVisibility

        /// <summary>
        /// Hidden rather than Collapsed, so the garcon element keeps its layout space when the
        /// feature is off.
        /// </summary>
        public Visibility IsGarconVisible
        {
            get
            {
                if (CurrentSettings.SelectGarconAfterDelivery)
                    return Visibility.Visible;

                else
                    return Visibility.Hidden;
            }
        }

        #endregion

        #region CloseInvoiceDetails
        /// <summary>
        /// Closes the details panel only once the selected table has no orders left, for example
        /// after its last invoice was paid.
        /// </summary>
        public void CloseInvoiceDetails()
        {
            if (SelectedTable != null && SelectedTable.Orders.Count == 0)
                View.HideInvoiceDetails();

        }
        #endregion

        #region AssignInvoicesToTable

        /// <summary>
        /// انتصاب سند به میز
        /// یک سند یا چند سند به یک میز
        /// </summary>
        /// <param name="destinationTable">میز مبدا</param>
        /// <param name="sourceTable">میز مقصد</param>
        /// <param name="updateFacture">آیا ویرایش فاکتور بشود یا خیر</param>
        public void AssignInvoicesToTable(TableVm destinationTable, TableVm sourceTable, bool updateFacture)
        {
            // The destination inherits the source's entry time and takes the server time as its
            // current date. Only orders with IsSelected are moved, each with a history record
            // saved first, and all of them go to ChangeTableOfFacture in one call. The kitchen is
            // notified only when exactly one facture moved and the setting is on, so moving 3
            // selected invoices sends no notice.
            destinationTable.EntryTime = sourceTable.EntryTime;

            DateTime currentTime = Invoice.GetServerDate();

            destinationTable.CurrentDate = currentTime;

            var lFacture = new List<Facture>();
            foreach (var order in sourceTable.Orders.Where(a => a.IsSelected).ToList())
            {
                Invoice.SaveInvoiceHistory(order.Model, CurrentSettings.CurrentUser.UserId);

                lFacture.Add(order.Model);
            }

            Zennenex.POS.BusinessLogic.Console.Saloon.Table.ChangeTableOfFacture(lFacture, destinationTable.Id, updateFacture);

            if (lFacture.Count == 1)
            {
                if (CurrentSettings.NotifyKitchenOnChangedTable)
                {
                    new Zennenex.POS.PrintController.PrintController(lFacture.Single().Id).NotifyKitchenOnChangedTable(false);
                }
            }
        }
        #endregion

        #region ExitFromSaloonWithEmptyTable

        public AlwaysOnCommand ExitFromSaloonWithEmptyTableCommand { get; set; }

        /// <summary>
        /// خروج از میزها در حالت عدم استفاده
        /// </summary>
        private void ExitFromSaloonWithEmptyTable()
        {
            // Runs the cancel dialog command created in the constructor.
            this.CloseFrmCommand.Execute();
        }

        #endregion

        #region ShowPrinters

        /// <summary>
        /// OnPrintKitchen calls Validations, which throws when no order is selected, so the count
        /// copy after it runs only for a real selection. It takes the model's OrderPrintCount after
        /// the handler has run.
        /// </summary>
        public void PrintKitchen()
        {
            OnPrintKitchen();
            SelectedTable.SelectedOrder.KitchenPrintCount = SelectedTable.SelectedOrder.Model.OrderPrintCount;
        }


        #endregion

        #region Methods

        /// <summary>
        /// Rebuilds paging for SelectedTable, which must not be null, and InvoicesCountInPerPage
        /// must be positive or the division throws. NumberPages is the ceiling of count over page
        /// size, so 5 orders at 2 per page give 5/2 = 2, plus 1 for the remainder, which is 3
        /// pages. When everything fits on one page the orders are copied directly, pageIndex stays
        /// 0 and the navigation flags are left unchanged. Otherwise NextPage moves from 0 to page
        /// 1.
        /// </summary>
        public void SetOrdersInPage()
        {
            if (SelectedTable.Orders != null && SelectedTable.Orders.Count != 0)
            {

                pageIndex = 0;
                SelectedTable.CurrentOrdersInPage.Clear();
                NumberPages = SelectedTable.Orders.Count / InvoicesCountInPerPage;
                if (SelectedTable.Orders.Count % InvoicesCountInPerPage != 0)
                    NumberPages += 1;
                if (SelectedTable.Orders.Count <= InvoicesCountInPerPage)
                {
                    for (int j = 0; j < SelectedTable.Orders.Count; j++)
                    {
                        // Setting the Table back-reference here and in NextPage is what lets
                        // OnPayOff find the table to remove a paid order from.
                        SelectedTable.Orders[j].Table = SelectedTable;
                        SelectedTable.CurrentOrdersInPage.Add(SelectedTable.Orders[j]);
                    }
                    SelectedTable.SelectedOrder = SelectedTable.CurrentOrdersInPage[0];
                }
                else
                {
                    NextPage();
                    IsEnablePerviousPageInvoicesDetails = false;
                    IsEnableNextPageInvoicesDetails = true;
                }
            }
            else
                SelectedTable.CurrentOrdersInPage.Clear();
        }

        #endregion

        #region CurrentPageProperity

        public AlwaysOnCommand NextPageCommand { get; set; }

        /// <summary>
        /// pageIndex is 1-based once a page is shown. Page p covers indices (p-1)*n through p*n-1,
        /// and indices past the end are skipped, so the last page can be partial: with 5 orders and
        /// n = 2, page 3 holds only index 4. The first order on the page becomes selected, and Next
        /// is disabled on the last page.
        /// </summary>
        private void NextPage()
        {
            if (pageIndex < NumberPages)
            {
                pageIndex += 1;
                SelectedTable.CurrentOrdersInPage.Clear();
                for (int i = (pageIndex - 1) * InvoicesCountInPerPage; i < (pageIndex * InvoicesCountInPerPage); i++)
                {
                    if (i < SelectedTable.Orders.Count)
                    {
                        SelectedTable.Orders[i].Table = SelectedTable;
                        SelectedTable.CurrentOrdersInPage.Add(SelectedTable.Orders[i]);

                    }
                }
                SelectedTable.SelectedOrder = SelectedTable.CurrentOrdersInPage[0];
                if (pageIndex == NumberPages)
                    IsEnableNextPageInvoicesDetails = false;
                IsEnablePerviousPageInvoicesDetails = true;
            }
        }

        #endregion

        #region PerviousPageProperity

        public AlwaysOnCommand PerviousPageCommand { get; set; }

        /// <summary>
        /// Only runs from page 2 onward. There is no bounds check because every page before the
        /// last is full: going from page 3 back to page 2 with n = 2 adds indices 2 and 3.
        /// </summary>
        private void PerviousPage()
        {
            if (pageIndex > 1)
            {
                pageIndex -= 1;
                SelectedTable.CurrentOrdersInPage.Clear();
                for (int i = (pageIndex - 1) * InvoicesCountInPerPage; i <= (pageIndex * InvoicesCountInPerPage) - 1; i++)
                {
                    SelectedTable.CurrentOrdersInPage.Add(SelectedTable.Orders[i]);
                }
                SelectedTable.SelectedOrder = SelectedTable.CurrentOrdersInPage[0];
                if (pageIndex == 1)
                    IsEnablePerviousPageInvoicesDetails = false;
                IsEnableNextPageInvoicesDetails = true;
            }
        }

        #endregion

        #region PrintInvoiceCommand

        public AlwaysOnCommand PrintInvoiceCommand { get; set; }

        public AlwaysOnCommand PrintInvoiceCommandA5 { get; set; }

        /// <summary>
        /// Same flow as PrintKitchen: validate, raise the print event, then show the model's
        /// FacturePrintCount on the selected order.
        /// </summary>
        private void PrintInvoice()
        {
            OnPrintInvoice();
            SelectedTable.SelectedOrder.PrintCount = SelectedTable.SelectedOrder.Model.FacturePrintCount;
        }

        /// <summary>
        /// A5 variant; it differs only in raising PrintInvoiceEventHandlerA5.
        /// </summary>
        private void PrintInvoiceA5()
        {
            OnPrintInvoiceA5();
            SelectedTable.SelectedOrder.PrintCount = SelectedTable.SelectedOrder.Model.FacturePrintCount;
        }

        #endregion

        #region PrintKitchenCommand

        public AlwaysOnCommand PrintKitchenCommand { get; set; }

        #endregion

        #region CancelSaloonCommand

        public AlwaysOnCommand CancelSaloonCommand { get; set; }

        /// <summary>
        /// Discards layout edits by reloading every saloon from its model, then leaves arrangement
        /// mode exactly as OkSaloon does, but without saving.
        /// </summary>
        private void CancelSaloon()
        {
            for (var i = 0; i < Saloons.Count; i++)
            {
                Saloons[i].UpdateVmFromModel();
            }
            IsCheckedTableLayout = false;
            ChangeTable(false);
        }

        #endregion

        #region OkSaloonCommand

        public AlwaysOnCommand OkSaloonCommand { get; set; }

        /// <summary>
        /// Saves the selected saloon's edited tables before leaving arrangement mode. Edits made in
        /// other saloons are not passed to UpdateDriverCategory.
        /// </summary>
        private void OkSaloon()
        {
            UpdateDriverCategory();
            IsCheckedTableLayout = false;
            ChangeTable(false);
        }

        #endregion

        #region RefreshSaloon

        public AlwaysOnCommand RefreshSaloonCommand { get; set; }

        /// <summary>
        /// Reads the categories fresh from the business layer instead of the console window's
        /// cached list, resets each table's status from its driver's stored state and then refills
        /// synchronously. A table whose saloon or driver is missing from the fresh data keeps its
        /// old Status but still gets SetStatus.
        /// </summary>
        private void RefreshSaloon()
        {

            var lSaloonCategory = Zennenex.POS.BusinessLogic.Console.Delivery.DriverCategory.GetAllDriverCategories().Where(w => w.DriverCategoryTypeId == (int)FactureOutputType.Saloon).OrderBy(a => a.Name);
            foreach (var sln in Saloons)
            {
                foreach (var table in sln.Tables)
                {
                    // پاک کردن فاکتور در میز
                    table.Orders.Clear();
                    // بر اساس سالن نوع میز را مشخص می کنیم
                    var saloon = lSaloonCategory.Where(s => s.Id == sln.Model.Id).FirstOrDefault();
                    if (saloon != null)
                    {
                        // مشخص می شود کدام میز انتخاب شده 
                        var driver = saloon.Drivers.Where(s => s.Id == table._model.Id).FirstOrDefault();
                        if (driver != null)
                        {
                            // بررسی میز
                            table.Status = (TableStatus)driver.FactureOutputState;
                        }
                    }
                    table.SetStatus();
                }
            }
            // دریافت فاکتورها
            FillTableInvoicesInSaloons();
        }

        #endregion

        #region MethodsDisplayTablesCommand

        public GenericAlwaysOnCommand<bool> MethodsDisplayTablesCommand { get; set; }
        /// <summary>
        /// An unchecked box leaves TableMode as it was, but dragging is switched off in both cases.
        /// </summary>
        public void MethodsDisplayTables(bool isChecked)
        {
            if (isChecked == true)
            {
                TableMode = TableMode.MethodsDisplayTables;
            }
            AllowDragging = false;
        }


        #endregion

        #region ShowGuideCommand

        public GenericAlwaysOnCommand<bool> ShowGuideCommand { get; set; }
        /// <summary>
        /// Also makes every non-deleted table in the selected saloon visible again, undoing the
        /// available/unavailable filters.
        /// </summary>
        private void ShowGuide(bool isChecked)
        {
            if (isChecked == true)
            {
                TableMode = TableMode.MethodsDisplayTables;
            }
            ShowAllTables();
            AllowDragging = false;
        }


        #endregion

        #region ChangeTableCommand

        public GenericAlwaysOnCommand<bool> ChangeTableCommand { get; set; }
        /// <summary>
        /// Unchecking always returns to display mode, which is how OkSaloon and CancelSaloon leave
        /// change-table mode.
        /// </summary>
        private void ChangeTable(bool isChecked)
        {
            if (isChecked == true)
                TableMode = TableMode.ChangeTable;
            else
                TableMode = TableMode.MethodsDisplayTables;
            AllowDragging = false;
        }
        #endregion

        #region TableLayoutCommand

        public GenericAlwaysOnCommand<bool> TableLayoutCommand { get; set; }
        /// <summary>
        /// Dragging is on only in arrangement mode. All tables are shown so that tables hidden by a
        /// filter can also be positioned.
        /// </summary>
        private void TableLayout(bool isChecked)
        {
            if (isChecked == true)
            {
                TableMode = TableMode.TableChartArrangement;
                AllowDragging = true;
            }
            else
            {
                TableMode = TableMode.MethodsDisplayTables;
                AllowDragging = false;
            }
            ShowAllTables();
        }

        #endregion

        #region InPersonOrder

        public AlwaysOnCommand InPersonOrderCommand { get; set; }
        private void InPersonOrder()
        {
        }

        #endregion

        #region NotAvalibleTablesCommand

        public AlwaysOnCommand NotAvalibleTablesCommand { get; set; }
        /// <summary>
        /// Works on SelectedSaloon only, which must be set. Free tables are hidden and the rest
        /// shown, and deleted tables keep their visibility.
        /// </summary>
        private void NotAvalibleTables()
        {
            for (int i = 0; i < SelectedSaloon.Tables.Count; i++)
            {
                if (!SelectedSaloon.Tables[i].IsDeleted)
                {
                    if (SelectedSaloon.Tables[i].Status == TableStatus.Avalible)
                        SelectedSaloon.Tables[i].IsVisible = false;
                    else
                        SelectedSaloon.Tables[i].IsVisible = true;
                }
            }
        }

        #endregion

        #region ShowAllTables

        public AlwaysOnCommand AllTablesCommand { get; set; }

        /// <summary>
        /// Affects only SelectedSaloon; deleted tables stay as they are.
        /// </summary>
        public void ShowAllTables()
        {
            for (int i = 0; i < SelectedSaloon.Tables.Count; i++)
            {
                if (!SelectedSaloon.Tables[i].IsDeleted)
                {
                    SelectedSaloon.Tables[i].IsVisible = true;
                }
            }

        }
        #endregion

        #region AvalibleTablesCommand

        public AlwaysOnCommand AvalibleTablesCommand { get; set; }

        /// <summary>
        /// The inverse of NotAvalibleTables: only free tables stay visible.
        /// </summary>
        private void AvalibleTables()
        {
            for (int i = 0; i < SelectedSaloon.Tables.Count; i++)
            {
                if (!SelectedSaloon.Tables[i].IsDeleted)
                {
                    if (SelectedSaloon.Tables[i].Status != TableStatus.Avalible)
                        SelectedSaloon.Tables[i].IsVisible = false;
                    else
                        SelectedSaloon.Tables[i].IsVisible = true;
                }
            }
        }

        #endregion

        #region ConsolePageKind

        public ConsolePageKind ConsolePageKind
        {
            get { return ConsolePageKind.SaloonPage; }
        }
        #endregion

        #region SelectTableInOrderPageCommand

        public AlwaysOnCommand SelectTableInOrderPageCommand { get; set; }
        /// <summary>
        /// Confirms the dialog when the page is used to pick a table for the order page.
        /// </summary>
        private void SelectTableInOrderPage()
        {
            this.OkCommand.Execute();
        }
        #endregion

        public GenericAlwaysOnCommand<TableVm> SelectTableCommand { get; set; }

        /// <summary>
        /// Forwards the chosen table to TableSelected subscribers; nothing in this class changes
        /// state here.
        /// </summary>
        public void SelectTable(TableVm table)
        {
            OnTableSelected(table);
        }

        #region SelectTableForPrintIntegred

        public AlwaysOnCommand SelectTableForPrintIntegredCommand { get; set; }
        #endregion

        #region ExitSelectedSaloonForPrintIntegred

        public AlwaysOnCommand ExitSelectedSaloonForPrintIntegredCommand { get; set; }

        /// <summary>
        /// Hides the saloon chooser used for integrated printing.
        /// </summary>
        private void ExitSelectedSaloonForPrintIntegred()
        {
            IsVisibleSelectedSaloonForPrintIntegred = false;
        }
        #endregion

        #region PrintIntegredCommand
        public AlwaysOnCommand PrintIntegredCommand { get; set; }

        #endregion

        #region UpdateDriverCategory

        /// <summary>
        /// Copies view changes into the model for each modified table in SelectedSaloon. It then
        /// selects the tables by IsModifiedChenge a second time, so it depends on UpdateModelFromVm
        /// leaving that flag set. The same driver list is saved through UpdateChangeDriver and
        /// written with AddToTableXMLFile.
        /// </summary>
        public void UpdateDriverCategory()
        {
            foreach (var table in SelectedSaloon.Tables)
            {
                if (table.IsModifiedChenge)
                {
                    table.UpdateModelFromVm();
                }
            }
            var drivers = SelectedSaloon.Tables.Where(w => w.IsModifiedChenge).Select(s => s._model).ToList();
            Zennenex.POS.BusinessLogic.Console.Saloon.Saloon.UpdateChangeDriver(drivers);
            Zennenex.POS.BusinessLogic.Console.Saloon.Saloon.AddToTableXMLFile(drivers);
        }
        #endregion

        #region AddToOnlyOneTableXMLFile
        /// <summary>
        /// Saves one table's position without touching the others. The int casts truncate, so a
        /// location of 120.8 is stored as 120.
        /// </summary>
        public void AddToOnlyOneTableXMLFile(TableVm table)
        {
            var lDrivers = new List<Driver>();
            table._model.TableLocationX = (int)table.Location.X;
            table._model.TableLocationY = (int)table.Location.Y;
            lDrivers.Add(table._model);
            Zennenex.POS.BusinessLogic.Console.Saloon.Saloon.AddToTableXMLFile(lDrivers);
        }

        #endregion

        #region GetNotificationCount

        /// <inheritdoc cref="IHasNotification.GetNotificationCount"/>
        public int GetNotificationCount()
        {
            return 12;
        }
        #endregion

        public event EventHandler<TableVm> TableSelected;

        /// <summary>
        /// Raises the TableSelected event.
        /// </summary>
        private void OnTableSelected(TableVm table)
        {
        // The null-conditional invoke makes this a no-op when nothing is subscribed.
        TableSelected?.Invoke(this, table);
        }
        #region PayOff

        /// <summary>
        /// واریز نقدی
        /// </summary>
        public delegate Boolean delegatePayOffEventHandler(object sender, EventArgs args);

        /// <summary>
        /// Handlers receive the order or list of orders as the sender and return whether the
        /// payment succeeded. With several subscribers, the delegate's return value is that of the
        /// last handler.
        /// </summary>
        public event delegatePayOffEventHandler PayOffEventHandler;
        /// <summary>
        /// Pays the selected orders of SelectedTable together. No selection shows an error and
        /// throws, and that exception is caught by the method's own handler, logged, displayed and
        /// rethrown to the caller. On success the paid orders are removed and paging is rebuilt;
        /// otherwise their selection is cleared.
        /// </summary>
        public void IntegratedPayOffOrders()
        {
            try
            {
                var orders = SelectedTable.Orders.Where(a => a.IsSelected).ToList();
                if (orders.Count == 0)
                {
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception("فاکتوری انتخاب نشده است"), MessageBoxButton.OK, MessageBoxImage.Error));
                    throw new Exception("فاکتوری انتخاب نشده است");
                }
                var valid = PayOffEventHandler?.Invoke(orders, null);
                if (valid == true)
                {
                    foreach (var order in orders)
                    {
                        SelectedTable.Orders.Remove(order);
                    }
                    SetOrdersInPage();
                }
                else
                {
                    orders.Select(p => p).ToList().ForEach(x => x.IsSelected = false);
                }
            }
            catch (Exception ex)
            {
                Zennenex.Utility.LogManager.Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error));
                throw ex;
            }
        }
        /// <summary>
        /// The multi-invoice dialog is used only when the setting allows several invoices per table
        /// and the table has more than one. Any non-null dialog result ends with all selections
        /// cleared. An exception from either path skips setting ReturnInvoiceIntoTable.
        /// </summary>
        private void PayOff()
        {
            if (CurrentSettings.CanAssignManyFacturestoOneTable && SelectedTable.Orders.Count > 1)
            {
                var result = DialogBoxHelper.ShowDialog(new IntegratedPayOffOrdersVm(SelectedTable));
                if (result != null)
                {
                    if (result == true)
                    {
                        this.IntegratedPayOffOrders();
                    }
                    SelectedTable.Orders.Select(p => p).ToList().ForEach(x => x.IsSelected = false);
                }
            }
            else
            {
                OnPayOff();
                CloseInvoiceDetails();
            }
            ReturnInvoiceIntoTable = true;
        }

        public AlwaysOnCommand PayOffCommand { get; set; }

        /// <summary>
        /// Validations throws when nothing is selected, so the null check only guards a later
        /// change. On success the order is removed from the table recorded during paging, and the
        /// index check tolerates an order already gone. A refused payment closes the details panel
        /// when that table is the console's selected table.
        /// </summary>
        private void OnPayOff()
        {
            Validations();

            var selectedOrder = SelectedTable.SelectedOrder;
            if (selectedOrder == null)
                return;

            var valid = PayOffEventHandler?.Invoke(selectedOrder, null);
            if (valid == true)
            {
                var index = selectedOrder.Table.Orders.IndexOf(selectedOrder);
                if (index != -1)
                {
                    selectedOrder.Table.Orders.RemoveAt(index);
                }
                SetOrdersInPage();
            }
            else
            {
                if (ConsoleWindowVm.Instance.SaloonPage.SelectedTable != null && selectedOrder.Table.Id == ConsoleWindowVm.Instance.SaloonPage.SelectedTable.Id)
                    ConsoleWindowVm.Instance.SaloonPage.View.HideInvoiceDetails();
            }

        }
        #endregion

        #region PrintInvoice

        /// <summary>
        /// چاپ فاکتور
        /// </summary>
        public delegate Boolean delegatePrintInvoiceventHandler(object sender, EventArgs args);
        public event delegatePrintInvoiceventHandler PrintInvoiceEventHandler;
        public delegate Boolean delegatePrintInvoiceventHandlerA5(object sender, EventArgs args);
        public event delegatePrintInvoiceventHandlerA5 PrintInvoiceEventHandlerA5;
        /// <summary>
        /// The handler's return value is read but not used, so the print result does not change
        /// state here.
        /// </summary>
        private void OnPrintInvoice()
        {
            Validations();
            var selectedOrder = SelectedTable.SelectedOrder;
            var valid = PrintInvoiceEventHandler?.Invoke(selectedOrder, null);
        }
        private void OnPrintInvoiceA5()
        {
            Validations();
            var selectedOrder = SelectedTable.SelectedOrder;
            var valid = PrintInvoiceEventHandlerA5?.Invoke(selectedOrder, null);
        }
        #endregion

        #region PrintKitSaloonchen

        /// <summary>
        /// چاپ آشپزخانه
        /// </summary>
        public delegate Boolean delegatePrintKitcheneventHandler(object sender, EventArgs args);
        public event delegatePrintKitcheneventHandler PrintKitchenEventHandler;

        /// <summary>
        /// Like the invoice prints, it passes the selected OrderVm as the sender and ignores the
        /// result.
        /// </summary>
        private void OnPrintKitchen()
        {
            Validations();
            var selectedOrder = SelectedTable.SelectedOrder;
            PrintKitchenEventHandler?.Invoke(selectedOrder, null);
        }


        #endregion

        #region Validations

        /// <summary>
        /// Shows the error dialog and then throws, so no caller continues without a selected order.
        /// SelectedTable itself must already be non-null.
        /// </summary>
        public void Validations()
        {
            if (SelectedTable.SelectedOrder == null)
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception("فاکتوری انتخاب نشده است"), MessageBoxButton.OK, MessageBoxImage.Error));
                throw new Exception("فاکتوری انتخاب نشده است");
            }
        }

        #endregion

        #region CloseFrmCommand
        /// <summary>
        /// The dialog host listens to CloseRequested; the nullable result carries OK, cancel or no
        /// choice.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public DialogActionCommand CloseFrmCommand { get; set; }


        #endregion

        #region OkCommand
        public DialogActionCommand OkCommand { get; set; }

        #endregion



        #region IntegretedInvoicepropertis

        /// <summary>
        /// Static, so one button reference is shared by all instances. It is updated by
        /// OnBtnCloseInvoiceChanged.
        /// </summary>
        private static Button btnCloseInvoice = null;

        /// <summary>
        /// Zoom Value
        /// </summary>
        public static readonly DependencyProperty ZoomValProperty =
            DependencyProperty.Register("ZoomVal", typeof(double), typeof(SaloonPageVm),
            new PropertyMetadata(0d, new PropertyChangedCallback((d, e) => CurrentSettings.SaloonZoomValue = (double)e.NewValue)));

        /// <summary>
        /// Defaults to 0 until the constructor loads the saved zoom; every later change is
        /// persisted through the property callback.
        /// </summary>
        public double ZoomVal
        {
            get { return (double)GetValue(ZoomValProperty); }
            set { SetValue(ZoomValProperty, value); }
        }

        /// <summary>
        ///  تعداد صفحات 
        /// </summary>
        public static readonly DependencyProperty NumberPagesProperty =
            DependencyProperty.Register("NumberPages", typeof(int), typeof(SaloonPageVm),
            new PropertyMetadata(0));

        /// <summary>
        /// Set only by SetOrdersInPage and compared with pageIndex by NextPage to decide whether
        /// Next stays enabled.
        /// </summary>
        public int NumberPages
        {
            get { return (int)GetValue(NumberPagesProperty); }
            set { SetValue(NumberPagesProperty, value); }
        }



        /// <summary>
        /// شاخص صفحه قبلی جزئیات فاکتور
        /// </summary>
        public static readonly DependencyProperty IsEnablePerviousPageInvoicesDetailsProperty =
            DependencyProperty.Register("IsEnablePerviousPageInvoicesDetails",
            typeof(bool), typeof(SaloonPageVm), new PropertyMetadata(false));
        /// <summary>
        /// Bound to the Previous button; it is false on page 1 and after a reset by
        /// SetOrdersInPage.
        /// </summary>
        public bool IsEnablePerviousPageInvoicesDetails
        {
            get { return (bool)GetValue(IsEnablePerviousPageInvoicesDetailsProperty); }
            set { SetValue(IsEnablePerviousPageInvoicesDetailsProperty, value); }
        }


        /// <summary>
        /// شاخص صفحه بعدی جزئیات فاکتور
        /// </summary>
        public static readonly DependencyProperty IsEnableNextPageInvoicesDetailsProperty =
            DependencyProperty.Register("IsEnableNextPageInvoicesDetails",
            typeof(bool), typeof(SaloonPageVm), new PropertyMetadata(false));
        public bool IsEnableNextPageInvoicesDetails
        {
            get { return (bool)GetValue(IsEnableNextPageInvoicesDetailsProperty); }
            set { SetValue(IsEnableNextPageInvoicesDetailsProperty, value); }
        }

        /// <summary>
        /// Button close ezafe dar invoice details
        /// 
        /// </summary>
        public static readonly DependencyProperty BtnCloseInvoiceProperty =
            DependencyProperty.RegisterAttached("BtnCloseInvoice", typeof(Button), typeof(SaloonPageVm), new FrameworkPropertyMetadata(new PropertyChangedCallback(OnBtnCloseInvoiceChanged)));


        /// <summary>
        /// Static Set and Get accessors let XAML attach BtnCloseInvoice to any element.
        /// </summary>
        public static void SetBtnCloseInvoice(DependencyObject element, Button value)
        {
            element.SetValue(BtnCloseInvoiceProperty, value);
        }
        public static Button GetBtnCloseInvoice(DependencyObject element)
        {
            return (Button)element.GetValue(BtnCloseInvoiceProperty);
        }

        /// <summary>
        /// Stores the element the property is attached to, cast as a Button, in the shared static
        /// field; a non-Button element stores null.
        /// </summary>
        public static void OnBtnCloseInvoiceChanged(DependencyObject obj,
            DependencyPropertyChangedEventArgs args)
        {
            btnCloseInvoice = obj as Button;
        }



        /// <summary>
        /// همه میز ها را چک می کند مربوط به نمایش همه میزها را چک وحذف میکند 
        /// </summary>
        public static readonly DependencyProperty AllTablesIsCheckedProperty =
            DependencyProperty.Register("AllTablesIsChecked", typeof(bool), typeof(SaloonPageVm),
            new PropertyMetadata(false));
        public bool AllTablesIsChecked
        {
            get { return (bool)GetValue(AllTablesIsCheckedProperty); }
            set { SetValue(AllTablesIsCheckedProperty, value); }
        }

        /// <summary>
        /// تعداد فاکتوربرای هر صفحه
        /// </summary>
        public static readonly DependencyProperty InvoicesCountInPerPageProperty =
            DependencyProperty.Register("InvoicesCountInPerPage", typeof(int), typeof(SaloonPageVm),
            new PropertyMetadata(2));
        /// <summary>
        /// Page size for the selected table's invoices, 2 by default. It must be positive because
        /// SetOrdersInPage divides by it.
        /// </summary>
        public int InvoicesCountInPerPage
        {
            get { return (int)GetValue(InvoicesCountInPerPageProperty); }
            set
            {

                SetValue(InvoicesCountInPerPageProperty, value);
            }
        }



        /// <summary>
        /// چک باکس لیوت زدن بر روی میز ها
        /// </summary>
        public static readonly DependencyProperty IsCheckedTableLayoutProperty =
            DependencyProperty.Register("IsCheckedTableLayout", typeof(bool), typeof(SaloonPageVm),
            new PropertyMetadata(false));

        /// <summary>
        /// OkSaloon and CancelSaloon reset it to false after leaving arrangement mode.
        /// </summary>
        public bool IsCheckedTableLayout
        {
            get { return (bool)GetValue(IsCheckedTableLayoutProperty); }
            set { SetValue(IsCheckedTableLayoutProperty, value); }
        }
        #endregion

        /// <summary>
        /// The selected Table. 
        /// </summary>
        public static readonly DependencyProperty SelectedTableProperty =
            DependencyProperty.Register("SelectedTable", typeof(TableVm), typeof(SaloonPageVm),
            new PropertyMetadata(null));

        /// <summary>
        /// Most commands, paging and validation read this without a null check, so a table must be
        /// selected before they run.
        /// </summary>
        public TableVm SelectedTable
        {
            get { return (TableVm)GetValue(SelectedTableProperty); }
            set { SetValue(SelectedTableProperty, value); }
        }

        /// <summary>
        /// میز انتخاب شده توسط کاربر
        /// </summary> 
        public static readonly DependencyProperty SelectedTableByUserProperty =
            DependencyProperty.Register("SelectedTableByUser", typeof(TableVm), typeof(SaloonPageVm),
            new PropertyMetadata(null, new PropertyChangedCallback((d, e) =>
            {
                // Any non-null table confirms the dialog at once, and setting null does nothing.
                // Because dependency properties notify only on change, choosing the same table
                // again does not fire the callback.
                var c = d as SaloonPageVm;
                if (e.NewValue is TableVm)
                {
                    c.OkCommand.Execute();
                }

            })));

        public TableVm SelectedTableByUser
        {
            get { return (TableVm)GetValue(SelectedTableByUserProperty); }
            set { SetValue(SelectedTableByUserProperty, value); }
        }

        /// <summary>
        /// نوع عمل کردن 
        /// </summary>

        public static readonly DependencyProperty TableActionTypeProperty =
            DependencyProperty.Register("TableActionType", typeof(TableActionType), typeof(SaloonPageVm),
            new PropertyMetadata(TableActionType.SelectTable));

        /// <summary>
        /// Defaults to SelectTable; nothing in this class changes it.
        /// </summary>
        public TableActionType TableActionType
        {
            get { return (TableActionType)GetValue(TableActionTypeProperty); }
            set { SetValue(TableActionTypeProperty, value); }
        }

        /// <summary>
        /// قابل نمایش یا عدم نمایش سالن ها
        /// </summary>
        public Boolean SaloonsVisibility
        {
            get
            {
                // True only when the setting allows categories and there are at least two saloons.
                // As a plain CLR property it raises no change notification.
                if (CurrentSettings.SaloonViewShowTableCategories && Saloons.Count > 1)
                    return true;
                else
                    return false;
            }
        }

        public bool CanAssignMultiInvoicesToTable
        {
            get
            {
                // The same setting decides in PayOff whether the multi-invoice pay-off dialog is
                // offered.
                return CurrentSettings.CanAssignManyFacturestoOneTable;
            }
        }



        public static readonly DependencyProperty SelectedSaloonProperty =
            DependencyProperty.Register("SelectedSaloon", typeof(SaloonVm), typeof(SaloonPageVm),
            new PropertyMetadata(null));

        /// <summary>
        /// سالن انتخاب شده
        /// </summary>
        public SaloonVm SelectedSaloon
        {
            // Set by SetSelectedSaloon after loading. The table filters, ShowAllTables and
            // UpdateDriverCategory dereference it directly.
            get { return (SaloonVm)GetValue(SelectedSaloonProperty); }
            set
            {

                SetValue(SelectedSaloonProperty, value);

            }
        }

        /// <summary>
        /// حالت میزها
        /// این حالت برای برای تغییر میزها یا قالب بندی میزها می باشد
        /// </summary>
        public static readonly DependencyProperty TableModeProperty =
            DependencyProperty.Register("TableMode", typeof(TableMode), typeof(SaloonPageVm),
            new PropertyMetadata(TableMode.MethodsDisplayTables));

        /// <summary>
        /// The mode commands switch between display, change-table and arrangement modes, and both
        /// exit paths return to MethodsDisplayTables.
        /// </summary>
        public TableMode TableMode
        {
            get { return (TableMode)GetValue(TableModeProperty); }
            set { SetValue(TableModeProperty, value); }
        }

        /// <summary>
        /// حالت انتخاب سالن برای چاپ یکپارچه
        /// </summary>
        public static readonly DependencyProperty IsVisibleSelectedSaloonForPrintIntegredProperty =
            DependencyProperty.Register("IsVisibleSelectedSaloonForPrintIntegred", typeof(Boolean), typeof(SaloonPageVm),
            new PropertyMetadata(false));


        public bool IsVisibleSelectedSaloonForPrintIntegred
        {
            get { return (Boolean)GetValue(IsVisibleSelectedSaloonForPrintIntegredProperty); }
            set { SetValue(IsVisibleSelectedSaloonForPrintIntegredProperty, value); }
        }


        /// <summary>
        /// Evaluated on every read, so the permission is checked again whenever the binding reads
        /// it.
        /// </summary>
        public bool CanChangeTable => Zennenex.POS.BusinessLogic.Console.Permissions.Saloon.CanChangeTable();


        /// <summary>
        /// قابل جا به جایی یا عدم قابل جا به جایی میزها
        /// </summary>
        public static readonly DependencyProperty AllowDraggingProperty =
            DependencyProperty.Register("AllowDragging", typeof(bool), typeof(SaloonPageVm), new PropertyMetadata(false));

        /// <summary>
        /// True only while TableLayout is checked; every other mode command sets it to false.
        /// </summary>
        public bool AllowDragging
        {
            get { return (bool)GetValue(AllowDraggingProperty); }
            set { SetValue(AllowDraggingProperty, value); }
        }



        public static readonly DependencyProperty OrdersTableProperty =
            DependencyProperty.Register("OrdersTable", typeof(OrdersTableVm), typeof(SaloonPageVm),
            new PropertyMetadata(null));

        /// <summary>
        /// Created once in the constructor together with OrderDetailsTable.
        /// </summary>
        public OrdersTableVm OrdersTable
        {
            get { return (OrdersTableVm)GetValue(OrdersTableProperty); }
            set { SetValue(OrdersTableProperty, value); }
        }

        public static readonly DependencyProperty OrderDetailsTableProperty =
            DependencyProperty.Register("OrderDetailsTable", typeof(OrderDetailsTableVm), typeof(SaloonPageVm),
            new PropertyMetadata(null));

        public OrderDetailsTableVm OrderDetailsTable
        {
            get { return (OrderDetailsTableVm)GetValue(OrderDetailsTableProperty); }
            set { SetValue(OrderDetailsTableProperty, value); }

        }

        /// <summary>
        /// Read-only; filled once in the constructor, and RefreshSaloon reuses the same SaloonVm
        /// instances.
        /// </summary>
        public ObservableCollection<SaloonVm> Saloons
        {
            get { return this._saloons; }
        }

        /// <summary>
        /// Assigned from outside. CloseInvoiceDetails uses it directly, while the message and
        /// pay-off handlers go through the console window's saloon page.
        /// </summary>
        public Zennenex.POS.Console.ViewModel.Interface.ISaloonView View { get; set; }

        #region Variables

        /// <summary>
        /// 0 before any paging, then the 1-based current page of the selected table's orders.
        /// </summary>
        private int pageIndex;
        private ObservableCollection<SaloonVm> _saloons = new ObservableCollection<SaloonVm>();
        /// <summary>
        /// Deferred query kept from the constructor; it is enumerated once when the saloons are
        /// built.
        /// </summary>
        private IEnumerable<DriverCategory> _lSaloonCategory;
        #endregion

        #region "اتو پرینت یکپارچه"
        /// <summary>
        /// Raised by OkTableSelector with a List&lt;Facture&gt; of every flagged table's invoices
        /// as the argument.
        /// </summary>
        public event EventHandler<object> IntegratedInvoicePrint;

        #endregion

    }
}
