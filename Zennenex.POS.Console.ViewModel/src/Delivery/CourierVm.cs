/*
 * Holds one delivery driver and the delivery and online invoices assigned to them, as OrderVm
 * items in an observable collection that a WPF view can bind to. Invoices are fetched page by page
 * through Invoice.GetFactures, either at once on the dispatcher thread or on a BackgroundWorker
 * whose completion handler fills the list. A reload resets the shared DeliveryPageVm courier page
 * index to 0, records which invoice numbers were selected, clears the list, loads the first page
 * and then selects those numbers again. On the background path that reselection is parked in a
 * field until the worker completes.
 */
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.ViewModel;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Delivery.EntityModels;
using System.Collections.ObjectModel;
using Zennenex.Utility;
using Zennenex.Infrastructure.Enums;
using LogManager = Zennenex.Utility.LogManager;

namespace Zennenex.POS.Console.ViewModel.Delivery
{
    /// <summary>
    /// A DependencyObject, so its property values must be read and written on the thread that owns
    /// its Dispatcher; all list changes below are routed there.
    /// </summary>
    public class CourierVm : DependencyObject, ICloneable
    {
        // DependencyProperty
        #region DP

        public static readonly DependencyProperty CourierNameProperty =
            DependencyProperty.Register("CourierName", typeof(string), typeof(CourierVm),
            new PropertyMetadata(""));

        public static readonly DependencyProperty DeliveryPaymentPriceProperty =
            DependencyProperty.Register("DeliveryPaymentPrice", typeof(int), typeof(CourierVm),
            new PropertyMetadata(0));

        public static readonly DependencyProperty InvoiceCountProperty =
            DependencyProperty.Register("InvoiceCount", typeof(int), typeof(CourierVm),
            new PropertyMetadata(0));
        
        /// <summary>
        /// Read by FillInvoices: while true, every invoice added to the list, on any page, starts
        /// out selected.
        /// </summary>
        public static readonly DependencyProperty IsSelectedAllCoureirInvoiceProperty =
         DependencyProperty.Register("IsSelectedAllCoureirInvoice", typeof(bool), typeof(CourierVm),
         new PropertyMetadata(false));

        public static readonly DependencyProperty TotalInvoicesPriceProperty =
            DependencyProperty.Register("TotalInvoicesPrice", typeof(int), typeof(CourierVm),
            new PropertyMetadata(0));

        public static readonly DependencyProperty CourierShareProperty =
            DependencyProperty.Register("CourierShare", typeof(int), typeof(CourierVm),
            new PropertyMetadata(0));

        public static readonly DependencyProperty CourierIdProperty =
            DependencyProperty.Register("CourierId", typeof(int), typeof(CourierVm),
            new PropertyMetadata(0));


        #endregion

        // Property
        #region P

        public GenericAlwaysOnCommand<Object> CourierCheckedCommand { get; set; }

        #endregion

        // Property
        #region P

        ObservableCollection<OrderVm> _invoices = new ObservableCollection<OrderVm>();

        /// <summary>
        /// Replaced by a new worker on each background load; only the most recent one is referenced
        /// here.
        /// </summary>
        BackgroundWorker backgroundWorkerLoadFactures;

        /// <summary>
        /// Selections waiting for a background load to finish, or null when there are none.
        /// </summary>
        List<int> _pendingSelectedInvoicesIds;


        #endregion

        public Model.Delivery.EntityModels.Driver Model;

        /// <summary>
        /// Name must not be null, or the length check below throws.
        /// </summary>
        public CourierVm(Driver model)
        {

            Model = model;

            // Display names are cut to 15 characters. A 20-character name keeps its first 15, and
            // a name of exactly 15 is kept whole.
            if (model.Name.Length >= 15)
            {
                this.CourierName = model.Name.Substring(0, 15);
            }
            else
            {
                this.CourierName = model.Name;
            }
            this.CourierId = model.Id;

            // The checkbox command reloads invoices only when it receives true.
            CourierCheckedCommand = new GenericAlwaysOnCommand<Object>(CourierChecked);
            
        }

        public ObservableCollection<OrderVm> Invoices
        {
            get
            {
                return _invoices;
            }
        }

