/*
 * Drives the online-order page. It keeps static lists of pending, accepted and rejected online
 * orders, plus one display list that mirrors either the accepted list or the rejected list.
 * ShowPage fills these lists from the business layer. After that, change notifications from Online
 * keep them current: each is queued onto the UI dispatcher and routed by change type to the insert
 * or update handler. Those static handlers reach the live page through
 * ConsoleWindowVm.Instance.OnlinePage. Operator commands accept, reject or mark an order ready
 * through Online and report errors in dialogs, and accepted orders are printed according to their
 * interface's print flags.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Zennenex.POS.BusinessLogic.Console.Online;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Order.OnlineOrder;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Online.Core.Enums;
using Zennenex.POS.PrintController;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.ViewModel;
using Services = Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.Console.ViewModel.OnlineOrder
{
    using MessageBoxButton = Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton;
    using MessageBoxImage = Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage;
    // Inside Zennenex.POS the bare name Online is the namespace Zennenex.POS.Online, not Zennenex.POS's class.
    using Online = Zennenex.POS.BusinessLogic.Console.Online.Online;

    /// <summary>
    /// Dialog view model whose bindable state lives in dependency properties, while the order lists
    /// are static and so shared by every instance.
    /// </summary>
    public class OnlinePageVm : DependencyObject, IDialogCloseRequested
    {
        #region Event Definition

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// The null check skips raising the event when nobody is subscribed.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            if (CloseRequested != null)
                CloseRequested(this, new DialogCloseRequestedEventArgs(dialogResult));
        }
        #endregion
        #region ViewModel's StaticMembers

        /// <summary>
        /// Set true by ShowPage and false by ClosePage.
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.Register("IsVisible",
                                        typeof(bool),
                                        typeof(OnlinePageVm), new PropertyMetadata(false));

        /// <summary>
        /// Whenever the selection changes, IsTelrotecOrder is recomputed. It is true only for a
        /// non-null order whose interface is Telrotec, and false when the selection is null.
        /// </summary>
        public static readonly DependencyProperty SelectedOnlineOrderProperty =
            DependencyProperty.Register("SelectedOnlineOrder",
                                        typeof(OnlineOrderVm),
                                        typeof(OnlinePageVm), new PropertyMetadata(null, (d, e) =>
                                        {
                                            // The callback receives the owning object, so this
                                            // cast gives the instance whose selection changed.
                                            OnlinePageVm onlinePageVm = (OnlinePageVm)d;
                                            if (onlinePageVm.SelectedOnlineOrder != null && onlinePageVm.SelectedOnlineOrder.OnlineInterfaceType==Zennenex.Infrastructure.Enums.OnlineInterfaceName.Telrotec)
                                            {
                                                onlinePageVm.IsTelrotecOrder = true;
                                            }
                                            else
                                            {
                                                onlinePageVm.IsTelrotecOrder = false;
                                            }
                                        }));

        public static readonly DependencyProperty IsVisibleOnlineOrderRejectFormProperty =
            DependencyProperty.Register("IsVisibleOnlineOrderRejectForm",
                                        typeof(bool),
                                        typeof(OnlinePageVm), new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedOnlineCauseOfRejectsProperty =
            DependencyProperty.Register("SelectedOnlineCauseOfRejects",
                                        typeof(OnlineCauseOfRejectVm),
                                        typeof(OnlinePageVm), new PropertyMetadata(null));




        /// <summary>
        /// Number of pending orders. It is seeded from Online.GetCountOnlineOrders in the
        /// constructor and afterwards set from the pending list's Count after each update, insert
        /// or accept.
        /// </summary>
        public static readonly DependencyProperty CountOnlineOrderProperty =
            DependencyProperty.Register("CountOnlineOrder",
                                        typeof(int),
                                        typeof(OnlinePageVm), new PropertyMetadata(0));

        /// <summary>
        /// Chooses which list the event handlers rebuild the display list from: true means accepted
        /// orders, false means rejected ones. ShowPage resets it to true.
        /// </summary>
        public static readonly DependencyProperty IsCheckedAcceptedOrderProperty =
            DependencyProperty.Register("IsCheckedAcceptedOrder",
                                        typeof(bool),
                                        typeof(OnlinePageVm), new PropertyMetadata(true));

        /// <summary>
        /// Overwritten by ShowPage and by every change of SelectedOnlineOrder, so the registered
        /// default only holds before either runs.
        /// </summary>
        public static readonly DependencyProperty IsTelrotecOrderProperty =
            DependencyProperty.Register("IsTelrotecOrder",
                                        typeof(bool),
                                        typeof(OnlinePageVm), new PropertyMetadata(true));

        /// <summary>
        /// Pending orders awaiting a decision. IsOnlineOrderExist matches them by model Id, while
        /// the command guards match them by OrderId.
        /// </summary>
        static ObservableCollection<OnlineOrderVm> _onlineOrders = new ObservableCollection<OnlineOrderVm>();

        /// <summary>
        /// Display list for the accepted/rejected view. AcceptedOrder or RejectedOrder clears it
        /// and refills it from one source list; it is never edited item by item.
        /// </summary>
        static ObservableCollection<OnlineOrderVm> _onlineAcceptedRejectedOrders =
            new ObservableCollection<OnlineOrderVm>();

        /// <summary>
        /// Source lists for the display list; items added by events are kept unique by OrderId.
        /// </summary>
        static ObservableCollection<OnlineOrderVm> _onlineAcceptedOrders = new ObservableCollection<OnlineOrderVm>();
        static ObservableCollection<OnlineOrderVm> _onlineRejectedOrders = new ObservableCollection<OnlineOrderVm>();

        /// <summary>
        /// Exposed through OnlineCauseOfRejects for binding.
        /// </summary>
        private static ObservableCollection<OnlineCauseOfRejectVm> _onlineCauseOfRejects =
            new ObservableCollection<OnlineCauseOfRejectVm>();
        #endregion

        public OnlinePageVm()
        {
            // When online ordering is disabled in the current settings, the constructor returns at
            // once, before any subscription, command, count or timer hook is set up.
            if (!Services.CurrentSettings.IsOnlineEnable)
            {
                return;
            }

            // A static handler on a static event, so the subscription outlives this instance until
            // DisposeOnlinePageOrder removes it.
            Online.ChangeOnlineOrdersEventHandler += Online_ChangeFactureNotDeliveredEventHandler;
            ClosePageCommand = new AlwaysOnCommand(ClosePage);
            AcceptOrderCommand = new AlwaysOnCommand(AcceptOrder);
            OnlineOrderIsReadyCommand = new AlwaysOnCommand(OnlineOrderIsReady);
            CancelOrderCommand = new AlwaysOnCommand(CancelOrder);
            AcceptedOrderCommand = new AlwaysOnCommand(AcceptedOrder);
            RejectedOrderCommand = new AlwaysOnCommand(RejectedOrder);
            SaveRejectCommand = new AlwaysOnCommand(SaveReject);
            CancelRejectCommand = new AlwaysOnCommand(CancelReject);
            TelrotecConnectionTestCommand = new AlwaysOnCommand(TelrotecConnectionTest);
            OnlineRefreshOrdersCommand = new AlwaysOnCommand(OnlineRefreshOrders);

            OkDialogCommand = DialogActionCommand.CreateOkCommand(this);
            CancelDialogCommand = DialogActionCommand.CreateCancelCommand(this);
            CountOnlineOrder = Online.GetCountOnlineOrders();
            Online.SetOnlineInterfaceStatus(true);

            // Each tick of the sleep tracker's timer refreshes the entry time shown on pending
            // orders.
            ConsoleWindowVm.Instance.SleepTracker.dispatcherTimer.Tick += DispatcherTimer_Tick;
        }

        /// <summary>
        /// Prints the invoice linked to an order according to its interface's flags, where a null
        /// flag counts as false. The invoice is loaded once by FactureId, with null becoming 0.
        /// When both flags are set, the kitchen copy prints before the customer invoice.
        /// </summary>
        private static void SendForPrint(OnlineOrderVm onlineOrderVm)
        {
            bool sendForCustomer = onlineOrderVm._model.OnlineInterface.PrintForCustomer.GetValueOrDefault();
            bool sendForKitchen = onlineOrderVm._model.OnlineInterface.PrintForKitchen.GetValueOrDefault();

            var model = Zennenex.POS.BusinessLogic.Console.Invoice.Invoice.GetInvoiceById(onlineOrderVm._model.FactureId.GetValueOrDefault());
            if (sendForKitchen)
            {
                NewInvoicePrintController.PrintKitchen(model);
            }
            if (sendForCustomer)
            {
                NewInvoicePrintController.PrintInvoice(model);
            }
        }

        #region DependencyMethods

        /// <summary>
        /// BeginInvoke queues OnlineOrderChanged on the application dispatcher at Background
        /// priority and returns immediately. The bound ObservableCollections are therefore changed
        /// only on the dispatcher thread, whichever thread raised the event. Nothing is queued when
        /// there is no dispatcher.
        /// </summary>
        private static void Online_ChangeFactureNotDeliveredEventHandler(object sender, EventArgs e)
        {

            if (Application.Current.Dispatcher != null)
                Application.Current.Dispatcher.BeginInvoke(new FactureChangedCallBack(OnlineOrderChanged),
                                                           DispatcherPriority.Background, sender, e);
        }

        /// <summary>
        /// Signature matching OnlineOrderChanged, so the handler can be passed to
        /// Dispatcher.BeginInvoke together with sender and args.
        /// </summary>
        private delegate void FactureChangedCallBack(object sender, EventArgs e);




        /// <summary>
        /// The args must be OnlineEventArgs or the cast throws. None is ignored, and a change type
        /// outside the four known ones throws ArgumentOutOfRangeException.
        /// </summary>
        private static void OnlineOrderChanged(object sender, EventArgs e)
        {
            var online = (OnlineEventArgs)e;
            switch (online.ChangeType)
            {
                case TableDependency.SqlClient.Base.Enums.ChangeType.None:
                    break;
                case TableDependency.SqlClient.Base.Enums.ChangeType.Delete:
                    OnDeleteOrderEvent(online.OnlineOrder);
                    break;
                case TableDependency.SqlClient.Base.Enums.ChangeType.Insert:
                    OnInsertOrderEvent(online.OnlineOrder);
                    break;
                case TableDependency.SqlClient.Base.Enums.ChangeType.Update:
                    OnUpdateOrderEvent(online.OnlineOrder);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        /// <summary>
        /// Applies a changed order to the lists. A non-zero status removes the order from pending
        /// by model Id. Status 4 or 1 then adds it to accepted and 5 adds it to rejected, while 0
        /// re-adds it to pending through AddOrderButton if it is not already there. Example: an
        /// update with status 4 for a pending order moves it to accepted, and with the accepted
        /// view selected the display list is rebuilt.
        /// </summary>
        private static void OnUpdateOrderEvent(Zennenex.POS.Online.Lorviro.Models.OnlineOrder onlineOrder)
        {
            var foundOnline = new OnlineOrderVm(onlineOrder);
            if (foundOnline != null && onlineOrder.OrderStatus != 0)
            {
                var result = _onlineOrders.Where(o => o._model.Id == onlineOrder.Id).FirstOrDefault();
                if (result != null)
                    _onlineOrders.Remove(result);
            }

            if (onlineOrder.OrderStatus == 4 || onlineOrder.OrderStatus == 1)
            {
                AddAcceptedOrder(foundOnline);
            }

            if (onlineOrder.OrderStatus == 5)
            {
                AddRejectedOrder(foundOnline);
            }
            if (onlineOrder.OrderStatus == 0 && !IsOnlineOrderExist(onlineOrder.Id))

            {
                AddOrderButton(foundOnline);
            }

            var textMessageAcceptReject = "";

            // The dialog text is picked by OrderStatusType; any status not listed falls through to
            // the default text.
            switch ((OrderStatusType)onlineOrder.OrderStatus)
            {
                case OrderStatusType.ApprovedByOperator:
                case OrderStatusType.AcceptConfirm:
                    textMessageAcceptReject = "تایید توسط اپراتور";
                    break;
                case OrderStatusType.RejectedByOperator:
                    textMessageAcceptReject = "عدم تایید توسط اپراتور";
                    break;
                case OrderStatusType.RejectedByServer:
                case OrderStatusType.RejectConfirm:
                    textMessageAcceptReject = "عدم تایید از سرور";
                    break;
                default:
                    textMessageAcceptReject = "خطا در هنگام تایید";
                    break;
            }


            // The message reads the customer's name from the order's member record. The dialog is
            // shown only when AutoPilot is off, and a null AutoPilot counts as off.
            var messageBoxVm = new MessageBoxVm("وضعیت فاکتور",
                  new Exception("وضعیت فاکتور مشتری "+foundOnline._model.MEMBER.MEMBER_NAME_VC+" : " +  textMessageAcceptReject),
                      MessageBoxButton.OK, MessageBoxImage.Information);

            if (!foundOnline._model.OnlineInterface.AutoPilot.GetValueOrDefault())
            {
                DialogBoxHelper.ShowDialog(messageBoxVm);
            }

            // Goes through ConsoleWindowVm.Instance.OnlinePage because this static method has no
            // instance of its own.
            ConsoleWindowVm.Instance.OnlinePage.CountOnlineOrder = _onlineOrders.Count;
        }

        /// <summary>
        /// Routes a newly inserted order by status just as an update does, except that nothing is
        /// removed from pending. A new status-0 order not yet pending goes through AddOrderButton
        /// and always raises a pop-up notification, even when AutoPilot accepts it at once.
        /// </summary>
        private static void OnInsertOrderEvent(Zennenex.POS.Online.Lorviro.Models.OnlineOrder onlineOrder)
        {
            var foundOnline = new OnlineOrderVm(onlineOrder);
            if (onlineOrder.OrderStatus == 0 && !IsOnlineOrderExist(onlineOrder.Id))
            {
                AddOrderButton(foundOnline);
                var notification = new NotifyManager.NotificationManager.PopUpNotification();
                var showNotification = (NotifyManager.NotificationManager.IPopUpNotification)notification;
                showNotification.Show("سفارش جدید", "یک سفارش جدید در انتظار تایید می باشد");

            }

            if (onlineOrder.OrderStatus == 4 || onlineOrder.OrderStatus == 1)
            {
                AddAcceptedOrder(foundOnline);
            }

            if (onlineOrder.OrderStatus == 5)
            {
                AddRejectedOrder(foundOnline);
            }
            ConsoleWindowVm.Instance.OnlinePage.CountOnlineOrder = _onlineOrders.Count;

        }

        private static void OnDeleteOrderEvent(Zennenex.POS.Online.Lorviro.Models.OnlineOrder argOnlineOrder)
        {
        }

        /// <summary>
        /// Without AutoPilot the order simply joins the pending list. With AutoPilot it is accepted
        /// at once: Success prints it, UnSuccess leaves it pending for the operator, and any other
        /// state adds it nowhere. An exception is shown in an error dialog and the order is not
        /// added.
        /// </summary>
        private static void AddOrderButton(OnlineOrderVm online)
        {
            if (!online._model.OnlineInterface.AutoPilot.GetValueOrDefault())
            {
                _onlineOrders.Add(online);
            }
            else
            {
                try
                {
                    // Passed by ref, so Online.AcceptOrder may replace the view model's model.
                    var orderState = Online.AcceptOrder(ref online._model, online.TotalPrice);

                    switch (orderState)
                    {
                        case Online.OrderState.Success:
                            SendForPrint(online);
                            break;
                        case Online.OrderState.UnSuccess:
                            _onlineOrders.Add(online);
                            break;
                    }
                }
                catch (Exception exception)
                {
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا",
                       new Exception(exception.Message),
                       MessageBoxButton.OK, MessageBoxImage.Error));
                }
            }

        }

        /// <summary>
        /// Adds the order only when no accepted entry has the same OrderId, so repeated events do
        /// not duplicate it. The display list is rebuilt only while the accepted view is selected.
        /// </summary>
        private static void AddAcceptedOrder(OnlineOrderVm online)
        {
            var lstOnLines = _onlineAcceptedOrders.Any(o => o.OrderId == online.OrderId);
            if (lstOnLines == false)
            {
                _onlineAcceptedOrders.Add(online);

                if (ConsoleWindowVm.Instance.OnlinePage.IsCheckedAcceptedOrder)
                {
                    AcceptedOrder();
                }
            }
        }

        /// <summary>
        /// Counterpart of AddAcceptedOrder: here the display list is rebuilt only while
        /// IsCheckedAcceptedOrder is false.
        /// </summary>
        private static void AddRejectedOrder(OnlineOrderVm online)
        {
            var lstOnLines = _onlineRejectedOrders.Any(o => o.OrderId == online.OrderId);
            if (lstOnLines == false)
            {
                _onlineRejectedOrders.Add(online);
                if (ConsoleWindowVm.Instance.OnlinePage.IsCheckedAcceptedOrder == false)
                {
                    RejectedOrder();
                }
            }
        }

        /// <summary>
        /// Compares model Id, unlike the command guards, which compare OrderId.
        /// </summary>
        private static bool IsOnlineOrderExist(int orderId)
        {
            return _onlineOrders.Any(o => o._model.Id == orderId);
        }

        #endregion


        #region Methods

        /// <summary>
        /// Static teardown. It unhooks the timer tick (when the console window and its sleep
        /// tracker exist) and the change handler, then disposes Online, after which no change
        /// events reach the lists.
        /// </summary>
        public static void DisposeOnlinePageOrder()
        {
            if (ConsoleWindowVm.Instance != null && ConsoleWindowVm.Instance.SleepTracker != null)
            {
                ConsoleWindowVm.Instance.SleepTracker.dispatcherTimer.Tick -= DispatcherTimer_Tick;
            }
            Online.ChangeOnlineOrdersEventHandler -= Online_ChangeFactureNotDeliveredEventHandler;
            Online.Dispose();
        }

        /// <summary>
        /// Rebuilds all state from the business layer and then shows the page, with the display
        /// list holding accepted orders. Clearing first matters: the lists are static and the Init
        /// methods only append, so repeated calls would otherwise duplicate entries.
        /// </summary>
        public void ShowPage()
        {
            _onlineOrders.Clear();
            
            _onlineAcceptedOrders.Clear();
            _onlineRejectedOrders.Clear();
            _onlineAcceptedRejectedOrders.Clear();
            // Setting the selection to null also runs the selection callback, which sets
            // IsTelrotecOrder false.
            SelectedOnlineOrder = null;
            IsCheckedAcceptedOrder = true;
            IsTelrotecOrder = false;
            // InitOrders selects the first pending order, and the selection callback then
            // recomputes IsTelrotecOrder from that order.
            InitOrders();
            InitAcceptedOrders();
            InitRejectedOrders();
            AcceptedOrder();

            IsVisible = true;
        }

        /// <summary>
        /// Calls RefreshEntryTime on every pending order; an empty list does nothing.
        /// </summary>
        private static void DispatcherTimer_Tick(object sender, EventArgs e)
        {
            foreach (var item in _onlineOrders)
            {
                item.RefreshEntryTime();
            }
        }

        /// <summary>
        /// Loads every order from Online.GetAllOrders into pending and selects the first one, if
        /// any.
        /// </summary>
        private void InitOrders()
        {
            var onlines = Online.GetAllOrders();
            foreach (var online in onlines)
            {
                var model = new OnlineOrderVm(online);
                _onlineOrders.Add(model);
            }
            if (_onlineOrders.Count != 0)
            {
                SelectedOnlineOrder = _onlineOrders.First();
            }
        }

        /// <summary>
        /// Appends without a duplicate check, which is why ShowPage clears the list before calling
        /// this.
        /// </summary>
        private void InitAcceptedOrders()
        {
            var onlinesAccepteds = Online.GetAcceptedOrders();
            foreach (var onlineAccepted in onlinesAccepteds)
            {
                var model = new OnlineOrderVm(onlineAccepted);
                _onlineAcceptedOrders.Add(model);
            }
        }

        /// <summary>
        /// Appends without a duplicate check, relying on ShowPage's earlier clear.
        /// </summary>
        private static void InitRejectedOrders()
        {
            var onlinesRejecteds = Online.GetRejectedOrders();
            foreach (var onlineRejected in onlinesRejecteds)
            {
                var model = new OnlineOrderVm(onlineRejected);
                _onlineRejectedOrders.Add(model);
            }
        }
        #endregion

        #region Commands and Methods

        public AlwaysOnCommand ClosePageCommand { get; set; }
        public AlwaysOnCommand AcceptOrderCommand { get; set; }
        public AlwaysOnCommand CancelOrderCommand { get; set; }
        public AlwaysOnCommand SaveRejectCommand { get; set; }
        public AlwaysOnCommand CancelRejectCommand { get; set; }
        public AlwaysOnCommand AcceptedOrderCommand { get; set; }
        public AlwaysOnCommand RejectedOrderCommand { get; set; }
        public AlwaysOnCommand TelrotecConnectionTestCommand { get; set; }
        public AlwaysOnCommand OnlineOrderIsReadyCommand { get; set; }
        public AlwaysOnCommand OnlineRefreshOrdersCommand { get; set; }
        public DialogActionCommand CancelDialogCommand { get; set; }
        public DialogActionCommand OkDialogCommand { get; set; }

        public bool IsVisible
        {
            get
            {
                return (bool)GetValue(IsVisibleProperty);
            }
            set
            {
                SetValue(IsVisibleProperty, value);
            }
        }

        public OnlineOrderVm SelectedOnlineOrder
        {
            get
            {
                return (OnlineOrderVm)GetValue(SelectedOnlineOrderProperty);
            }
            set
            {
                SetValue(SelectedOnlineOrderProperty, value);
            }
        }

        public bool IsVisibleOnlineOrderRejectForm
        {
            get
            {
                return (bool)GetValue(IsVisibleOnlineOrderRejectFormProperty);
            }
            set
            {
                SetValue(IsVisibleOnlineOrderRejectFormProperty, value);
            }
        }

        public OnlineCauseOfRejectVm SelectedOnlineCauseOfRejects
        {
            get
            {
                return (OnlineCauseOfRejectVm)GetValue(SelectedOnlineCauseOfRejectsProperty);
            }
            set
            {
                SetValue(SelectedOnlineCauseOfRejectsProperty, value);
            }
        }

        public int CountOnlineOrder
        {
            get
            {
                return (int)GetValue(CountOnlineOrderProperty);
            }
            set
            {
                SetValue(CountOnlineOrderProperty, value);
            }
        }

        public bool IsCheckedAcceptedOrder
        {
            get
            {
                return (bool)GetValue(IsCheckedAcceptedOrderProperty);
            }
            set
            {
                SetValue(IsCheckedAcceptedOrderProperty, value);
            }
        }

        public bool IsTelrotecOrder
        {
            get
            {
                return (bool)GetValue(IsTelrotecOrderProperty);
            }
            set
            {
                SetValue(IsTelrotecOrderProperty, value);
            }
        }

        /// <summary>
        /// Static lists exposed for binding; they return the live collections themselves.
        /// </summary>
        public static ObservableCollection<OnlineOrderVm> OnlineOrders { get { return _onlineOrders; } }

        public static ObservableCollection<OnlineOrderVm> OnlineAcceptedRejectedOrders { get { return _onlineAcceptedRejectedOrders; } }

        public static ObservableCollection<OnlineCauseOfRejectVm> OnlineCauseOfRejects { get { return _onlineCauseOfRejects; } }


        /// <summary>
        /// Proceeds only if the selected order is still in the pending list by OrderId. The pending
        /// list itself is not changed here, and errors from Online.RejectOrder are shown in an
        /// error dialog.
        /// </summary>
        private void CancelOrder()
        {

            if (SelectedOnlineOrder == null || _onlineOrders.All(o => o.OrderId != SelectedOnlineOrder.OrderId))
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا",
                       new Exception("لطفا سفارشی را انتخاب نمایید"),
                       MessageBoxButton.OK, MessageBoxImage.Error));
                return;
            }

            try
            {
                Online.RejectOrder(SelectedOnlineOrder._model, 0);
            }
            catch (Exception exception)
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا",
                   new Exception(exception.Message),
                   MessageBoxButton.OK, MessageBoxImage.Error));
            }
        }



        /// <summary>
        /// Accepts the selected pending order after a Yes/No confirmation. Only an explicit Yes
        /// (true) proceeds; No or a closed dialog (null) does nothing.
        /// </summary>
        private void AcceptOrder()
        {
            if (SelectedOnlineOrder == null || _onlineOrders.All(o => o.OrderId != SelectedOnlineOrder.OrderId))
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا",
                       new Exception("لطفا سفارشی را انتخاب نمایید"),
                       MessageBoxButton.OK, MessageBoxImage.Error));
                return;
            }

            var res = DialogBoxHelper.ShowDialog(new MessageBoxVm("ثبت فاکتور",
                    new Exception("آیا از ثبت فاکتور مطمئن هستید؟"),
                    MessageBoxButton.YesNo, MessageBoxImage.Information));

            if (res == true)
            {
                try
                {

                    var state = Online.AcceptOrder(ref SelectedOnlineOrder._model, SelectedOnlineOrder.TotalPrice);

                    // On Success the model is reloaded by OrderId, the view model is refreshed,
                    // the invoice is printed and the order is dropped from pending. ReCall
                    // rebuilds the whole page through OnlineRefreshOrders, and other states leave
                    // the lists untouched.
                    if (state == Online.OrderState.Success)
                    {
                        var model = Online.GetOnlineOrder(SelectedOnlineOrder.OrderId);
                        SelectedOnlineOrder._model = model;
                        SelectedOnlineOrder.UpdateVmFromModel();
                        SendForPrint(SelectedOnlineOrder);
                        if (SelectedOnlineOrder != null)
                            if (IsOnlineOrderExist(SelectedOnlineOrder._model.Id))
                                _onlineOrders.Remove(SelectedOnlineOrder);
                    }
                    else if (state == Online.OrderState.ReCall)
                    {
                        OnlineRefreshOrders();
                    }

                    // Updated after either outcome, but skipped when AcceptOrder throws.
                    CountOnlineOrder = _onlineOrders.Count;
                }
                catch (Exception exception)
                {
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا",
                       new Exception(exception.Message),
                       MessageBoxButton.OK, MessageBoxImage.Error));
                }
            }
        }

        /// <summary>
        /// Tells the platform that the selected accepted order's invoice is ready; errors are shown.
        /// </summary>
        private void OnlineOrderIsReady()
        {
            try
            {
                // Both a missing selection and a selection without FactureId yield null here, so
                // both end in the same error dialog through the catch below.
                if (SelectedOnlineOrder?._model.FactureId == null)
                    throw new Exception("لطفا سفارشی را انتخاب نمایید");
                Online.OrderIsReady(SelectedOnlineOrder._model.FactureId.Value);
            }
            catch (Exception exception)
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا",
                   new Exception(exception.Message),
                   MessageBoxButton.OK, MessageBoxImage.Error));
            }
        }

        /// <summary>
        /// Rebuilds the display list from accepted orders, highest OrderId first; for OrderIds 3, 7
        /// and 5 it becomes 7, 5, 3.
        /// </summary>
        private static void AcceptedOrder()
        {
            _onlineAcceptedRejectedOrders.Clear();
            foreach (var item in _onlineAcceptedOrders.OrderByDescending(p => p.OrderId))
            {
                _onlineAcceptedRejectedOrders.Add(item);
            }

        }

        /// <summary>
        /// Same rebuild from rejected orders, also by descending OrderId.
        /// </summary>
        private static void RejectedOrder()
        {
            _onlineAcceptedRejectedOrders.Clear();
            foreach (var item in _onlineRejectedOrders.OrderByDescending(p => p.OrderId))
            {
                _onlineAcceptedRejectedOrders.Add(item);
            }
        }

        /// <summary>
        /// Sends the Telrotec connection test only after an explicit Yes; a null result from a
        /// closed dialog and No both return early. Success and failure are each reported in a
        /// dialog.
        /// </summary>
        private void TelrotecConnectionTest()
        {
            var res = DialogBoxHelper.ShowDialog(new MessageBoxVm("درخواست",
                   new Exception("ارسال درخواست ارتباط به اسنپ فود، آیا ادامه می دهید؟"),
                   MessageBoxButton.YesNo, MessageBoxImage.Information));
            if (res == null)
                return;

            if (!(bool)res)
            {
                return;
            }

            try
            {
                Zennenex.POS.BusinessLogic.Console.Online.Online.TelrotecConnectionTest();
                DialogBoxHelper.ShowDialog(new MessageBoxVm("هشدار",
                    new Exception("درخواست با موفقیت ارسال شد"),
                    MessageBoxButton.OK, MessageBoxImage.Information));
            }
            catch (Exception exception)
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا",
                   new Exception(exception.Message),
                   MessageBoxButton.OK, MessageBoxImage.Error));
            }
        }

        /// <summary>
        /// Runs ShowPage, then clears the selection that InitOrders made, so no order is selected
        /// after a refresh. Any exception while reloading is shown in an error dialog.
        /// </summary>
        private void OnlineRefreshOrders()
        {
            try
            {
                ShowPage();
                SelectedOnlineOrder = null;
            }
            catch (Exception exception)
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا",
                   new Exception(exception.Message),
                   MessageBoxButton.OK, MessageBoxImage.Error));
            }
        }

        private void CancelReject()
        {
            CancelDialogCommand.Execute();
        }

        private void SaveReject()
        {
        }

        /// <summary>
        /// Hides the page, then runs the cancel dialog command.
        /// </summary>
        private void ClosePage()
        {
            IsVisible = false;
            CancelDialogCommand.Execute();
        }




        #endregion
    }
}
