using Zennenex.CallerId.Business;
using Zennenex.CallerId.Model;
using Zennenex.Infrastructure.Enums;
using Zennenex.Infrastructure.Helpers;
using Zennenex.POS.BusinessLogic.Console.Delivery;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.BusinessLogic.Console.Member;
using Zennenex.POS.BusinessLogic.Console.Online;
using Zennenex.POS.BusinessLogic.Console.Permissions;
using Zennenex.POS.BusinessLogic.Console.Reservation;
using Zennenex.POS.BusinessLogic.Console.Saloon;
using Zennenex.POS.BusinessLogic.Console.SMS;
using Zennenex.POS.Console.ViewModel.CallerId;
using Zennenex.POS.Console.ViewModel.ConsoleActionPanel;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Delivery;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.Member.DebtorMember;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Order.Menu;
using Zennenex.POS.Console.ViewModel.OnlineOrder;
using Zennenex.POS.Console.ViewModel.Pager;
using Zennenex.POS.Console.ViewModel.PayOff;
using Zennenex.POS.Console.ViewModel.Reservation;
using Zennenex.POS.Console.ViewModel.Saloon;
using Zennenex.POS.Console.ViewModel.StateMachine;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Console.ViewModel.Validations;
using Zennenex.POS.Model;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Sales.Enums;
using Zennenex.POS.Online.Core;
using Zennenex.POS.Online.Lorviro;
using Zennenex.POS.PrintController;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.POS.ViewModel;
using Zennenex.Utility.LogManager;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Forms;
using ServiceType = Zennenex.POS.Model.Sales.Enums.ServiceType;
using Facture = Zennenex.POS.Model.Sales.EntityModels.Facture;

namespace Zennenex.POS.Console.ViewModel
{
    public class ConsoleWindowVm : DependencyObject, Shared.IConsoleWindowVM
    {
        #region define
        /// <summary>
        /// Starts false, and CheckMenuLoadedSuccessfully throws for as long as it stays false, so
        /// menu-dependent work fails until something sets it to true.
        /// </summary>
        public static readonly DependencyProperty IsMenuLoadedSuccessfullyProperty =
     DependencyProperty.Register(nameof(IsMenuLoadedSuccessfully), typeof(bool), typeof(ConsoleWindowVm), new PropertyMetadata(false));

        public bool IsMenuLoadedSuccessfully
        {
            get { return (bool)GetValue(IsMenuLoadedSuccessfullyProperty); }
            set { SetValue(IsMenuLoadedSuccessfullyProperty, value); }
        }

        /// <summary>
        /// Starts false; CheckLoadMemberDependenciesSuccessfully throws until it becomes true,
        /// which guards work that needs the member data loaded by MemberRequirements.
        /// </summary>
        public static readonly DependencyProperty IsLoadMemberDependenciesSuccessfullyProperty =
           DependencyProperty.Register(nameof(IsLoadMemberDependenciesSuccessfully), typeof(bool), typeof(ConsoleWindowVm), new PropertyMetadata(false));

        public bool IsLoadMemberDependenciesSuccessfully
        {
            get { return (bool)GetValue(IsLoadMemberDependenciesSuccessfullyProperty); }
            set { SetValue(IsLoadMemberDependenciesSuccessfullyProperty, value); }
        }

        /// <summary>
        /// Read from CurrentSettings on every get rather than cached; as a plain CLR property it
        /// raises no change notification, so a binding sees the value only when it reads it.
        /// </summary>
        public bool IsOnlineEnabled
        {
            get
            {
                return CurrentSettings.IsOnlineEnable;
            }
        }

        /// <summary>
        /// Required length of a phone number before AcceptSelectCourier opens the online payment
        /// form; the number must also start with "09", so an 11-character "09..." number passes
        /// while a 10-character number does not.
        /// </summary>
        public const int mobileNumberLength = 11;
        public readonly IDialogService dialogService;
        /// <summary>
        /// Backs ConsolePages. The order page is added in the constructor, and the saloon or
        /// delivery page is appended each time CreateInstanceSaloon or CreateInstanceDelivery runs;
        /// nothing in this class removes entries.
        /// </summary>
        private ObservableCollection<DependencyObject> _consolePages = new ObservableCollection<DependencyObject>();
        #endregion

        #region Properties
        /// <summary>
        /// Selects which of the three state machines the dispatch methods use; the GoTo* methods
        /// overwrite it before rebuilding the machines for the new mode.
        /// </summary>
        public ConsoleMode ConsoleMode { get; set; }

        /// <summary>
        /// Null while the console works on its main pages. When set to Invoices or DebtorMember,
        /// GetSourceOrder reads the source order from those pages, MoveNextOrderStateMachine and
        /// MoveNextFastFoodStateMachine do nothing, and SetButtonSaveOrderState turns save on for
        /// any order with items. The Show*Page catch blocks reset it to null.
        /// </summary>
        public ConsoleHeaderKind? ConsoleHeaderKind { get; private set; }

        public UserVm User { get; set; }

        public ToolbarVm Toolbar { get; set; }

        public Zennenex.POS.ViewModel.Dialog.DialogManagerVm DialogManager { get; set; }

        /// <summary>
        /// Compared by reference with OrderPage, SaloonPage and DeliveryPage to decide where an
        /// edited order or a selected member is routed; PayOffEventHandler also checks its runtime
        /// type to recognise the saloon page.
        /// </summary>
        public DependencyObject CurrentPage
        {
            get { return (DependencyObject)GetValue(CurrentPageProperty); }
            set { SetValue(CurrentPageProperty, value); }
        }

        public static readonly DependencyProperty CurrentPageProperty =
           DependencyProperty.Register(nameof(CurrentPage), typeof(DependencyObject), typeof(ConsoleWindowVm), new PropertyMetadata(null));


        public ObservableCollection<DependencyObject> ConsolePages
        {
            get { return _consolePages; }
        }



        /// <summary>
        /// ShowViewFacturePage sets this back to false through Instance once the invoices dialog
        /// has closed.
        /// </summary>
        public bool IsModalForm
        {
            get { return (bool)GetValue(IsModalFormProperty); }
            set { SetValue(IsModalFormProperty, value); }
        }

        public static readonly DependencyProperty IsModalFormProperty =
             DependencyProperty.Register(nameof(IsModalForm), typeof(bool), typeof(ConsoleWindowVm), new PropertyMetadata(false));







        /// <summary>
        /// Created once in the constructor and reused as the courier picker by Showcourier,
        /// SelectCourier and CloseSelectCourier, so its selection must be cleared between uses, as
        /// SelectCourier does.
        /// </summary>
        public Delivery.CourierCategoryPageVm CourierCategories
        {
            get { return (Delivery.CourierCategoryPageVm)GetValue(CourierCategoriesProperty); }
            set { SetValue(CourierCategoriesProperty, value); }
        }

        public static readonly DependencyProperty CourierCategoriesProperty =
          DependencyProperty.Register(nameof(CourierCategories), typeof(Delivery.CourierCategoryPageVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));

        /// <summary>
        /// Replaced by a new instance both in CreateInstanceDelivery and on every ShowCalls, so any
        /// state on an earlier calls page is dropped.
        /// </summary>
        public CallerId.CallsPageVm CallsPage
        {
            get { return (CallerId.CallsPageVm)GetValue(CallsPageProperty); }
            set { SetValue(CallsPageProperty, value); }
        }

        public static readonly DependencyProperty CallsPageProperty =
           DependencyProperty.Register(nameof(CallsPage), typeof(CallerId.CallsPageVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));











        /// <summary>
        /// UnSubscribeEvents stops this tracker's timer only when its dispatcherTimer has been
        /// created.
        /// </summary>
        public Tools.SleepTrackerViewModel SleepTracker
        {
            get { return (Tools.SleepTrackerViewModel)GetValue(SleepTrackerProperty); }
            set { SetValue(SleepTrackerProperty, value); }
        }

        public static readonly DependencyProperty SleepTrackerProperty =
           DependencyProperty.Register(nameof(SleepTracker), typeof(Tools.SleepTrackerViewModel), typeof(ConsoleWindowVm), new PropertyMetadata(null));


        /// <summary>
        /// The constructor builds one without event handlers; ShowDebtorPagePage replaces it with a
        /// fresh instance and subscribes the pay-off and print handlers on that new one.
        /// </summary>
        public Member.DebtorMember.DebtorMembersPageVm DebtorMembersPage
        {
            get { return (Member.DebtorMember.DebtorMembersPageVm)GetValue(DebtorMembersPageProperty); }
            set { SetValue(DebtorMembersPageProperty, value); }
        }

        public static readonly DependencyProperty DebtorMembersPageProperty =
           DependencyProperty.Register(nameof(DebtorMembersPage), typeof(Member.DebtorMember.DebtorMembersPageVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));


        /// <summary>
        /// The single order editor shared by all modes; the handlers in this class replace its
        /// CurrentOrder with a new, recalled or edited order before moving a state machine.
        /// </summary>
        public Order.OrderPageVm OrderPage
        {
            get { return (Order.OrderPageVm)GetValue(OrderPageProperty); }
            set { SetValue(OrderPageProperty, value); }
        }

        public static readonly DependencyProperty OrderPageProperty =
           DependencyProperty.Register(nameof(OrderPage), typeof(Order.OrderPageVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));


        public OnlineOrder.OnlinePageVm OnlinePage
        {
            get { return (OnlineOrder.OnlinePageVm)GetValue(OnlinePageProperty); }
            set { SetValue(OnlinePageProperty, value); }
        }

        public static readonly DependencyProperty OnlinePageProperty =
           DependencyProperty.Register(nameof(OnlinePage), typeof(OnlineOrder.OnlinePageVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));

        /// <summary>
        /// Set only by CreateInstanceSaloon, so it stays null when saloon mode has not been loaded;
        /// GetSourceOrder, setDefaultPropertiesSaloon and UnSubscribeEvents check it for null
        /// first.
        /// </summary>
        public Saloon.SaloonPageVm SaloonPage
        {
            get { return (Saloon.SaloonPageVm)GetValue(SaloonPageProperty); }
            set { SetValue(SaloonPageProperty, value); }
        }

        public static readonly DependencyProperty SaloonPageProperty =
           DependencyProperty.Register(nameof(SaloonPage), typeof(Saloon.SaloonPageVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));


        /// <summary>
        /// Set only by CreateInstanceDelivery; the courier methods (Showcourier, SelectCourier,
        /// AcceptSelectCourier) read it without a null check, so they expect the delivery page to
        /// exist.
        /// </summary>
        public Delivery.DeliveryPageVm DeliveryPage
        {
            get { return (Delivery.DeliveryPageVm)GetValue(DeliveryPageProperty); }
            set { SetValue(DeliveryPageProperty, value); }
        }

        public static readonly DependencyProperty DeliveryPageProperty =
           DependencyProperty.Register(nameof(DeliveryPage), typeof(Delivery.DeliveryPageVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));


        /// <summary>
        /// ApplySelectedOrderFastFood sets this to true and clears the delivery and saloon
        /// selection flags in the same call.
        /// </summary>
        public bool IsSelectedOrderFastFood
        {
            get { return (bool)GetValue(IsSelectedOrderFastFoodProperty); }
            set { SetValue(IsSelectedOrderFastFoodProperty, value); }
        }

        public static readonly DependencyProperty IsSelectedOrderFastFoodProperty =
           DependencyProperty.Register(nameof(IsSelectedOrderFastFood), typeof(bool), typeof(ConsoleWindowVm), new PropertyMetadata(false));

        public bool IsSelectedOrderDelivery
        {
            get { return (bool)GetValue(IsSelectedOrderDeliveryProperty); }
            set { SetValue(IsSelectedOrderDeliveryProperty, value); }
        }

        public static readonly DependencyProperty IsSelectedOrderDeliveryProperty =
           DependencyProperty.Register(nameof(IsSelectedOrderDelivery), typeof(bool), typeof(ConsoleWindowVm), new PropertyMetadata(false));


        /// <summary>
        /// Created in fast-food mode by InitializeConsoleMode or LoadOtherServicesAndDataFromDB;
        /// SetButtonPagerState clears its SelectedPager when the pager action is disabled.
        /// </summary>
        public Pager.PagerPageVm Pager
        {
            get { return (Pager.PagerPageVm)GetValue(PagerProperty); }
            set { SetValue(PagerProperty, value); }
        }

        public static readonly DependencyProperty PagerProperty =
           DependencyProperty.Register(nameof(Pager), typeof(Pager.PagerPageVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));


        /// <summary>
        /// Defaults to true, unlike the selection flags. ChangeIsEnableServices sets all three
        /// enable flags together, and InitializeStateMachine applies the saloon table display
        /// defaults only while this flag is true.
        /// </summary>
        public bool IsEnableOrderSaloon
        {
            get { return (bool)GetValue(IsEnableOrderSaloonProperty); }
            set { SetValue(IsEnableOrderSaloonProperty, value); }
        }

        public static readonly DependencyProperty IsEnableOrderSaloonProperty =
             DependencyProperty.Register(nameof(IsEnableOrderSaloon), typeof(bool), typeof(ConsoleWindowVm), new PropertyMetadata(true));

        public bool IsEnableOrderFastFood
        {
            get { return (bool)GetValue(IsEnableOrderFastFoodProperty); }
            set { SetValue(IsEnableOrderFastFoodProperty, value); }
        }