        public string CourierName
        {
            get
            {
                return (string)GetValue(CourierNameProperty);
            }
            set
            {
                SetValue(CourierNameProperty, value);
            }
        }

        public int DeliveryPaymentPrice
        {
            get
            {
                return (int)GetValue(DeliveryPaymentPriceProperty);
            }

            set
            {
                SetValue(DeliveryPaymentPriceProperty, value);
            }
        }

        public int InvoiceCount
        {
            get
            {
                return (int)GetValue(InvoiceCountProperty);
            }
            set
            {
                SetValue(InvoiceCountProperty, value);
            }
        }

        public bool IsSelectedAllCoureirInvoice
        {
            get
            {
                return (bool)GetValue(IsSelectedAllCoureirInvoiceProperty);
            }
            set
            {
                SetValue(IsSelectedAllCoureirInvoiceProperty, value);
            }
        }

        /// <summary>
        /// Returns the page selected by index and take for this driver. A failure is logged, shown
        /// in an error dialog and rethrown, so callers still see the exception.
        /// </summary>
        private List<Facture> GetFactures(int? factureId,int index , int take)
        {
            try
            { 
            // Only delivery and online invoices are listed, sent as their service-type ids joined
            // by a comma (FactureGetAll's @serviceType).
            string invoiceStatusId = ((int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery).ToString() + "," + ((int)Zennenex.POS.Model.Sales.Enums.ServiceType.Online).ToString();
            // The driver's Id is passed as a string, so only this driver's invoices are returned.
            return POS.BusinessLogic.Console.Invoice.Invoice.GetFactures(null, null, invoiceStatusId, null, false, false, factureId, factureId, false, this.Model.Id.ToString(), index, take, true, null, null, null, null, false, null);
           
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, this.GetType(), MethodInfo.GetCurrentMethod());
                ConsoleWindow.DialogBoxHelper.ShowDialog(new Tools.MessageBoxVm("خطا", ex, Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
                throw ex;
            }
        }

        /// <summary>
        /// Appends to Invoices and never clears it; callers clear the list first when they want a
        /// fresh list. Because it changes a bound collection, it runs on the dispatcher thread.
        /// </summary>
        private void FillInvoices(List<Facture> factures)
        {
            try
            { 
            foreach (Facture factureItem in factures)
            {
                // Builds each row with the driver-updating factory, unlike GetAllOrders.
                OrderVm orderVm = OrderVm.CreateOrderVmWithUpdateDriver(factureItem, ConsoleMode.Delivery, false);
                if (IsSelectedAllCoureirInvoice)
                {
                    orderVm.IsSelected = true;
                }
                this.Invoices.Add(orderVm);
            }
            }
           catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, this.GetType(), MethodInfo.GetCurrentMethod());
                ConsoleWindow.DialogBoxHelper.ShowDialog(new Tools.MessageBoxVm("خطا", ex, Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
                throw ex;
            }

        }

        /// <summary>
        /// Fetches and fills inside one Dispatcher.Invoke, so the caller blocks until the page has
        /// been loaded and added on the UI thread.
        /// </summary>
        public void ReloadInvoices(int? factureId,int index, int take)
        {
            try
            {
                this.Dispatcher.Invoke((Action)(() =>
                    {
                        var factures = GetFactures(factureId,index,take);
                        FillInvoices(factures);
                    }),
                    DispatcherPriority.Background);
            }
            catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, this.GetType(), MethodInfo.GetCurrentMethod());
                ConsoleWindow.DialogBoxHelper.ShowDialog(new Tools.MessageBoxVm("خطا", ex, Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
                throw ex;
            }
        }

        /// <summary>
        /// Starts a background load only when isRunWorkerAsync is true; when it is false the call
        /// does nothing.
        /// </summary>
        public void ReloadInvoices(int? factureId, int index, int take,bool isRunWorkerAsync)
        {
            if (isRunWorkerAsync)
            {
                LoadFacturesInBackgroundWorker(factureId, index, take);
            }
        }

        /// <summary>
        /// Adds a single invoice unless one with the same InvoiceNumber is already listed. It asks
        /// for index 0, take 1 and keeps the first result, so a missing or foreign invoice leaves
        /// the list unchanged.
        /// </summary>
        public void ReloadInvoiceByCourier(int factureId)
        {
            if (!Invoices.Any(a => a.InvoiceNumber == factureId))
            {
                string invoiceStatusId = ((int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery).ToString() + "," + ((int)Zennenex.POS.Model.Sales.Enums.ServiceType.Online).ToString();
                // The null-conditional allows a null result from GetFactures as well as an empty
                // one.
                Facture invoice = POS.BusinessLogic.Console.Invoice.Invoice.GetFactures(null, null, invoiceStatusId, null, false, false, factureId, factureId, false, this.Model.Id.ToString(), 0, 1)?.FirstOrDefault();
                if (invoice != null)
                {
                    var order = OrderVm.CreateOrderVmWithUpdateDriver(invoice, ConsoleMode.Delivery, false);
                    Invoices.Add(order);
                }
            }
        }

        /// <summary>
        /// A worker from an earlier call is not cancelled, so if two loads overlap, each completed
        /// one appends its page.
        /// </summary>
        private void LoadFacturesInBackgroundWorker(int? factureId, int index, int take)
        {
            backgroundWorkerLoadFactures = new BackgroundWorker();
            backgroundWorkerLoadFactures.DoWork += new DoWorkEventHandler(backgroundWorkerLoadFactures_DoWork);
            backgroundWorkerLoadFactures.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorkerLoadFactures_RunWorkerCompleted);
            
            // RunWorkerAsync takes one argument, so the three values travel in a dictionary whose
            // keys must match those read in DoWork.
            Dictionary<string, object> paramDic = new Dictionary<string, object>();
            paramDic.Add("factureId", factureId);
            paramDic.Add("index", index);
            paramDic.Add("take", take);

            backgroundWorkerLoadFactures.RunWorkerAsync(paramDic);
        }

        /// <summary>
        /// RunWorkerCompleted is raised on the thread that started the worker when it has a
        /// synchronization context. A failed DoWork has already logged and shown its error.
        /// </summary>
        private void backgroundWorkerLoadFactures_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        { 
            try
            { 
            if (e.Error != null)
                return;
            // Reached only when DoWork succeeded, so Result holds the List<Facture> it stored.
            List<Facture> factures = (List<Facture>)e.Result;
            // Filling and reselecting are marshalled to this object's dispatcher because Invoices
            // and OrderVm selection are UI-bound.
            this.Dispatcher.Invoke((Action)(() =>
                {
                    FillInvoices(factures);
                    // Selection is reapplied only after the new rows exist; before that there
                    // would be no rows to match. The field is cleared afterwards so that a later
                    // load does not apply it again.
                    if (_pendingSelectedInvoicesIds != null)
                    {
                        SetIsSelectedInvoices(_pendingSelectedInvoicesIds);
                        _pendingSelectedInvoicesIds = null;
                    }
                }),
                DispatcherPriority.Background);
            }
           catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, this.GetType(), MethodInfo.GetCurrentMethod());
                ConsoleWindow.DialogBoxHelper.ShowDialog(new Tools.MessageBoxVm("خطا", ex, Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
                throw ex;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread, so only the fetch happens here. An exception rethrown from
        /// this handler reaches RunWorkerCompleted as e.Error.
        /// </summary>
        private void backgroundWorkerLoadFactures_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
            Dictionary<string, object> paramDic = e.Argument as Dictionary<string, object>;

            // Unboxing works for a stored null as well, because the cast is to int? and not int.
            List<Facture> factures = GetFactures((int?)paramDic["factureId"], (int)paramDic["index"], (int)paramDic["take"]);
            e.Result = factures;
            }
         catch (Exception ex)
            {
                LogManager.Logger.SaveError(ex, this.GetType(), MethodInfo.GetCurrentMethod());
                ConsoleWindow.DialogBoxHelper.ShowDialog(new Tools.MessageBoxVm("خطا", ex, Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
                throw ex;
            }
        }
        
        /// <summary>
        /// The clone is rebuilt from the same Model reference. Invoices, selections and the price,
        /// count and share values are not carried over and return to their defaults.
        /// </summary>
        public object Clone()
        {
            return new CourierVm(this.Model);
        }

        public int TotalInvoicesPrice
        {
            get
            {
                return (int)GetValue(TotalInvoicesPriceProperty);
            }
            set
            {
                SetValue(TotalInvoicesPriceProperty, value);
            }
        }

        public int CourierShare
        {
            get
            {
                return (int)GetValue(CourierShareProperty);
            }
            set
            {
                SetValue(CourierShareProperty, value);
            }
        }

        public int CourierId
        {
            get
            {
                return (int)GetValue(CourierIdProperty);
            }
            set
            {
                SetValue(CourierIdProperty, value);
            }
        }

        /// <summary>
        /// Builds a separate list and does not touch Invoices. It fetches index 0 with take 1000,
        /// so at most that many invoices come back, and it uses the plain CreateOrderVm factory.
        /// </summary>
        public List<OrderVm> GetAllOrders()
        {
            List<OrderVm> orderVms = new List<OrderVm>();

            string invoiceStatusId = ((int)Zennenex.POS.Model.Sales.Enums.ServiceType.Delivery).ToString() + "," + ((int)Zennenex.POS.Model.Sales.Enums.ServiceType.Online).ToString();
            List<Facture> factures = POS.BusinessLogic.Console.Invoice.Invoice.GetFactures(null, null, invoiceStatusId, null, false, false, null, null, false, this.Model.Id.ToString(), 0, 1000, true, null, null, null, null, false, null);
            foreach (var item in factures)
            {
                OrderVm orderVm = OrderVm.CreateOrderVm(item, ConsoleMode.Delivery, false);
                orderVms.Add(orderVm);
            }

            return orderVms;
        }

        /// <summary>
        /// The parameter must be a boxed bool, or the cast throws. An uncheck (false) leaves the
        /// current list as it is.
        /// </summary>
        private void CourierChecked(object isChecked)
        {
            if ((bool)isChecked)
            {
                ReloadCourierInvoices();
            }
        }

        /// <summary>
        /// Synchronous reload. Example: invoices 12 and 15 are selected and the new first page
        /// holds 12 but not 15; after the reload 12 is selected and 15 is gone.
        /// </summary>
        public void ReloadCourierInvoices()
        {
            // Resets the paging index that DeliveryPageVm shares, so later page requests continue
            // from the first page.
            DeliveryPageVm._pageCourierInvoiceIndex = 0;
            // Taken before Clear, since clearing loses the selection state held by the rows.
            var selectedInvoicesIds = CloneSelectedInvoicesIds();
            Invoices.Clear();
            ReloadInvoices(null, DeliveryPageVm._pageCourierInvoiceIndex, DeliveryPageVm._pageCourierInvoiceSize);
            // ReloadInvoices has already filled the list synchronously, so the saved ids can be
            // matched at once.
            SetIsSelectedInvoices(selectedInvoicesIds);
        }
        
        public void ReloadCourierInvoices(bool isRunWorkerAsync)
        {
            DeliveryPageVm._pageCourierInvoiceIndex = 0;
            var selectedInvoicesIds = CloneSelectedInvoicesIds();
            Invoices.Clear();
            // On the background path the ids are applied by the completion handler. On the other
            // path nothing is loaded, so the list stays cleared and nothing remains pending.
            _pendingSelectedInvoicesIds = isRunWorkerAsync ? selectedInvoicesIds : null;
            ReloadInvoices(null, DeliveryPageVm._pageCourierInvoiceIndex, DeliveryPageVm._pageCourierInvoiceSize, isRunWorkerAsync);
        }

        /// <summary>
        /// Captures selected InvoiceNumbers as a new list, so clearing Invoices does not affect the
        /// result.
        /// </summary>
        private List<int> CloneSelectedInvoicesIds()
        {
            return Invoices.Where(f => f.IsSelected == true).Select(f => f.InvoiceNumber).ToList();
        }

        /// <summary>
        /// Ids with no matching row are skipped. When numbers repeat, only the first matching row
        /// is selected.
        /// </summary>
        private void SetIsSelectedInvoices(List<int> selectedInvoicesIds)
        {
            foreach (var item in selectedInvoicesIds)
            {
                var orderVm = Invoices.Where(f => f.InvoiceNumber == item).FirstOrDefault();
                if (orderVm != null)
                {
                    orderVm.IsSelected = true;
                }
            }
        }
    }
}