        public static readonly DependencyProperty IsEnableOrderFastFoodProperty =
            DependencyProperty.Register(nameof(IsEnableOrderFastFood), typeof(bool), typeof(ConsoleWindowVm), new PropertyMetadata(true));

        public bool IsEnableOrderDelivery
        {
            get { return (bool)GetValue(IsEnableOrderDeliveryProperty); }
            set { SetValue(IsEnableOrderDeliveryProperty, value); }
        }

        public static readonly DependencyProperty IsEnableOrderDeliveryProperty =
             DependencyProperty.Register(nameof(IsEnableOrderDelivery), typeof(bool), typeof(ConsoleWindowVm), new PropertyMetadata(true));

        public bool IsSelectedOrderSaloon
        {
            get { return (bool)GetValue(IsSelectedOrderSaloonProperty); }
            set { SetValue(IsSelectedOrderSaloonProperty, value); }
        }

        public static readonly DependencyProperty IsSelectedOrderSaloonProperty =
             DependencyProperty.Register(nameof(IsSelectedOrderSaloon), typeof(bool), typeof(ConsoleWindowVm), new PropertyMetadata(false));


        public Tools.NumpadVm NumPad
        {
            get { return (Tools.NumpadVm)GetValue(NumPadProperty); }
            set { SetValue(NumPadProperty, value); }
        }

        public static readonly DependencyProperty NumPadProperty =
           DependencyProperty.Register(nameof(NumPad), typeof(Tools.NumpadVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));


        /// <summary>
        /// Created inside InitializeCommands rather than in the constructor body, so ShowTastes can
        /// use it only after that method has run.
        /// </summary>
        public Order.TastesSelectorVm TastesSelector
        {
            get { return (Order.TastesSelectorVm)GetValue(TastesSelectorProperty); }
            set { SetValue(TastesSelectorProperty, value); }
        }

        public static readonly DependencyProperty TastesSelectorProperty =
           DependencyProperty.Register(nameof(TastesSelector), typeof(Order.TastesSelectorVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));

        /// <summary>
        /// Rebuilt on each ShowViewFacturePage call; GetSourceOrder reads its SelectedOrder both in
        /// the Invoices header mode and in fast-food mode.
        /// </summary>
        public Order.ViewFacturesPageVm ViewFacturesPage
        {
            get { return (Order.ViewFacturesPageVm)GetValue(ViewFacturesPageProperty); }
            set { SetValue(ViewFacturesPageProperty, value); }
        }

        public static readonly DependencyProperty ViewFacturesPageProperty =
           DependencyProperty.Register(nameof(ViewFacturesPage), typeof(Order.ViewFacturesPageVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));

        public Reservation.ReservationEditorVM ReservationEditor
        {
            get { return (Reservation.ReservationEditorVM)GetValue(ReservationEditorProperty); }
            set { SetValue(ReservationEditorProperty, value); }
        }

        public static readonly DependencyProperty ReservationEditorProperty =
           DependencyProperty.Register(nameof(ReservationEditor), typeof(Reservation.ReservationEditorVM), typeof(ConsoleWindowVm), new PropertyMetadata(null));

        public Reservation.ReservationSelectorVm ReservationSelector
        {
            get { return (Reservation.ReservationSelectorVm)GetValue(ReservationSelectorProperty); }
            set { SetValue(ReservationSelectorProperty, value); }
        }

        public static readonly DependencyProperty ReservationSelectorProperty =
           DependencyProperty.Register(nameof(ReservationSelector), typeof(Reservation.ReservationSelectorVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));

        /// <summary>
        /// ShowTemporaryOrders replaces it with a fresh instance and subscribes the recall handler
        /// on that instance.
        /// </summary>
        public TempOrder.TempOrderPageVm TempOrder
        {
            get { return (TempOrder.TempOrderPageVm)GetValue(TempOrderProperty); }
            set { SetValue(TempOrderProperty, value); }
        }

        public static readonly DependencyProperty TempOrderProperty =
            DependencyProperty.Register(nameof(TempOrder), typeof(TempOrder.TempOrderPageVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));

        public OrderSelectorVm OrderSelector
        {
            get { return (OrderSelectorVm)GetValue(OrderSelectorProperty); }
            set { SetValue(OrderSelectorProperty, value); }
        }

        public static readonly DependencyProperty OrderSelectorProperty =
           DependencyProperty.Register(nameof(OrderSelector), typeof(OrderSelectorVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));


        /// <summary>
        /// Shares its name with System.Windows.MessageBox, which is why the constructor's catch
        /// block names the system message box with its full namespace.
        /// </summary>
        public Tools.MessageBoxVm MessageBox
        {
            get { return (Tools.MessageBoxVm)GetValue(MessageBoxProperty); }
            set { SetValue(MessageBoxProperty, value); }
        }

        public static readonly DependencyProperty MessageBoxProperty =
           DependencyProperty.Register(nameof(MessageBox), typeof(Tools.MessageBoxVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));

        /// <summary>
        /// UnSubscribeInvoiceDependancy unsubscribes it together with the order, delivery and
        /// saloon pages.
        /// </summary>
        public Order.Menu.MenuVm Menu
        {
            get { return (Order.Menu.MenuVm)GetValue(MenuProperty); }
            set { SetValue(MenuProperty, value); }
        }

        public static readonly DependencyProperty MenuProperty =
           DependencyProperty.Register(nameof(Menu), typeof(Order.Menu.MenuVm), typeof(ConsoleWindowVm), new PropertyMetadata(null));

        public static List<Member.MemberTitleVm> MemberKinds;

        /// <summary>
        /// Holds the driver categories read once from the business layer in the constructor; it is
        /// not refreshed afterwards.
        /// </summary>
        public IEnumerable<Zennenex.POS.Model.Delivery.EntityModels.DriverCategory> FactureOutputs { get; private set; }


        /// <summary>
        /// Static, so the empty list assigned in each constructor replaces the list used by any
        /// earlier instance.
        /// </summary>
        public static List<Member.MemberAcquaintanceVm> MemberIntroductionMethods;


        #endregion

        #region Commands

        /// <summary>
        /// Each command below is created in InitializeCommands and stays null until that method
        /// runs; each wraps a private or public method of this class as an always-enabled command.
        /// </summary>
        public AlwaysOnCommand ShowCallsCommand { get; set; }

        public GenericAlwaysOnCommand<Delivery.CourierVm> SelectCourierCommand { get; set; }

        public AlwaysOnCommand ShowOnlinePageCommand { get; set; }

        public AlwaysOnCommand ShowViewOrderPageCommand { get; set; }

        public AlwaysOnCommand ShowTemporaryOrdersCommand { get; set; }

        public AlwaysOnCommand ShowDebtorPagePageCommand { get; set; }

        public AlwaysOnCommand MouseLeaveTableCommand { get; set; }

        public GenericAlwaysOnCommand<Order.OrderItemVm> ShowTastesCommand { get; set; }

        public GenericAlwaysOnCommand<Order.OrderItemVm> DeleteOrderCommand { get; set; }

        public AlwaysOnCommand ShowReservationSelectorCommand { get; set; }








        public AlwaysOnCommand GoToSaloonPageCommand { get; set; }

        public AlwaysOnCommand GoToFastFoodPageCommand { get; set; }

        /// <summary>
        /// Bound to GoToDeliveryPage, which switches the console into delivery mode, not to an
        /// order-page method.
        /// </summary>
        public AlwaysOnCommand GoToOrderPagePageCommand { get; set; }

        public AlwaysOnCommand ShowCourierCommand { get; set; }

        public AlwaysOnCommand CloseSelectCourierCommand { get; set; }

        public AlwaysOnCommand CreateNewOrderInDeliveryPageCommand { get; set; }

        #endregion

        #region Static Methods

        /// <summary>
        /// Static pointer to the most recently constructed window view model; SetPrintButtonState
        /// and ShowViewFacturePage go through it, so they act on that instance even when called on
        /// another one.
        /// </summary>
        public static ConsoleWindowVm Instance { get; private set; }

        #endregion

        #region Events

        /// <summary>
        /// Set from the constructor argument. Most dialogs here go through it, while some error and
        /// confirmation boxes use the static DialogBoxHelper that the constructor initialises with
        /// this instance.
        /// </summary>
        public IDialogService DialogService { get; set; }

        #endregion

        #region Fields

        /// <summary>
        /// Null unless LoadFrmCustomerMonitor creates it, which is why every call site in this
        /// class checks it for null before StartOrder or EndOrder.
        /// </summary>
        public LORVIROComponents.CustomerMonitor.frmCustomerMonitor _frmCustomerMonitor;
        /// <summary>
        /// Only the machine for the current mode is built at a time; the others keep whatever they
        /// held before (null if never built), so the dispatch switches rely on ConsoleMode matching
        /// the machine that InitializeStateMachine last created.
        /// </summary>
        private TableServiceStateMachine _tableServiceStateMachine;
        private DeliveryStateMachine _deliveryStateMachine;
        private FastFoodStateMachine _fastFoodStateMachine;
        /// <summary>
        /// One ActionStateMachine per action kind from the action manager, rebuilt on every
        /// InitializeStateMachine call and handed to the mode machine's constructor;
        /// GetActionStateMachine looks entries up by kind.
        /// </summary>
        private Dictionary<ConsoleActionKind, ActionStateMachine> _innerActionStateMachines;
        /// <summary>
        /// Default actions filtered to the current mode, each holding its mode's steps as action
        /// machines; rebuilt together with the inner machines.
        /// </summary>
        private List<DefaultActionStateMachine> _defaultActionStateMachines;
        /// <summary>
        /// The same list object as _actionManager._defaultActions, taken once in the constructor,
        /// so changes made through the manager's list show up here.
        /// </summary>
        private List<DefaultActionVm> _defaultActions;

        public List<DefaultActionVm> DefaultActions
        {
            get
            {
                return _defaultActions;
            }
        }

        /// <summary>
        /// Static, so constructing a new window view model replaces the manager for all code that
        /// reads it, including SetButtonSaveOrderState and the state-machine setup.
        /// </summary>
        public static ActionManager _actionManager;
        #endregion

        #region Constructor

        /// <summary>
        /// Builds everything in a fixed order: Instance and the dialog helper first, then the
        /// action manager and the default actions list before InitializeStateMachine reads them,
        /// the mode's page in InitializeConsoleMode before the saloon branch of
        /// InitializeStateMachine touches SaloonPage, and the second service page last. Any
        /// exception is logged and shown rather than rethrown, so construction can end with later
        /// members still null.
        /// </summary>
        public ConsoleWindowVm(ConsoleMode consoleMode, IDialogService dialogService)
        {
            try
            {



                ConsoleMode = consoleMode;
                ConsoleHeaderKind = null;
                // Published before any other member is built, so code that reaches this object
                // through the static Instance while construction is still running finds it.
                Instance = this;
                DialogService = dialogService;
                // Registers this window with the static dialog helper used by PayOffEventHandler,
                // SaloonTableSelected, AcceptSelectCourier and PayOffEventHandler's error path.
                DialogBoxHelper.Initialize(this);
                ValidatorsInitializer.Register();
                SleepTracker = new Tools.SleepTrackerViewModel();
                MessageBox = new Tools.MessageBoxVm();
                OrderSelector = new Order.OrderSelectorVm();
                // Connects only when online ordering is enabled in settings; UnSubscribeEvents
                // later sets the online interface status to off regardless of this setting.
                if (CurrentSettings.IsOnlineEnable)
                {
                    Zennenex.POS.BusinessLogic.Console.Online.Online.Connect();
                }
                MemberIntroductionMethods = new List<Member.MemberAcquaintanceVm>();
                // Must exist before InitializeStateMachine, which builds the inner machines from
                // its Actions and the default machines from its default actions.
                _actionManager = new ActionManager();
                Menu = new Order.Menu.MenuVm();
                OrderPage = new Order.OrderPageVm(consoleMode);
                // Shares the manager's list; InitializeDefaultActionStateMachine filters it by the
                // mode being initialised.
                _defaultActions = _actionManager._defaultActions;


                Zennenex.POS.BusinessLogic.Console.Invoice.Invoice.AutomaticFixTablesStatus();

                FactureOutputs = Zennenex.POS.BusinessLogic.Console.Delivery.DriverCategory.GetAllDriverCategories();
                NumPad = new Tools.NumpadVm();
                // Loads the menu and creates the page for the starting mode; SaloonPage,
                // DeliveryPage or Pager exist only after this call.
                InitializeConsoleMode();
                CourierCategories = new Delivery.CourierCategoryPageVm();
                ReservationEditor = new Reservation.ReservationEditorVM();
                ReservationSelector = new Reservation.ReservationSelectorVm();
                DebtorMembersPage = new Member.DebtorMember.DebtorMembersPageVm();
                TempOrder = new TempOrder.TempOrderPageVm();
                OnlinePage = new OnlineOrder.OnlinePageVm();

                // Besides building the commands, InitializeCommands creates TastesSelector, which
                // ShowTastesCommand needs.
                InitializeCommands();
                InitializeUser();
                LoadFrmCustomerMonitor();
                // The order page is appended after any saloon or delivery page that
                // InitializeConsoleMode already added to ConsolePages.
                ConsolePages.Add(OrderPage);
                // Runs after the mode's page exists, because the saloon branch applies the table
                // display defaults to SaloonPage through setDefaultPropertiesSaloon.
                InitializeStateMachine(consoleMode);
                ConsoleWindow.CounterNotifications.GetCountNotifications(Dispatcher);
                MemberRequirements.LoadMemberDependencies(Dispatcher);

                // Runs last and loads a second service page when the settings enable delivery
                // together with saloon or fast food.
                LoadOtherServicesAndDataFromDB();
            }
            catch (Exception ex)
            {
                // Logs the error and shows it in the system message box, not the MessageBox
                // property; members assigned after the failing step stay at their defaults.
                Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                System.Windows.MessageBox.Show(ex.Message, "خطا", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
            }

        }
        #endregion

        #region
        /// <summary>
        /// Uses null-conditional calls because the delivery and saloon pages exist only for modes
        /// that have been loaded.
        /// </summary>
        public void UnSubscribeInvoiceDependancy()
        {
            this.OrderPage?.UnSubscribeInvoiceDependancy();
            this.DeliveryPage?.UnSubscribeInvoiceDependancy();
            this.SaloonPage?.UnSubscribeInvoiceDependancy();
            this.Menu?.Unsubscribe();

        }



        /// <summary>
        /// Mirrors the subscriptions made in ShowTemporaryOrders, ShowDebtorPagePage,
        /// ShowViewFacturePage and the CreateInstance* methods, so the current page instances
        /// release their references to this view model; removing a handler that was never added
        /// leaves an event unchanged. It also stops the debtor page timer, the sleep tracker timer
        /// and the database monitor, and sets the online interface status to off.
        /// </summary>
        public void UnSubscribeEvents()
        {
            if (this.TempOrder != null)
            {
                this.TempOrder.SelectedItemPendingTempOrdersEventHandler -= TempOrder_SelectedItemPendingTempOrdersEventHandler;
            }
            if (this.DebtorMembersPage != null)
            {
                this.DebtorMembersPage.IntegratedInvoicePrint -= IntegratedInvoicePrint;
                this.DebtorMembersPage.PayOffEventHandler -= PayOffEventHandler;
                this.DebtorMembersPage.PrintInvoiceEventHandler -= PrintInvoiceEventHandler;
                this.DebtorMembersPage.PrintInvoiceEventHandlerA5 -= PrintInvoiceEventHandlerA5;
                this.DebtorMembersPage.UnsubscribeTimer();
            }
            if (this.ViewFacturesPage != null)
            {
                this.ViewFacturesPage.PrintInvoiceEventHandler -= PrintInvoiceEventHandler;
                this.ViewFacturesPage.IntegratedInvoicePrint -= IntegratedInvoicePrint;
            }
            if (this.SaloonPage != null)
            {
                this.SaloonPage.PayOffEventHandler -= PayOffEventHandler;
                this.SaloonPage.PrintInvoiceEventHandler -= PrintInvoiceEventHandler;
                this.SaloonPage.PrintInvoiceEventHandlerA5 -= PrintInvoiceEventHandlerA5;
                this.SaloonPage.PrintKitchenEventHandler -= PrintKitchenEventHandler;
                this.SaloonPage.TableSelected -= SaloonTableSelected;
                this.SaloonPage.IntegratedInvoicePrint -= IntegratedInvoicePrint;
            }
            if (this.DeliveryPage != null)
            {
                this.DeliveryPage.PayOffEventHandler -= PayOffEventHandler;
                this.DeliveryPage.SelectedItemPendingInvoicesEventHandler -= DeliveryPage_SelectedItemPendingInvoicesEventHandler;
                this.DeliveryPage.PrintInvoiceEventHandler -= PrintInvoiceEventHandler;
                this.DeliveryPage.PrintInvoiceEventHandlerA5 -= PrintInvoiceEventHandlerA5;
                this.DeliveryPage.PrintKitchenEventHandler -= PrintKitchenEventHandler;
            }
            if (this.SleepTracker != null && this.SleepTracker.dispatcherTimer != null)
            {
                this.SleepTracker.StopTimer();
            }
            DatabaseMonitor.StopOperation();
            Zennenex.POS.BusinessLogic.Console.Online.Online.SetOnlineInterfaceStatus(false);
        }

        #endregion

        #region Methods

        /// <summary>
        /// Raised by the temp order page when a parked order is recalled; the sender must be the
        /// TempOrderPageVm, since the cast result is dereferenced directly.
        /// </summary>
        private void TempOrder_SelectedItemPendingTempOrdersEventHandler(object sender, EventArgs e)
        {
            // A recalled temporary order is saved as a new invoice; parked again, it edits its temp order.
            OrderPage.CurrentOrder = (sender as TempOrder.TempOrderPageVm).SelectedTempOrder;
            OrderPage.CurrentOrder.IsEditTempOrder = true;
            // Routes by CurrentPage, so the same recall goes to the saloon, delivery or order-page
            // machine depending on which page is on screen.
            MoveNextStateMachineEditedOrder();
        }

        /// <summary>
        /// Prints the kitchen ticket and then bumps the order's kitchen print count; the count is
        /// updated only if PrintKitchen returns without throwing. The sender must be an OrderVm.
        /// </summary>
        private bool PrintKitchenEventHandler(object sender, EventArgs args)
        {
            var order = (OrderVm)sender;
            NewInvoicePrintController.PrintKitchen(order.Model);
            order.UpdateKitchenPrintCount();
            return true;
        }
        /// <summary>
        /// Same shape as the kitchen handler but leaves the print count untouched; the A5 handler
        /// below differs only in the print call it makes.
        /// </summary>
        private bool PrintInvoiceEventHandler(object sender, EventArgs args)
        {
            NewInvoicePrintController.PrintInvoice(((OrderVm)sender).Model);
            return true;
        }
        private bool PrintInvoiceEventHandlerA5(object sender, EventArgs args)
        {
            NewInvoicePrintController.PrintInvoiceA5(((OrderVm)sender).Model);
            return true;
        }

        /// <summary>
        /// The selected pending invoice becomes the current order marked IsEdit, so
        /// CheckOrderStateForSaveStatus later compares it with the source order before enabling
        /// save.
        /// </summary>
        private void DeliveryPage_SelectedItemPendingInvoicesEventHandler(object sender, EventArgs e)
        {
            OrderPage.CurrentOrder = (sender as Delivery.DeliveryPageVm).SelectedItemInvoiceVm;
            OrderPage.CurrentOrder.IsEdit = true;
            MoveNextStateMachineEditedOrder();
        }

        /// <summary>
        /// Applies the chosen member, or null, to the order page, reloads the menu and resets
        /// prices before touching any machine. A non-null member on the order or delivery page
        /// advances the member-selector machine; a null member on the delivery page clears that
        /// page's selected order.
        /// </summary>
        private void MemberSelector_MemberSelected(object sender, MemberVm e)
        {
            OrderPage.SetCurrentMember(e);
            OrderPage.ReloadMenu();
            OrderPage.SetDefaultPrice();
            if (CurrentPage == OrderPage && e != null)
                MoveNextMemberSelectorStateMachine(MemberSelectorCommand.SelectMember);
            else if (CurrentPage == DeliveryPage && e != null)
            {
                MoveNextMemberSelectorStateMachine(MemberSelectorCommand.SelectMember);
            }
            else if (CurrentPage == DeliveryPage && DeliveryPage.SelectedOrder != null)
            {
                DeliveryPage.SelectedOrder = null;
            }
            // Runs independently of the page checks above, so a deselection on the delivery page
            // both clears the selected order and sends DeselectMember to the current mode's
            // machine.
            if (e == null)
            {
                // Saloon and delivery receive the order command through MoveNextOrderStateMachine,
                // while fast food receives its own FastFoodCommand through MoveNext.
                if (ConsoleMode == ConsoleMode.SaloonService)
                {
                    _tableServiceStateMachine.MoveNextOrderStateMachine(OrderCommand.DeselectMember);
                }
                else if (ConsoleMode == ConsoleMode.DeliveryService)
                {
                    _deliveryStateMachine.MoveNextOrderStateMachine(OrderCommand.DeselectMember);
                }
                else if (ConsoleMode == ConsoleMode.FastFoodService)
                {
                    _fastFoodStateMachine.MoveNext(FastFoodCommand.DeselectMember);
                }
            }
        }

        /// <summary>
        /// Starts a new saloon order on the clicked table. CheckValidationBeforeCreateNewInvoice
        /// returns true when it found a problem, so a true result shows the error and returns
        /// before the current order is replaced.
        /// </summary>
        private void SaloonTableSelected(object sender, Saloon.TableVm selectedTable)
        {
            string error = "";
            if (OrderPage.CheckValidationBeforeCreateNewInvoice(out error))
            {
                var messageBox = new Tools.MessageBoxVm("خطا", new Exception(error), Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error);
                DialogService.ShowDialog(messageBox);
                return;
            }
            // The current order is replaced before the table token is taken, so if the token check
            // throws, OrderPage is left holding the new empty order for this table.
            OrderPage.CurrentOrder = OrderVm.CreateEmptyOrderVm(ConsoleMode.SaloonService);
            OrderPage.CurrentOrder.Table = selectedTable;
            if (selectedTable != null)
            {
                // An empty token makes this throw before the state machine moves; nothing in this
                // handler catches it, so the exception goes back to whoever raised TableSelected.
                var tableToken = Table.ChangeTableToken(selectedTable.Id);
                if (tableToken == Guid.Empty) throw new Exception("امکان ثبت فاکتور بر روی میز پر وجود ندارد، لطفا دکمه تازه سازی را از گوشه بالا سمت چپ فشار دهید");
                OrderPage.CurrentOrder.Table.Token = tableToken;
            }
            OrderPage.CurrentOrder.IsEdit = false;
            // Starts an order on the customer monitor only when the monitor setting is on and the
            // form was created.
            if (CurrentSettings.CustomerMonitorIsActive && _frmCustomerMonitor != null) _frmCustomerMonitor.StartOrder();
            // The guest-count dialog opens with a default of 2 and the table's name; the count is
            // copied into the model only when the dialog returns true.
            if (CurrentSettings.GuestCountIsChecked)
            {
                var guestCountPage = new Member.GuestCountEditorPageVm(selectedTable.TableName, 2);
                var guestCountNull = DialogBoxHelper.ShowDialog(guestCountPage);
                if (guestCountNull.Value)
                {
                    OrderPage.CurrentOrder.Model.GuestCount = guestCountPage.GuestCount;
                }
            }
            // When the garcon setting is on, the garcon page receives the new order before the
            // machine moves on SelectTable.
            if (CurrentSettings.SelectGarconAfterDelivery)
            {
                SaloonPage.ShowGarconPage(OrderPage.CurrentOrder);
            }
            // The table-service machine moves on SelectTable first, and only afterwards is the
            // table recorded as the one being edited.
            _tableServiceStateMachine.MoveNext(TableServiceCommand.SelectTable);
            OrderPage.EditingTable = selectedTable;
        }

        /// <summary>
        /// Pays off one order or a list of orders raised by the saloon, delivery or debtor pages
        /// and returns true only when the pay-off completed. The sender is either a
        /// List&lt;OrderVm&gt; or a single OrderVm; any other sender leaves the facture list empty.
        /// Failures anywhere, including permission checks, are logged, shown in an error box and
        /// turned into false.
        /// </summary>
        private bool PayOffEventHandler(object sender, EventArgs e)
        {
            List<OrderVm> orders = null;
            OrderVm order = null;
            List<Facture> factures = new List<Facture>();
            string message = "";
            try
            {
                if (sender is List<OrderVm>)
                {

                    orders = (List<OrderVm>)sender;

                    foreach (var order1 in orders)
                    {
                        factures.Add(order1.Model);
                    }

                }
                else if (sender is OrderVm)
                {
                    order = (sender as OrderVm);
                    factures.Add(order.Model);
                }

                // The general pay-off permission is checked first; if any invoice is a debit
                // invoice the current user must also hold permission 948, otherwise the exception
                // ends the pay-off.
                if (!Zennenex.POS.BusinessLogic.Console.Permissions.Invoice.CanPayOff(out message)) throw new Exception(message);
                if (factures.Any(f => f.IsDebit == true) && !CurrentSettings.CurrentUser.HasThisPermission(948))
                {
                    throw new Exception("شما مجوز تسویه فاکتور نسیه را ندارید");
                }
                // One already paid invoice refuses the whole batch: for example, two orders where
                // one has IsPaidOff true return false without opening the pay-off page.
                if (factures.Any(f => f.IsPaidOff != null && f.IsPaidOff == true))
                {
                    var messageBox = new Tools.MessageBoxVm("خطا", new Exception("حداقل یکی از فاکتور ها تسویه شده است"), Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error);
                    DialogService.ShowDialog(messageBox);
                    return false;
                }
                bool isPaidOff = false;
                bool onlyIsDebit = false;

                // For a single invoice its own paid and debit flags are passed on and the
                // present-member step may run. For several, isPaidOff stays false and onlyIsDebit
                // is true only when every invoice is debit: 3 invoices with 2 debit give false, 3
                // of 3 give true.
                if (factures.Count == 1)
                {
                    isPaidOff = factures.First().IsPaidOff.GetValueOrDefault();
                    onlyIsDebit = factures.First().IsDebit.GetValueOrDefault();
                    var currentOrder = order ?? orders[0];

                    // A false result from the order page's present-member step ends the pay-off
                    // with false before any dialog opens.
                    if (!OrderPage.PayOffPresentMember(currentOrder))
                        return false;//setting is enable but form is not save
                }
                else
                {
                    onlyIsDebit = factures.Where(b => b.IsDebit == true).ToList().Count == factures.Count ? true : false;
                }



                // The page is built before deciding whether to show it, because the zero-total
                // path below completes it with OkPayOff without displaying it.
                var payOffPage = new PayOffPageVm(factures, isPaidOff, false, onlyIsDebit: onlyIsDebit);

                {
                    bool result = false;
                    // A saloon pay-off whose invoices total zero only asks a yes/no confirmation
                    // and then settles through OkPayOff; every other case shows the full pay-off
                    // dialog. For example, two saloon invoices of 0 each sum to 0 and take the
                    // confirmation path, while a delivery invoice of 0 still opens the dialog.
                    if (factures.Sum(a => a.TotalPrice) == 0 && CurrentPage.GetType() == typeof(Saloon.SaloonPageVm))
                    {
                        var messageBox = new Tools.MessageBoxVm("هشدار", new Exception("آیا از تسویه فاکتور اطمینان دارید؟"), Tools.MessageBoxButton.YesNo, Tools.MessageBoxImage.Question);
                        var answer = DialogService.ShowDialog(messageBox);
                        if (answer==true)
                        {
                            payOffPage.OkPayOff();
                            result = true;
                        }
                    }
                    else
                        result = DialogService.ShowDialog(payOffPage).Value;


                    // On cancel or a no answer, and with present-member info enabled, each invoice
                    // is written back through EditPayoffFacture with the return flag true, and
                    // false is returned.
                    if (result != true)
                    {
                        if (CurrentSettings.PayOffPresentMemberInfo)
                        {
                            foreach (var invoice in factures)
                            {
                                Zennenex.POS.BusinessLogic.Console.Invoice.Invoice.EditPayoffFacture(invoice, true);
                            }
                        }
                        return result;
                    }
                    else
                    {
                        // After a confirmed pay-off, the page's RealFactures replace the input
                        // list, and the loop decides for each invoice whether it goes back onto
                        // its table.
                        factures = payOffPage.RealFactures;
                        foreach (var invoice in factures)
                        {
                            var outputId = invoice.FactureOutputId;
                            // An invoice still found on its table keeps returnDebit true.
                            // Otherwise it is offered back only when it is under 8 hours old,
                            // non-debit and not paid off, and then only on a yes answer: an
                            // invoice dated 3 hours ago triggers the question, one dated 9 hours
                            // ago is excluded without asking.
                            var invoiceToReturnSaloon = Zennenex.POS.BusinessLogic.Console.Invoice.Invoice.GetInvoiceOnTable(outputId.Value);
                            bool returnDebit = true;
                            if (invoiceToReturnSaloon == null)
                            {
                                DateTime currentDate = System.DateTime.Now;
                                var difference = currentDate - (invoice?.Date).Value;
                                // TotalHours below 8 means under 8 hours old; an invoice exactly 8
                                // hours old falls to the else branch and is not returned to its
                                // table.
                                if (difference.TotalHours < 8)
                                {
                                    if (invoice?.Date?.AddHours(8) >= DateTime.Now)
                                    {
                                        if (invoice.IsDebit == false && invoice != null && invoice.IsPaidOff == false)
                                        {
                                            var resultMessage = DialogBoxHelper.ShowDialog(new MessageBoxVm("هشدار", new Exception("آیا مایل به بازگشت سفارش بر روی میز هستید؟"), Tools.MessageBoxButton.YesNo, Tools.MessageBoxImage.Information));
                                            returnDebit = resultMessage.HasValue && resultMessage.Value;

                                        }
                                        else
                                        {
                                            returnDebit = false;
                                        }
                                    }
                                    else
                                    {
                                        returnDebit = false;
                                    }

                                }
                                else
                                {
                                    returnDebit = false;
                                }
                            }
                            // ReturnInvoiceIntoTable is a static flag on SaloonPageVm, so it holds
                            // the decision for the invoice being processed and is overwritten by
                            // the next one. Invoices not returned are also registered for
                            // exclusion by id before their pay-off is saved.
                            Saloon.SaloonPageVm.ReturnInvoiceIntoTable = returnDebit;
                            if (!returnDebit)
                            {
                                Saloon.SaloonPageVm.ExcludeOrderFromAddingToTable(invoice.Id);
                            }

                            // Saves each invoice's pay-off with the decision just made, after the
                            // saloon page has been told about that decision.
                            Zennenex.POS.BusinessLogic.Console.Invoice.Invoice.EditPayoffFacture(invoice, returnDebit);

                        }

                        // Follow-up work that needs the invoice id runs only for a single-invoice
                        // pay-off.
                        if (factures.Count == 1) payOffPage.ProcessTaskNeedOrderId(factures.First().Id);

                        return result;
                    }

                }
            }
            catch (Exception ex)
            {
                // Logs with this type and method, then shows the exception itself in an error box
                // through the static dialog helper.
                Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                var messageBox = new Tools.MessageBoxVm("خطا", ex, Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error);
                DialogBoxHelper.ShowDialog(messageBox);
                return false;
            }
        }

        /// <summary>
        /// The payload must be a List&lt;Facture&gt;; any other object, null or an empty list
        /// prints nothing.
        /// </summary>
        private void IntegratedInvoicePrint(object sender, object e)
        {
            var invoiceList = e as List<Facture>;
            if (invoiceList != null && invoiceList.Count > 0)
            {
                Zennenex.POS.PrintController.NewInvoicePrintController.IntegratedPrintInvoices(invoiceList);
            }
        }

        /// <summary>
        /// Rebuilds the inner and default action machines before creating the mode's machine, since
        /// each mode machine receives those collections in its constructor. Fast food is moved to
        /// Run and delivery to Ready right after Reset; saloon stays in its reset state and only
        /// gets the table display defaults while saloon ordering is enabled. A mode with no case
        /// builds nothing.
        /// </summary>
        private void InitializeStateMachine(ConsoleMode consoleMode)
        {
            switch (consoleMode)
            {
                case ConsoleMode.FastFoodService:
                    InitializeActionStateMachines();
                    InitializeDefaultActionStateMachine(ConsoleMode.FastFoodService);
                    _fastFoodStateMachine = new FastFoodStateMachine(_innerActionStateMachines, _defaultActionStateMachines);
                    _fastFoodStateMachine.Reset();
                    _fastFoodStateMachine.MoveNext(FastFoodCommand.Run);
                    break;
                case ConsoleMode.SaloonService:
                    InitializeActionStateMachines();
                    InitializeDefaultActionStateMachine(ConsoleMode.SaloonService);
                    _tableServiceStateMachine = new TableServiceStateMachine(_innerActionStateMachines, _defaultActionStateMachines);
                    _tableServiceStateMachine.Reset();
                    if (IsEnableOrderSaloon)
                        setDefaultPropertiesSaloon();

                    break;
                case ConsoleMode.DeliveryService:
                    InitializeActionStateMachines();
                    InitializeDefaultActionStateMachine(ConsoleMode.DeliveryService);
                    _deliveryStateMachine = new DeliveryStateMachine(_innerActionStateMachines, _defaultActionStateMachines);
                    _deliveryStateMachine.Reset();
                    _deliveryStateMachine.MoveNext(DeliveryCommand.Ready);
                    break;
            }
        }

        /// <summary>
        /// Keeps the default actions whose ServiceType matches the mode and, within each, only the
        /// steps tagged with that same mode, wrapping each step's action in its own
        /// ActionStateMachine. For example, a default action with saloon and delivery steps yields,
        /// in saloon mode, a machine holding only its saloon steps. The default action id is copied
        /// so the Run*DefaultActionStateMachine calls can find the machine.
        /// </summary>
        private void InitializeDefaultActionStateMachine(ConsoleMode mode)
        {
            var defaultActions = _defaultActions.Where(d => d.ServiceType == mode);
            _defaultActionStateMachines = new List<DefaultActionStateMachine>();
            foreach (var defaultActionVm in defaultActions)
            {
                var defaultActionStateMachine = new DefaultActionStateMachine(defaultActionVm.DefaultActionStep.Where(d => d.DefaultActionConsoleMode == (int)mode).Select(s => new ActionStateMachine(s.Action)).ToArray());
                defaultActionStateMachine.ConsoleDefaultActionId = defaultActionVm.DefaultActionId;
                _defaultActionStateMachines.Add(defaultActionStateMachine);
            }
        }

        /// <summary>
        /// A new dictionary on every call, so machines from a previously initialised mode are
        /// dropped rather than reused; each action kind from the manager gets its own machine.
        /// </summary>
        private void InitializeActionStateMachines()
        {
            _innerActionStateMachines = new Dictionary<ConsoleActionKind, ActionStateMachine>();
            foreach (var actionKvp in _actionManager.Actions)
            {
                var actionStateMachine = new ActionStateMachine(actionKvp.Value);
                _innerActionStateMachines.Add(actionKvp.Key, actionStateMachine);
            }
        }

        /// <summary>
        /// Dispatches on ConsoleMode alone; unlike MoveNextOrderStateMachine, it does not consult
        /// the header kind.
        /// </summary>
        public void RunActionStateMachine(ConsoleActionKind actionKind)
        {
            switch (ConsoleMode)
            {
                case ConsoleMode.FastFoodService:
                    _fastFoodStateMachine.RunFastFoodStateMachine(actionKind);
                    break;
                case ConsoleMode.SaloonService:
                    _tableServiceStateMachine.RunTableServiceActionStateMachine(actionKind);
                    break;
                case ConsoleMode.DeliveryService:
                    _deliveryStateMachine.RunDeliveryActionStateMachine(actionKind);
                    break;
            }
        }

        /// <summary>
        /// The magic button is turned off for the whole run, and any open default-action selector
        /// is closed first. Afterwards it is turned back on for saloon and delivery; in fast food
        /// it stays off until something else, such as SetButtonSaveOrderState, turns it on.
        /// </summary>
        public void RunDefaultActionStateMachine(DefaultActionVm defaultActionVm)
        {
            this.OrderPage.IsEnableMagicButton = false;
            if (OrderPage.IsShowDefaultActionSelectorPageVm)
                this.OrderPage.defaultActionSelectorPageVm.CloseCommand.Execute();
            switch (ConsoleMode)
            {
                case ConsoleMode.FastFoodService:
                    _fastFoodStateMachine.RunFastFoodDefaultActionStateMachine(defaultActionVm.DefaultActionId);
                    break;
                case ConsoleMode.SaloonService:
                    _tableServiceStateMachine.RunTableServiceDefaultActionStateMachine(defaultActionVm.DefaultActionId);
                    break;
                case ConsoleMode.DeliveryService:
                    _deliveryStateMachine.RunDeliveryDefaultActionStateMachine(defaultActionVm.DefaultActionId);
                    break;
                default:
                    break;
            }
            if (ConsoleMode != ConsoleMode.FastFoodService) this.OrderPage.IsEnableMagicButton = true;
        }

        /// <summary>
        /// Only delivery mode sets an inner action machine and moves its action machine to that
        /// machine's state; other modes ignore the call.
        /// </summary>
        public void SetInnerActionStateMachineByConsoleActionKind(ConsoleActionKind consoleActionKind)
        {
            switch (ConsoleMode)
            {
                case ConsoleMode.DeliveryService:
                    _deliveryStateMachine.SetInnerActionStateMachine(consoleActionKind);
                    _deliveryStateMachine.MoveNextActionStateMachineToInnerStateMachineState();
                    break;
            }
        }

        /// <summary>
        /// Ignored while a header page is active; otherwise the current order's own OrderMode, not
        /// ConsoleMode, picks the machine, and fast-food orders are not routed here.
        /// </summary>
        public void MoveNextOrderStateMachine(OrderCommand command)
        {
            if (!ConsoleHeaderKind.HasValue)
            {
                if (OrderPage.CurrentOrder.OrderMode == ConsoleMode.DeliveryService)
                    _deliveryStateMachine.MoveNextOrderStateMachine(command);
                else if (OrderPage.CurrentOrder.OrderMode == ConsoleMode.SaloonService)
                    _tableServiceStateMachine.MoveNextOrderStateMachine(command);
            }
        }

        /// <summary>
        /// Same dispatch without the header guard, so reservation flows still move the order
        /// machine while a header page is open.
        /// </summary>
        public void MoveNextOrderStateMachineForReservation(OrderCommand command)
        {
            if (OrderPage.CurrentOrder.OrderMode == ConsoleMode.DeliveryService)
                _deliveryStateMachine.MoveNextOrderStateMachine(command);
            else if (OrderPage.CurrentOrder.OrderMode == ConsoleMode.SaloonService)
                _tableServiceStateMachine.MoveNextOrderStateMachine(command);
        }

        /// <summary>
        /// Needs both no active header and a fast-food order; either condition failing leaves the
        /// fast-food machine untouched.
        /// </summary>
        public void MoveNextFastFoodStateMachine(FastFoodCommand command)
        {
            if (!ConsoleHeaderKind.HasValue && OrderPage.CurrentOrder.OrderMode == ConsoleMode.FastFoodService)
                _fastFoodStateMachine.MoveNextFastFoodStateMachine(command);
        }

        /// <summary>
        /// Covers all three modes, unlike MoveNextInnerActionStateMachineToFailState below, which
        /// handles only saloon and delivery.
        /// </summary>
        public void MoveNextInnerActionStateMachines(ActionCommand command, ConsoleActionKind consoleActionKind)
        {
            switch (ConsoleMode)
            {
                case ConsoleMode.FastFoodService:
                    _fastFoodStateMachine.MoveNextInnerActionStateMachines(command, consoleActionKind);
                    break;
                case ConsoleMode.SaloonService:
                    _tableServiceStateMachine.MoveNextInnerActionStateMachines(command, consoleActionKind);
                    break;
                case ConsoleMode.DeliveryService:
                    _deliveryStateMachine.MoveNextInnerActionStateMachines(command, consoleActionKind);
                    break;
            }
        }

        public void MoveNextInnerActionStateMachineToFailState()
        {
            switch (ConsoleMode)
            {
                case ConsoleMode.SaloonService:
                    _tableServiceStateMachine.MoveNextInnerActionStateMachineToFailState();
                    break;
                case ConsoleMode.DeliveryService:
                    _deliveryStateMachine.MoveNextInnerActionStateMachineToFailState();
                    break;
            }
        }

        public void MoveNextMemberSelectorStateMachine(MemberSelectorCommand selectMember)
        {
            switch (ConsoleMode)
            {
                case ConsoleMode.FastFoodService:
                    _fastFoodStateMachine.MoveNextOrderPageMemberSelectorStateMachine(selectMember);
                    break;
                case ConsoleMode.SaloonService:
                    _tableServiceStateMachine.MoveNextTableServicePageMemberSelectorStateMachine(selectMember);
                    break;
                case ConsoleMode.DeliveryService:
                    _deliveryStateMachine.MoveNextDeliveryPageMemberSelectorStateMachine(selectMember);
                    break;
            }
        }

        /// <summary>
        /// Routes an edited order by the page on screen: saloon sends EditOrder and reapplies the
        /// member, delivery forces the order into delivery mode, reapplies its member and sends
        /// EditOrder, and the order page delegates to MoveNextOrderStateMachineEditedOrder. Any
        /// other page leaves everything unchanged.
        /// </summary>
        public void MoveNextStateMachineEditedOrder(OrderVm order = null)
        {
            if (this.CurrentPage == SaloonPage)
            {
                _tableServiceStateMachine.MoveNext(TableServiceCommand.EditOrder);
                order.Table = order.Table;
                if (order.Member != null)
                {
                    OrderPage.SetCurrentMember(OrderPage.CurrentOrder.Member);
                }
            }
            else if (this.CurrentPage == DeliveryPage)
            {
                // This branch reads OrderPage.CurrentOrder rather than the argument, so callers
                // set CurrentOrder first, as the pending-invoice and temp-order handlers do.
                OrderPage.CurrentOrder.OrderMode = ConsoleMode.DeliveryService;
                OrderPage.SetCurrentMember(OrderPage.CurrentOrder.Member);
                _deliveryStateMachine.MoveNext(DeliveryCommand.EditOrder);
            }
            else if (this.CurrentPage == OrderPage)
            {
                MoveNextOrderStateMachineEditedOrder(order);
            }
        }

        /// <summary>
        /// Unlike the page-based router above, this resets the current mode's machine before
        /// sending EditOrder, so the edit starts from the machine's initial state. Fast food has no
        /// machine step here; it reapplies the order options and recomputes the save and print
        /// buttons instead.
        /// </summary>
        public void MoveNextOrderStateMachineEditedOrder(OrderVm order = null)
        {
            if (ConsoleMode == ConsoleMode.DeliveryService)
            {
                _deliveryStateMachine.DeliveryStateMachineReset();
                _deliveryStateMachine.MoveNext(DeliveryCommand.EditOrder);
            }
            else if (ConsoleMode == ConsoleMode.SaloonService)
            {
                _tableServiceStateMachine.Reset();
                _tableServiceStateMachine.MoveNext(TableServiceCommand.EditOrder);
            }
            else if (ConsoleMode == ConsoleMode.FastFoodService)
            {
                OrderPage.ApplyOrderOptions();
                CheckOrderStateForSaveStatus();
            }
            // The member is taken from the passed order when there is one; with no argument the
            // member already on the order page is left as it is.
            if (order?.Member != null)
            {
                OrderPage.SetCurrentMember(order.Member);
            }
        }

        /// <summary>
        /// Returns the machine registered for the kind, or null when none is: FirstOrDefault on an
        /// empty match gives a default key/value pair whose Value is null.
        /// </summary>
        private ActionStateMachine GetActionStateMachine(ConsoleActionKind consoleActionKind)
        {
            var outPut = _innerActionStateMachines.Where(w => w.Key == consoleActionKind);

            if (outPut != null)
            {
                return outPut.FirstOrDefault().Value;
            }
            return null;
        }

        /// <summary>
        /// Starts SQL dependency listening and reservation notifications; the constructor does not
        /// call it, so it runs only when the owner calls it.
        /// </summary>
        public void Initialize()
        {
            SqlDependencyInitializer.StartSqlDependencies();
            ReservationNotification.Initialize();
        }

        /// <summary>
        /// Calling it with no argument clears the header kind, which returns source-order lookup
        /// and order routing to the main pages.
        /// </summary>
        public void SetConsoleHeaderKind(ConsoleHeaderKind? consoleHeaderKind = null)
        {
            ConsoleHeaderKind = consoleHeaderKind;
        }

        public void ApplySelectedOrderFastFood()
        {
            IsSelectedOrderFastFood = true;
            IsSelectedOrderDelivery = false;
            IsSelectedOrderSaloon = false;
        }

        /// <summary>
        /// Sets the saloon, delivery and fast-food enable flags to the same value in one call.
        /// </summary>
        public void ChangeIsEnableServices(bool value)
        {
            IsEnableOrderSaloon = value;
            IsEnableOrderDelivery = value;
            IsEnableOrderFastFood = value;
        }

        /// <summary>
        /// Does nothing until SaloonPage exists and has at least one saloon; then it checks all
        /// tables, applies the table display method and shows all tables.
        /// </summary>
        public void setDefaultPropertiesSaloon()
        {
            if (SaloonPage != null)
                if (SaloonPage.Saloons.Count > 0)
                {
                    SaloonPage.AllTablesIsChecked = true;
                    SaloonPage.MethodsDisplayTables(true);
                    SaloonPage.ShowAllTables();
                }
        }



        /// <summary>
        /// Coming to the order page from delivery disables the delivery-mode action and enables the
        /// saloon-mode one; the saloon version below does the reverse. Both expect the action
        /// editor to contain both actions, since FirstOrDefault yields null otherwise.
        /// </summary>
        public void ApplyOptionsWhenGoToOrderPageFromDelivery()
        {
            var deliveryModeAction = OrderPage.ActionEditor.AllActions.Where(a => a.ActionKind == ConsoleActionKind.DeliveryMode).FirstOrDefault();
            deliveryModeAction.IsEnable = false;
            var saloonModeAction = OrderPage.ActionEditor.AllActions.Where(a => a.ActionKind == ConsoleActionKind.SaloonMode).FirstOrDefault();
            saloonModeAction.IsEnable = true;
        }

        public void ApplyOptionsWhenGoToOrderPageFromSaloon()
        {
            var deliveryModeAction = OrderPage.ActionEditor.AllActions.Where(a => a.ActionKind == ConsoleActionKind.DeliveryMode).FirstOrDefault();
            deliveryModeAction.IsEnable = true;
            var saloonModeAction = OrderPage.ActionEditor.AllActions.Where(a => a.ActionKind == ConsoleActionKind.SaloonMode).FirstOrDefault();
            saloonModeAction.IsEnable = false;
        }

        /// <summary>
        /// Picks the stored order that the edited order is compared with: from the debtor or
        /// invoices page when a header kind is set, otherwise from the page for ConsoleMode (the
        /// invoices page for fast food, the selected table's order for saloon, the selected order
        /// for delivery). Returns null when the page or its selection is missing.
        /// </summary>
        public OrderVm GetSourceOrder()
        {
            OrderVm sourceOrder = null;
            if (ConsoleHeaderKind.HasValue)
                switch (ConsoleHeaderKind)
                {
                    case Zennenex.Infrastructure.Enums.ConsoleHeaderKind.DebtorMember:
                        if (DebtorMembersPage != null && DebtorMembersPage.SelectedDebtorMember != null && DebtorMembersPage.SelectedDebtorMember.SelectedDebtorMemberInvoice != null)
                        {
                            sourceOrder = DebtorMembersPage.SelectedDebtorMember.SelectedDebtorMemberInvoice.Order;
                        }
                        break;
                    case Zennenex.Infrastructure.Enums.ConsoleHeaderKind.Invoices:
                        if (ViewFacturesPage != null && ViewFacturesPage.SelectedOrder != null)
                        {
                            sourceOrder = ViewFacturesPage.SelectedOrder;
                        }
                        break;
                    default:
                        break;
                }
            else
                switch (ConsoleMode)
                {
                    case ConsoleMode.FastFoodService:
                        if (ViewFacturesPage != null && ViewFacturesPage.SelectedOrder != null)
                        {
                            sourceOrder = ViewFacturesPage.SelectedOrder;
                        }
                        break;
                    case ConsoleMode.SaloonService:
                        if (SaloonPage != null && SaloonPage.SelectedTable != null && SaloonPage.SelectedTable.SelectedOrder != null)
                        {
                            sourceOrder = SaloonPage.SelectedTable.SelectedOrder;
                        }
                        break;
                    case ConsoleMode.DeliveryService:
                        if (DeliveryPage != null && DeliveryPage.SelectedOrder != null)
                        {
                            sourceOrder = DeliveryPage.SelectedOrder;
                        }
                        break;
                }
            return sourceOrder;
        }

        /// <summary>
        /// Save is off for an order without containers, on for a new order with containers, and,
        /// for an edited order, on only when CheckOrderChanged finds a difference from the source.
        /// For example, reopening a saved 2-item order unchanged gives false, and adding a third
        /// item gives true. Nothing is updated when OrderPage or its current order is null.
        /// </summary>
        public void CheckOrderStateForSaveStatus()
        {
            var enable = true;
            if (OrderPage != null)
                if (OrderPage.CurrentOrder != null)
                {
                    if (OrderPage.CurrentOrder.Model.FactureContainers.Count <= 0)
                    {
                        enable = false;
                    }
                    else
                    {
                        if (OrderPage.CurrentOrder.IsEdit)
                        {
                            var sourceOrder = GetSourceOrder();
                            enable = CheckOrderChanged(sourceOrder);
                        }
                    }
                    SetButtonSaveOrderState(enable);
                    SetPrintButtonState();
                }
        }

        /// <summary>
        /// Printing is allowed only for a saved, unchanged order: a new order (Id 0 or null) or one
        /// that differs from its source disables all four print buttons, and otherwise each follows
        /// its ActionManager.CanPrint* check. For example, an order with Id 42 and no edits enables
        /// the kitchen button exactly when CanPrintKitchen is true.
        /// </summary>
        public void SetPrintButtonState()
        {
            var kitchenBtn = OrderPage.ActionEditor.AllActions.FirstOrDefault(a => a.ActionKind == ConsoleActionKind.PrintKitchen);
            var invoiceBtn = OrderPage.ActionEditor.AllActions.FirstOrDefault(a => a.ActionKind == ConsoleActionKind.PrintInvoice);
            var invoiceBtnA5 = OrderPage.ActionEditor.AllActions.FirstOrDefault(a => a.ActionKind == ConsoleActionKind.PrintInvoiceA5);
            var printLabelBtn = OrderPage.ActionEditor.AllActions.FirstOrDefault(a => a.ActionKind == ConsoleActionKind.PrintLabel);



            // Reads through the static Instance rather than this, so the comparison uses the most
            // recently constructed window's pages.
            var sourceOrder = Instance.GetSourceOrder();

            var checkOrderChangedPrintButtonState = Instance.CheckOrderChanged(sourceOrder);

            var isNewOrder = Instance?.OrderPage?.CurrentOrder?.Model?.Id == 0 || Instance?.OrderPage?.CurrentOrder?.Model?.Id == null;

            bool checkConsoleHeaderKindNull = isNewOrder || checkOrderChangedPrintButtonState;


            if (kitchenBtn != null)
                kitchenBtn.IsEnable = !checkConsoleHeaderKindNull && (ActionManager.CanPrintKitchen(OrderPage));
            if (invoiceBtn != null)
                invoiceBtn.IsEnable = !checkConsoleHeaderKindNull && (ActionManager.CanPrintInvoice(OrderPage));
            if (invoiceBtnA5 != null)
                invoiceBtnA5.IsEnable = !checkConsoleHeaderKindNull && (ActionManager.CanPrintInvoiceA5(OrderPage));
            if (printLabelBtn != null)
                printLabelBtn.IsEnable = !checkConsoleHeaderKindNull && (ActionManager.CanPrintLabel(OrderPage));
        }

        /// <summary>
        /// With the Invoices or DebtorMember header active, any order with items is savable
        /// whatever the caller passed. The resulting flag then drives the save action, temporary
        /// save and, depending on the first default action, the magic button.
        /// </summary>
        public void SetButtonSaveOrderState(bool enable)
        {
            if (ConsoleHeaderKind.HasValue)
            {
                if (ConsoleHeaderKind.HasValue)
                    switch (ConsoleHeaderKind)
                    {
                        case Zennenex.Infrastructure.Enums.ConsoleHeaderKind.Invoices:
                        case Zennenex.Infrastructure.Enums.ConsoleHeaderKind.DebtorMember:
                            if (OrderPage.CurrentOrder.Model.FactureContainers.Count > 0)
                            {
                                enable = true;
                            }
                            break;
                    }
            }
            var saveOrderAction = OrderPage.ActionEditor.AllActions.Where(a => a.ActionKind == ConsoleActionKind.SaveOrder).FirstOrDefault();
            if (saveOrderAction != null)
                saveOrderAction.IsEnable = enable;
            // Temporary save follows the save state except in saloon mode, where it is always off.
            OrderPage.IsEnableSaveTemporary = enable && (ConsoleMode != ConsoleMode.SaloonService);
            // With no default actions loaded, the magic button is left in whatever state it
            // already had.
            if (_actionManager._defaultActions.Count > 0)
            {
                // Loaded steps carry their default action's console mode (the OrderMode + 1 tag is
                // only used inside the editor dialog). When the first default action includes SaveOrder
                // for this mode, the magic button follows the save state; otherwise it depends
                // only on the order having items.
                if (_actionManager._defaultActions.FirstOrDefault().DefaultActionStep.Where(d => d.DefaultActionConsoleMode == (int)OrderPage.CurrentOrder.OrderMode).Any(d => d.Action.ActionKind == ConsoleActionKind.SaveOrder))
                {
                    OrderPage.IsEnableMagicButton = enable;
                }
                else
                {
                    var isEnableMagicButton = OrderPage.CurrentOrder.Model.FactureContainers.Count > 0;
                    OrderPage.IsEnableMagicButton = isEnableMagicButton;
                }

            }

        }

        /// <summary>
        /// Applies only in fast-food mode; disabling the pager action also clears the selected
        /// pager. The pager action must be present in the action editor.
        /// </summary>
        public void SetButtonPagerState(bool enable)
        {
            if (ConsoleMode == ConsoleMode.FastFoodService)
            {
                var pagerActionPanel = OrderPage.ActionEditor.AllActions.Where(a => a.ActionKind == ConsoleActionKind.Pager).FirstOrDefault();
                pagerActionPanel.IsEnable = enable;
                if (!enable) Pager.SelectedPager = null;
            }
        }

        /// <summary>
        /// Opens a modal WinForms pay-off form with the bank, company-card and credit-card options
        /// enabled according to the licensed features, and returns true only when the form closes
        /// with DialogResult.OK.
        /// </summary>
        public bool PayOffInvoices(List<Facture> invoices)
        {
            var PayOffFrm = new LORVIROComponents.frmPayOff(invoices)
            {
                IsBankFeatureEnable = CurrentSettings.HasFeature(FeatureTypes.Bank),
                IsCompnayCartEnable = CurrentSettings.HasFeature(FeatureTypes.CompanyCard),
                IsCreditCardEnable = CurrentSettings.HasFeature(FeatureTypes.CreditCard),
                IsInvoicePaidOff = false
            };
            PayOffFrm.ShowDialog();
            return PayOffFrm.DialogResult == DialogResult.OK;
        }

        /// <summary>
        /// Evaluated on every read, so a permission change takes effect the next time the view
        /// reads it.
        /// </summary>
        public bool CanSeeViewOrderPermission
        {
            get
            {
                return Zennenex.POS.BusinessLogic.Console.Permissions.Invoice.CanSeeViewOrder();
            }
        }

        /// <summary>
        /// In change-courier mode, a yes answer reassigns the selected invoices without printing.
        /// When the page is not in change mode, the courier is assigned with printing per settings
        /// and the courier button is disabled. Both checks read IsChangeCourier afresh, so they
        /// behave as if/else only while AcceptSelectCourier leaves the flag unchanged; the picker
        /// is cleared and closed in every case, even after a no answer.
        /// </summary>
        public void SelectCourier(Delivery.CourierVm courier)
        {
            if (DeliveryPage.IsChangeCourier)
            {
                var payOffMessageBox = new Tools.MessageBoxVm("هشدار", new Exception("آیا از تغییر پیک مطمئن هستید ؟ "), Tools.MessageBoxButton.YesNo, Tools.MessageBoxImage.Question);
                var yesNoResult = DialogService.ShowDialog(payOffMessageBox);
                if (yesNoResult.HasValue && yesNoResult.Value)
                {
                    AcceptSelectCourier(courier, false);
                }
            }
            if (!DeliveryPage.IsChangeCourier)
            {
                AcceptSelectCourier(courier, CurrentSettings.PrintFactureAfterDeliver);
                DeliveryPage.IsEnableDeliveryCourier = false;

            }

            CourierCategories.SelectedCourier = null;

            CourierCategories.OkCommand.Execute();
        }

        public void AddSMSDelivery(int memberId, string memberName, string memberMobileNumber, int facturePrice, string factureOutputName)
        {
            SMSService.AddSMSDelivery(memberId, memberName, memberMobileNumber, facturePrice, factureOutputName);
        }

        public void AddSMSCreateMember(int memberId, string memberName, string memberMobileNumber)
        {
            SMSService.AddSMSCreateMember(memberId, memberName, memberMobileNumber);
        }

        /// <summary>
        /// A null or empty mobile shows an error instead of sending. The template is lower-cased
        /// before "#facture" is replaced by the daily number from GetDailyFactureId, so a template
        /// written with "#Facture" still matches, and the rest of the text is lower-cased as well.
        /// </summary>
        public void AddSMSOrderIsReady(string memberMobileNumber, int memberId, int factureId, DateTime factureDate)
        {
            if (memberMobileNumber != null && memberMobileNumber != "")
            {
                var smsBody = CurrentSettings.FactureReadySmsContent.ToLower();
                smsBody = smsBody.Replace("#facture", CurrentSettings.GetDailyFactureId(factureId, factureDate).ToString());
                // Passes the configured time limit for this kind of SMS and the current time to
                // the SMS service, then confirms success with an information box.
                SMSService.SendSMS(memberMobileNumber, memberId, "حاضر شدن فاکتور", smsBody, CurrentSettings.TimeLimitSendSMSFactureReadySms, DateTime.Now);
                var messageBox = new Tools.MessageBoxVm("اطلاع", new Exception("پیامک با موفقیت ارسال شد"), Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Information);
                DialogService.ShowDialog(messageBox);
            }
            else
            {
                var messageBox = new Tools.MessageBoxVm("خطا", new Exception("این فاکتور فاقد شماره موبایل می باشد"), Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error);
                DialogService.ShowDialog(messageBox);
            }
        }

        /// <summary>
        /// From any page other than the order page, a fresh delivery order is started for the new
        /// member and the delivery machine gets NewOrder; on the order page the member is applied
        /// to the order already being edited and no machine moves.
        /// </summary>
        public void CreateNewOrderAfterAddMember(MemberVm member)
        {
            if (CurrentPage != OrderPage)
            {
                OrderPage.CurrentOrder = OrderVm.CreateEmptyOrderVm(ConsoleMode.DeliveryService);
                OrderPage.CurrentOrder.IsEdit = false;
            }
            OrderPage.SettingWithMember(member);
            if (CurrentPage != OrderPage)
                _deliveryStateMachine.MoveNext(DeliveryCommand.NewOrder);
        }

        /// <summary>
        /// Same validation rule as table selection: a true result means an error and stops here.
        /// The member selected in the delivery search, if any, is attached to the new order before
        /// the delivery machine moves on NewOrder.
        /// </summary>
        public void CreateNewOrderInDeliveryPage()
        {
            string error = "";
            if (OrderPage.CheckValidationBeforeCreateNewInvoice(out error))
            {
                var messageBox = new Tools.MessageBoxVm("خطا", new Exception(error), Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error);
                DialogService.ShowDialog(messageBox);
                return;
            }
            OrderPage.CurrentOrder = OrderVm.CreateEmptyOrderVm(ConsoleMode.DeliveryService);
            OrderPage.CurrentOrder.IsEdit = false;
            if (DeliveryPage.SearchMember.SelectedMember != null)
                OrderPage.SettingWithMember(DeliveryPage.SearchMember.SelectedMember);
            if (CurrentSettings.CustomerMonitorIsActive && _frmCustomerMonitor != null) _frmCustomerMonitor.StartOrder();

            _deliveryStateMachine.MoveNext(DeliveryCommand.NewOrder);
        }

        public void MouseLeaveTable()
        {
        }

        /// <summary>
        /// Each mode switch sets ConsoleMode first and then rebuilds the machines for that mode, so
        /// the dispatch switches stop using the previous mode's machine. Switching to fast food
        /// starts a customer monitor order, while the saloon and delivery switches end it.
        /// </summary>
        public void GoToFastFoodPage()
        {
            ConsoleMode = ConsoleMode.FastFoodService;
            ActiveCustomerMonitor();
            InitializeStateMachine(ConsoleMode.FastFoodService);
            ConsoleWindow.CounterNotifications.GetCountNotifications(Dispatcher);
        }

        public void GoToDeliveryPage()
        {
            ConsoleMode = ConsoleMode.DeliveryService;
            if (CurrentSettings.CustomerMonitorIsActive && _frmCustomerMonitor != null) _frmCustomerMonitor.EndOrder();
            if (ConsoleMode == ConsoleMode.FastFoodService)
                this.Pager.SelectedPager = null;
            // The delivery machine is rebuilt and moved to Ready, then the notification counters
            // are refreshed on the dispatcher.
            InitializeStateMachine(ConsoleMode.DeliveryService);
            ConsoleWindow.CounterNotifications.GetCountNotifications(Dispatcher);
        }

        public void GoToSaloonPage()
        {
            ConsoleMode = ConsoleMode.SaloonService;
            if (CurrentSettings.CustomerMonitorIsActive && _frmCustomerMonitor != null) _frmCustomerMonitor.EndOrder();
            InitializeStateMachine(ConsoleMode.SaloonService);
            ConsoleWindow.CounterNotifications.GetCountNotifications(Dispatcher);
        }

        /// <summary>
        /// Resets the reservation editor to create mode and clears the selection, reloads the
        /// reservations and the reservation actions from the order action panel, and then shows the
        /// selector modally.
        /// </summary>
        public void ShowReservationSelector()
        {
            ReservationEditor.IsEditingMode = false;
            ReservationSelector.SelectedOrder = null;
            var reservationSelectorFrm = this.ReservationSelector;
            ReservationSelector.ReloadReservation();
            ReservationSelector.ReloadActions(this.OrderPage.OrderActionPanel.ReservationActions);
            var result = DialogService.ShowDialog(reservationSelectorFrm);
            if (result != null)
            {
                if (result.Value)
                {

                }
            }
        }

        public bool ShowDeliveryService
        {
            get
            {
                return CurrentSettings.IsCheckedDeliveryMode;
            }
        }

        /// <summary>
        /// Saloon needs a restaurant type with tables as well as the saloon mode setting; fast food
        /// below likewise needs the fast-food restaurant type, while delivery depends on its own
        /// setting alone.
        /// </summary>
        public bool ShowSaloonService
        {
            get
            {
                return CurrentSettings.RestaurantType == RestaurantType.HasTable && CurrentSettings.IsCheckedSaloonMode;
            }
        }

        public bool ShowFastFoodService
        {
            get
            {
                return (RestaurantType.FastFood == CurrentSettings.RestaurantType) && CurrentSettings.IsCheckedFastFoodMode;
            }
        }

        public bool ShowPrintInvoiceA5
        {
            get
            {
                return CurrentSettings.UseMultipleCustomerPrinters;
            }
        }

        /// <summary>
        /// Returns early unless delivery is checked together with saloon or fast food; the
        /// condition is the negation of delivery AND (saloon OR fast food). If the console started
        /// in delivery, the saloon page (or the pager for fast food) is loaded too; otherwise the
        /// target stays delivery. For example, with delivery and saloon enabled and a saloon start,
        /// a delivery page is loaded alongside the saloon page.
        /// </summary>
        public void LoadOtherServicesAndDataFromDB()
        {
            if ((!CurrentSettings.IsCheckedDeliveryMode || !CurrentSettings.IsCheckedSaloonMode) && (!CurrentSettings.IsCheckedDeliveryMode || !CurrentSettings.IsCheckedFastFoodMode))
                return;
            ConsoleMode consoleMode = ConsoleMode.DeliveryService;
            if (ShowSaloonService && ConsoleMode == ConsoleMode.DeliveryService)
                consoleMode = ConsoleMode.SaloonService;

            else if (ShowFastFoodService && ConsoleMode == ConsoleMode.DeliveryService)
                consoleMode = ConsoleMode.FastFoodService;
            switch (consoleMode)
            {
                case ConsoleMode.None:
                    break;
                case ConsoleMode.FastFoodService:
                    Pager = new PagerPageVm();
                    break;
                case ConsoleMode.SaloonService:
                    LoadSaloonPage();
                    break;
                case ConsoleMode.DeliveryService:
                    LoadDeliveryPage();
                    break;
            }
        }

        /// <summary>
        /// Matches by InvoiceNumber across every table of every saloon and returns the first hit,
        /// or null. The table list is copied before scanning, while each table's Orders is still
        /// read directly; SaloonPage must exist.
        /// </summary>
        public OrderVm SearchOrderInSaloon(OrderVm order)
        {
            foreach (var table in new List<Saloon.TableVm>(SaloonPage.Saloons.SelectMany(t => t.Tables.ToList())))
            {
                foreach (var orderVm in table.Orders)
                {
                    if (orderVm.InvoiceNumber == order.InvoiceNumber)
                        return orderVm;
                }
            }
            return null;
        }

        /// <summary>
        /// Lets callers fail early with a message when the menu did not load.
        /// </summary>
        public void CheckMenuLoadedSuccessfully()
        {
            if (!IsMenuLoadedSuccessfully)
                throw new Exception("خطایی در هنگام بارگذاری منو به وجود آمده است");
        }

        /// <summary>
        /// Lets member-creation code fail early with a message when member data did not load.
        /// </summary>
        public void CheckLoadMemberDependenciesSuccessfully()
        {
            if (!IsLoadMemberDependenciesSuccessfully)
                throw new Exception("خطایی در هنگام بارگذاری اطلاعات برای ایجاد اشتراک به وجود آمده است");
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// With present-member info enabled, a saloon or delivery invoice with no member, or a
        /// member id of 1 or below, opens the present-member form. Saving it links the member's
        /// phones and addresses, sets the member on the order page and reapplies default prices;
        /// closing without saving throws when saving is forced. The method therefore either returns
        /// true or throws.
        /// </summary>
        public bool PayOffPresentMember(Facture facture)
        {
            bool isValid = true;
            if (CurrentSettings.PayOffPresentMemberInfo)
            {
                if (facture.Member == null || facture.Member.Id <= 1)
                {
                    if ((facture.ServiceKind == ServiceType.Saloon || facture.ServiceKind == ServiceType.Delivery))
                    {
                        var PayOffPresentPersonFrm = new LORVIROComponents.Member.AddPresentMember();
                        PayOffPresentPersonFrm.ShowDialog();
                        if (PayOffPresentPersonFrm.SavedData)
                        {
                            Zennenex.POS.BusinessLogic.Console.Member.Member.AddToMemberPhonesAndMemberAddress(PayOffPresentPersonFrm.SelectedMember.Id);
                            OrderPage.SetCurrentMember(new MemberVm(PayOffPresentPersonFrm.SelectedMember));
                            OrderPage.SetDefaultPrice();
                        }
                        else if (CurrentSettings.PresentMemberForceSave)
                        {
                            isValid = false;
                            throw new Exception("لطفا اطلاعات مشترک حضوری را وارد نمایید");
                        }
                    }
                }
            }

            return isValid;
        }

        /// <summary>
        /// DisplayedName joins the user name and full name as "name (full name)", so UserName "u1"
        /// and FullName "A B" give "u1 (A B)"; the group name comes from the business layer.
        /// </summary>
        private void InitializeUser()
        {
            User = new UserVm();
            User.UserName = CurrentSettings.CurrentUser.Username;
            User.FullName = CurrentSettings.CurrentUser.FullName;
            User.DisplayedName = User.UserName + " (" + User.FullName + ")";
            User.GroupName = BusinessLogic.Console.Users.User.GetGroupName();
        }

        /// <summary>
        /// Wraps the page and dialog methods as always-enabled commands for binding and creates
        /// TastesSelector, which ShowTastesCommand relies on.
        /// </summary>
        private void InitializeCommands()
        {
            ShowCallsCommand = new AlwaysOnCommand(ShowCalls);
            TastesSelector = new Order.TastesSelectorVm();
            ShowTastesCommand = new GenericAlwaysOnCommand<Order.OrderItemVm>(ShowTastes);
            DeleteOrderCommand = new GenericAlwaysOnCommand<Order.OrderItemVm>(DeleteOrder);
            MouseLeaveTableCommand = new AlwaysOnCommand(MouseLeaveTable);
            ShowReservationSelectorCommand = new AlwaysOnCommand(ShowReservationSelector);
            CreateNewOrderInDeliveryPageCommand = new AlwaysOnCommand(CreateNewOrderInDeliveryPage);
            CloseSelectCourierCommand = new AlwaysOnCommand(CloseSelectCourier);
            ShowCourierCommand = new AlwaysOnCommand(Showcourier);
            SelectCourierCommand = new GenericAlwaysOnCommand<Delivery.CourierVm>(SelectCourier);
            GoToSaloonPageCommand = new AlwaysOnCommand(GoToSaloonPage);
            GoToOrderPagePageCommand = new AlwaysOnCommand(GoToDeliveryPage);
            GoToFastFoodPageCommand = new AlwaysOnCommand(GoToFastFoodPage);
            ShowViewOrderPageCommand = new AlwaysOnCommand(ShowViewFacturePage);
            ShowDebtorPagePageCommand = new AlwaysOnCommand(ShowDebtorPagePage);
            ShowTemporaryOrdersCommand = new AlwaysOnCommand(ShowTemporaryOrders);
            ShowOnlinePageCommand = new AlwaysOnCommand(ShowOnlinePage);
        }

        /// <summary>
        /// Dispatcher.Invoke runs the body on the window's thread, so the command can also be
        /// triggered from another thread. The page is shown only while online ordering is on and it
        /// is not already visible. Errors clear ConsoleHeaderKind and are rethrown.
        /// </summary>
        private void ShowOnlinePage()
        {
            try
            {

                this.Dispatcher.Invoke(new Action(() =>
                {


                    if (this.IsOnlineEnabled && !OnlinePage.IsVisible)
                    {
                        if (OnlinePage == null)
                            OnlinePage = new OnlineOrder.OnlinePageVm();
                        OnlinePage.ShowPage();
                        DialogService.ShowDialog(OnlinePage);
                    }

                })
                  );
            }
            catch (Exception ex)
            {
                ConsoleHeaderKind = null;
                throw ex;
            }
        }

        /// <summary>
        /// A new page is created on each call, so the recall handler is subscribed on the new
        /// instance and UnSubscribeEvents removes it from that same instance. Errors clear
        /// ConsoleHeaderKind and are rethrown.
        /// </summary>
        private void ShowTemporaryOrders()
        {
            try
            {
                TempOrder = new TempOrder.TempOrderPageVm();
                TempOrder.ShowTemporaryOrders();
                TempOrder.SelectedItemPendingTempOrdersEventHandler += TempOrder_SelectedItemPendingTempOrdersEventHandler;

                DialogService.ShowDialog(this.TempOrder);
            }
            catch (Exception ex)
            {
                ConsoleHeaderKind = null;
                throw ex;
            }
        }

        /// <summary>
        /// Replaces the debtor page with a fresh instance, subscribes print and pay-off handlers on
        /// it and shows it modally; errors clear ConsoleHeaderKind and are rethrown.
        /// </summary>
        private void ShowDebtorPagePage()
        {
            try
            {
                DebtorMembersPage = new Member.DebtorMember.DebtorMembersPageVm();



                DebtorMembersPage.ShowPage();
                DebtorMembersPage.IntegratedInvoicePrint += IntegratedInvoicePrint;
                DebtorMembersPage.PayOffEventHandler += PayOffEventHandler;
                DebtorMembersPage.PrintInvoiceEventHandler += PrintInvoiceEventHandler;
                DebtorMembersPage.PrintInvoiceEventHandlerA5 += PrintInvoiceEventHandlerA5;


                DialogService.ShowDialog(this.DebtorMembersPage);
            }
            catch (Exception ex)
            {
                ConsoleHeaderKind = null;
                throw ex;
            }
        }

        /// <summary>
        /// IsViewFacturePageVisible is true only while the page is validated and shown, and it is
        /// reset afterwards even when validation fails. The print handlers are subscribed only
        /// after validation passes.
        /// </summary>
        private void ShowViewFacturePage()
        {
            try
            {

                ViewFacturesPage = new Order.ViewFacturesPageVm(DialogService);
                ViewFacturesPage.IsViewFacturePageVisible = true;
                if (ViewFacturesPage.ValidationBeforeShowPage())
                {
                    ViewFacturesPage.ShowPage();
                    ViewFacturesPage.PrintInvoiceEventHandler += PrintInvoiceEventHandler;
                    ViewFacturesPage.IntegratedInvoicePrint += IntegratedInvoicePrint;
                    DialogService.ShowDialog(ViewFacturesPage);
                    if (Instance != null)
                        Instance.IsModalForm = false;
                }
                ViewFacturesPage.IsViewFacturePageVisible = false;

            }
            catch (Exception ex)
            {
                ConsoleHeaderKind = null;
                throw ex;
            }
        }

        /// <summary>
        /// Runs only when the customer monitor setting is on and either trial mode or the licensed
        /// feature allows it. With two or more screens, the form is sized to cover the second
        /// screen; on a single screen it opens where WinForms places it.
        /// </summary>
        private void LoadFrmCustomerMonitor()
        {
            if (CurrentSettings.CustomerMonitorIsActive == true)
            {
                if (!CurrentSettings.IsTrialMode && !CurrentSettings.HasFeature(FeatureTypes.CustomerMonitor)) return;
                _frmCustomerMonitor = new LORVIROComponents.CustomerMonitor.frmCustomerMonitor();

                var screens = System.Windows.Forms.Screen.AllScreens;
                if (screens.Length > 1)
                {
                    setFormLocation(_frmCustomerMonitor, screens[1]);
                }
                _frmCustomerMonitor.Show();
            }
        }

        /// <summary>
        /// Setting StartPosition to Manual makes WinForms keep the bounds set here instead of
        /// choosing its own location when the form is first shown.
        /// </summary>
        private void setFormLocation(System.Windows.Forms.Form form, System.Windows.Forms.Screen screen)
        {
            var bounds = screen.Bounds;

            form.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            form.SetBounds(bounds.X, bounds.Y, bounds.Width, bounds.Height);
        }

        private void ActiveCustomerMonitor()
        {
            if (CurrentSettings.CustomerMonitorIsActive == true && _frmCustomerMonitor != null) _frmCustomerMonitor.StartOrder();
        }

        /// <summary>
        /// Each mode loads the menu and images through the dispatcher, then creates its own page: a
        /// pager for fast food, the saloon page or the delivery page.
        /// </summary>
        private void InitializeConsoleMode()
        {
            switch (ConsoleMode)
            {
                case ConsoleMode.FastFoodService:
                    ConsoleWindow.MenuRequirements.LoadMenuAndImages(Dispatcher, ConsoleMode);
                    Pager = new PagerPageVm();
                    break;
                case ConsoleMode.SaloonService:
                    ConsoleWindow.MenuRequirements.LoadMenuAndImages(Dispatcher, ConsoleMode);
                    LoadSaloonPage();
                    break;
                case ConsoleMode.DeliveryService:
                    ConsoleWindow.MenuRequirements.LoadMenuAndImages(Dispatcher, ConsoleMode);
                    LoadDeliveryPage();
                    break;
            }
        }

        /// <summary>
        /// Creates and wires the saloon page, then starts filling the tables' invoices; garcons are
        /// loaded only when the garcon selection setting is on.
        /// </summary>
        private void LoadSaloonPage()
        {


            CreateInstanceSaloon();
            SaloonPage.FillTableInvoicesInSaloonsAsync();
            if (CurrentSettings.SelectGarconAfterDelivery)
            {
                SaloonPage.GarconPageVm.GetGarcons(true);
            }
        }

        /// <summary>
        /// Creates and wires the delivery page, refreshes its pending invoices and starts loading
        /// courier info on a background worker.
        /// </summary>
        private void LoadDeliveryPage()
        {

            CreateInstanceDelivery();
            DeliveryPage.RefreshPendingInvoices();
            DeliveryPage.LoadCourierInfoInBackgroundWorker();
        }

        /// <summary>
        /// A new calls page is built for every call and shown modally.
        /// </summary>
        private void ShowCalls()
        {
            CallsPage = new CallerId.CallsPageVm();
            var call = DialogService.ShowDialog(this.CallsPage);
            if (call != null)
                if (call.Value)
                {
                }
        }

        private void ShowTastes(Order.OrderItemVm orderItem)
        {
            TastesSelector.Show(orderItem);
        }

        private void PrintInvoiceCommand(OrderVm order)
        {
            NewInvoicePrintController.PrintInvoice(order.Model);
        }

        private void PrintInvoiceA5Command(OrderVm order)
        {
            NewInvoicePrintController.PrintInvoiceA5(order.Model);
        }

        private void PrintKitchenCommand(OrderVm order)
        {
            NewInvoicePrintController.PrintKitchen(order.Model);
            order.UpdateKitchenPrintCount();
        }

        private void DeleteOrder(Order.OrderItemVm orderItemVm)
        {
            orderItemVm.DeleteItem();
        }

        /// <summary>
        /// Every subscription here has a matching removal in UnSubscribeEvents, so adding one means
        /// adding its removal there too. The page is appended to ConsolePages on each call.
        /// </summary>
        private void CreateInstanceSaloon()
        {
            SaloonPage = new Saloon.SaloonPageVm();
            SaloonPage.PayOffEventHandler += PayOffEventHandler;
            SaloonPage.PrintInvoiceEventHandler += PrintInvoiceEventHandler;
            SaloonPage.PrintInvoiceEventHandlerA5 += PrintInvoiceEventHandlerA5;
            SaloonPage.PrintKitchenEventHandler += PrintKitchenEventHandler;
            SaloonPage.TableSelected += SaloonTableSelected;
            SaloonPage.IntegratedInvoicePrint += IntegratedInvoicePrint;
            ConsolePages.Add(SaloonPage);
        }

        /// <summary>
        /// Also replaces CallsPage. As with the saloon page, each subscription here is undone in
        /// UnSubscribeEvents, and the page is appended to ConsolePages.
        /// </summary>
        private void CreateInstanceDelivery()
        {
            CallsPage = new CallerId.CallsPageVm();
            DeliveryPage = new Delivery.DeliveryPageVm();
            DeliveryPage.PayOffEventHandler += PayOffEventHandler;
            DeliveryPage.SelectedItemPendingInvoicesEventHandler += DeliveryPage_SelectedItemPendingInvoicesEventHandler;
            DeliveryPage.PrintInvoiceEventHandler += PrintInvoiceEventHandler;
            DeliveryPage.PrintInvoiceEventHandlerA5 += PrintInvoiceEventHandlerA5;
            DeliveryPage.PrintKitchenEventHandler += PrintKitchenEventHandler;
            ConsolePages.Add(DeliveryPage);
        }

        /// <summary>
        /// Returns true when the edited order differs from the source, and false when the source is
        /// null or every compared field matches. The fields compared are the output id, item count,
        /// per-ware and total quantities, sorted ware ids, member, descriptions, address, phone,
        /// packing, the service, tax, delivery, discount and tip amounts, pager, tastes and custom
        /// taste characters. Null strings count as equal to empty ones, and an order with no member
        /// always counts as changed.
        /// </summary>
        public bool CheckOrderChanged(OrderVm sourceOrder)
        {
            if (sourceOrder != null)
            {
                // Per-ware quantities catch swaps that totals miss: wares A and B with quantities
                // 2 and 1 against a source with 1 and 2 total 3 on both sides but count as
                // changed. The custom-taste checks compare character counts and character sets, so
                // "ab" and "ba" count as equal.
                if (sourceOrder.Model.FactureOutputId == OrderPage.CurrentOrder.OutPutId
                && OrderPage.CurrentOrder.Model.FactureContainers.Count == sourceOrder.Model.FactureContainers.Count
                && !OrderPage.CurrentOrder.Model.FactureContainers.Any(i => { var sourceQuantity = sourceOrder.Model.FactureContainers.FirstOrDefault(j => j.WareId == i.WareId)?.Quantity; return sourceQuantity.HasValue && sourceQuantity != i.Quantity; })
                && OrderPage.CurrentOrder.Model.FactureContainers.Sum(s => s.Quantity) == sourceOrder.Model.FactureContainers.Sum(s => s.Quantity)
                && OrderPage.CurrentOrder.Model.FactureContainers.Select(fc => fc.WareId).OrderBy(i => i).SequenceEqual(sourceOrder.Model.FactureContainers.Select(fc => fc.WareId).OrderBy(i => i))
                && OrderPage.CurrentOrder.Member != null
                && OrderPage.CurrentOrder.Model.MemberId == sourceOrder.Member?.MemberSubscriptionCode
                && (OrderPage.CurrentOrder.Descriptions ?? "") == (sourceOrder.Descriptions ?? "")
                && (OrderPage.CurrentOrder.KitchenDescription ?? "") == (sourceOrder.KitchenDescription ?? "")
                && (OrderPage.CurrentOrder.Address ?? "") == (sourceOrder.Address ?? "")
                && OrderPage.CurrentOrder.PhoneId == sourceOrder.PhoneId && (OrderPage.CurrentOrder.Phone ?? "") == (sourceOrder.Phone ?? "")
                && OrderPage.CurrentOrder.AddressId == sourceOrder.AddressId
                && OrderPage.CurrentOrder.OrderDetails.PackingService == sourceOrder.OrderDetails.PackingService
                && OrderPage.CurrentOrder.OrderDetails.ServicePrice.Value == sourceOrder.Model.ServiceTaxPercent.GetValueOrDefault()
                && OrderPage.CurrentOrder.OrderDetails.TaxPrice.Value == sourceOrder.Model.TaxPercent.GetValueOrDefault()
                && OrderPage.CurrentOrder.OrderDetails.DeliveryPrice.Value == sourceOrder.Model.DeliveryPaymentPrice.GetValueOrDefault()
                && OrderPage.CurrentOrder.OrderDetails.DiscountPrice.Value == sourceOrder.Model.DiscountPrice.GetValueOrDefault()
                && OrderPage.CurrentOrder.OrderDetails.TipPrice.Value == sourceOrder.Model.Tip.GetValueOrDefault()
                && OrderPage.CurrentOrder.PagerId == sourceOrder.Model.PagerID.GetValueOrDefault()
                && (OrderPage.CurrentOrder.OrderItems.SelectMany(fc => fc.OrderItemTastes).Count() == sourceOrder.OrderItems.SelectMany(fc => fc.OrderItemTastes).Count())
                && (OrderPage.CurrentOrder.OrderItems.SelectMany(fc => fc.OrderItemTastes).Select(t => t.TasteId).OrderBy(i => i).SequenceEqual(sourceOrder.OrderItems.SelectMany(fc => fc.OrderItemTastes).Select(t => t.TasteId).OrderBy(i => i)))
                && (OrderPage.CurrentOrder.OrderItems.SelectMany(fc => fc.CustomTaste ?? "").Count() == sourceOrder.OrderItems.SelectMany(fc => fc.CustomTaste ?? "").Count())
                && ((!OrderPage.CurrentOrder.OrderItems.SelectMany(fc => fc.CustomTaste ?? "").Except(sourceOrder.OrderItems.SelectMany(fc => fc.CustomTaste ?? "")).Any() && !sourceOrder.OrderItems.SelectMany(fc => fc.CustomTaste ?? "").Except(OrderPage.CurrentOrder.OrderItems.SelectMany(fc => fc.CustomTaste ?? "")).Any()))
                )
                    return false;
                else
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Collects the selected invoices from the pending list or, in change mode, from the
        /// selected courier's invoices, and assigns them to the courier. With select-all checked
        /// the assignment runs even for an empty list and the flag is cleared; otherwise only a
        /// non-empty list is assigned. It then refreshes the courier's totals, optionally prints,
        /// queues delivery SMS and may open payment forms; errors are logged and shown.
        /// </summary>
        private void AcceptSelectCourier(Delivery.CourierVm courier, bool printAfterDelivery)
        {
            try
            {
                List<Facture> factureList = new List<Facture>();
                List<OrderVm> orderVms = new List<OrderVm>();

                if (!DeliveryPage.IsChangeCourier)
                {
                    orderVms = DeliveryPage.PendingInvoices.Where(a => a.IsSelected).ToList();
                }
                else
                {
                    orderVms = DeliveryPage.SelectedCourier.Invoices.Where(a => a.IsSelected).ToList();
                }
                foreach (var orderVm in orderVms)
                {
                    factureList.Add(orderVm.Model);
                }
                if (DeliveryPage.IsCheckedAllPendingInvoice)
                {
                    Zennenex.POS.BusinessLogic.Console.Delivery.Delivery.AssignInvoicesToDriver(factureList, courier.CourierId);
                    DeliveryPage.IsCheckedAllPendingInvoice = false;
                }
                else
                {
                    if (factureList.Count != 0)
                        Zennenex.POS.BusinessLogic.Console.Delivery.Delivery.AssignInvoicesToDriver(factureList, courier.CourierId);

                }
                // When the global settings' CustomerId equals this fixed value, a delivery mission
                // is also created through the API helper with the courier's name, description and
                // id.
                if (Zennenex.Infrastructure.DependencyInjection.Controller.GetService<ISettingControllerService>().GlobalSettings.CustomerId == "20194836")
                {
                    new LogiicoApiHelper().CreateMission(factureList, courier.CourierName, courier.Model.Descriptions, courier.CourierId);
                }
                var courierInvoiceInfo = Zennenex.POS.BusinessLogic.Console.Delivery.Delivery.GetCourierDeliveryInfo(courier.CourierId);
                // A null info skips the whole courier refresh, including disabling the pay-off and
                // change buttons. An existing entry for the same driver is updated in place rather
                // than duplicated.
                if (courierInvoiceInfo != null)
                {
                    DeliveryPage.SetCouriesInfo(new List<CourierDeliveryInfo>() { courierInvoiceInfo });
                    if (!DeliveryPage._courierDeliveryInfos.Any(c => c.DriverId == courierInvoiceInfo.DriverId))
                    {
                        DeliveryPage._courierDeliveryInfos.Add(courierInvoiceInfo);
                    }
                    else
                    {
                        var deliveryInfo = DeliveryPage._courierDeliveryInfos.Where(i => i.DriverId == courierInvoiceInfo.DriverId).FirstOrDefault();
                        deliveryInfo.DeliveryPrice = courierInvoiceInfo.DeliveryPrice;
                        deliveryInfo.DriverPrice = courierInvoiceInfo.DriverPrice;
                        deliveryInfo.InvoiceCount = courierInvoiceInfo.InvoiceCount;
                        deliveryInfo.InvoiceTotalPrice = courierInvoiceInfo.InvoiceTotalPrice;
                    }
                    DeliveryPage.ReloadCourierInfo();
                    DeliveryPage.LoadCurrentCouriers();
                    DeliveryPage.SetFirstCourier();
                    if (DeliveryPage.SelectedCourier != null)
                        DeliveryPage.SelectedCourier.ReloadCourierInvoices();
                    DeliveryPage.IsEnablePayOffCourier = false;
                    DeliveryPage.IsEnableChangeCourier = false;
                }
                if (printAfterDelivery)
                {
                    foreach (var invoice in factureList)
                    {
                        NewInvoicePrintController.PrintInvoice(invoice);
                    }
                }

                // Delivery SMS goes only to orders with a loaded member and output id 1; a missing
                // member id falls back to 1.
                foreach (var order in orderVms)
                {
                    if (order.Member != null && order.Member.Model != null && order.OutPutId == 1)
                        AddSMSDelivery(order.Model.MemberId ?? 1, order.Member.Model.Name, order.Member.Model.Mobile, order.Model.TotalPrice.GetValueOrDefault(), courier.CourierName);
                }

                //chek if BistPay is enable after deliver with courier
                if (CurrentSettings.EnableOnlinePay && CurrentSettings.OnlinePayType == OnlinePayType.BistPay)
                {
                    // The phone is the member's Tell, falling back to Mobile when Tell is empty or
                    // not 11 characters, and the form opens only for an 11-character number
                    // starting with "09". For example, Tell "0212345678" (10 characters) with
                    // Mobile "09000000001" uses the mobile. The courier's description is passed as
                    // the courier number.
                    foreach(var facture in factureList)
                    {
                        string tellNumber = "";string courierNumber = "";
                        if (!String.IsNullOrEmpty(facture.Member.Tell))
                        {
                            tellNumber = facture.Member.Tell;
                        }
                        if (String.IsNullOrEmpty(tellNumber) || tellNumber.Length != mobileNumberLength)
                        {
                            if (!String.IsNullOrEmpty(facture.Member.Mobile))
                            {
                                tellNumber = facture.Member.Mobile;
                            }
                        }

                        if(courier != null && !String.IsNullOrEmpty(courier.Model.Descriptions))
                        {
                            courierNumber = courier.Model.Descriptions;
                        }

                        if (tellNumber.StartsWith("09") && tellNumber.Length == mobileNumberLength)
                        {
                            var BistOnlineForm = new LORVIROComponents.BistPay.OnlineBistPayfrm(facture.Id, facture.TotalPrice.GetValueOrDefault(), facture.Member.Name, tellNumber, courierNumber);
                            BistOnlineForm.ShowDialog();
                        }
                    }
                    
                }
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
            }
        }

        /// <summary>
        /// Closes the picker through its own close command and clears its order-page flag.
        /// </summary>
        private void CloseSelectCourier()
        {
            CourierCategories.CloseFrmCommand.Execute();
            CourierCategories.IsInOrderPage = false;
        }

        /// <summary>
        /// Opens the courier picker only when there is something to assign: in change mode a
        /// courier and at least one of its invoices must be selected, otherwise at least one
        /// pending invoice. Each failed check shows its own error and returns, and the first
        /// courier category is preselected before the dialog opens.
        /// </summary>
        private void Showcourier()
        {

            if (DeliveryPage.IsChangeCourier)
            {
                if (DeliveryPage.SelectedCourier == null)
                {
                    var messageBox = new Tools.MessageBoxVm("خطا", new Exception("هیچ پیکی انتخاب نشده است"), Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error);
                    DialogService.ShowDialog(messageBox);
                    return;
                }
                else if (!DeliveryPage.SelectedCourier.Invoices.Any(a => a.IsSelected))
                {
                    var messageBox = new Tools.MessageBoxVm("خطا", new Exception("هیچ فاکتوری انتخاب نشده است"), Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error);
                    DialogService.ShowDialog(messageBox);
                    return;
                }
            }
            if (!DeliveryPage.IsChangeCourier)
            {
                if (!DeliveryPage.PendingInvoices.Any(a => a.IsSelected))
                {
                    var messageBox = new Tools.MessageBoxVm("خطا", new Exception("هیچ فاکتوری انتخاب نشده است"), Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error);
                    DialogService.ShowDialog(messageBox);
                    return;
                }
            }

            var frm = CourierCategories;

            CourierCategories.SetFirstCourierCategory();
            this.DialogService.ShowDialog(frm);

        }
        #endregion

    }
}
