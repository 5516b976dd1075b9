using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Threading;
using System.Windows.Forms;
using TableDependency.SqlClient.Base.Enums;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.CloudAPIs.BistPay;
using Zennenex.POS.BusinessLogic.Console.Delivery;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.BusinessLogic.Console.Invoice.BusinessClass;
using Zennenex.POS.BusinessLogic.Console.Permissions;
using Zennenex.POS.LORVIROComponents.BistPay;
using Zennenex.POS.Console.ViewModel.CallerId;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Shared;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.PrintController;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Sales.Enums;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.POS.ViewModel;
using Zennenex.Utility.LogManager;
using Facture = Zennenex.POS.Model.Sales.EntityModels.Facture;
using MessageBoxButton = Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton;
using MessageBoxImage = Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage;
using ServiceType = Zennenex.POS.Model.Sales.Enums.ServiceType;
using Invoice = Zennenex.POS.BusinessLogic.Console.Invoice.Invoice;

namespace Zennenex.POS.Console.ViewModel.Delivery
{
    public class DeliveryPageVm : DependencyObject, IHasNotification, IConsolePageVM
    {
        private List<Driver> couriers = new List<Driver>();

        public int _pagePendingInvoicesIndex;
        private int _pagePendingInvoicesSize = 20;
        public static int _pageCourierInvoiceSize = 20, _pageCourierInvoiceIndex = 0;

        private int numberPages;
        private int numberOfCouriersInPerPage;
        private int pageIndex = 0;
        private List<OrderVm> selectedInvoices;
        private ObservableCollection<MemberNotDeliveredInvoiceVM> _memberNotDeliveredInvoices = new ObservableCollection<MemberNotDeliveredInvoiceVM>();
        private ObservableCollection<MemberDeliveredInvoiceVM> _memberDeliveredInvoices = new ObservableCollection<MemberDeliveredInvoiceVM>();
        public static readonly DependencyProperty IsVisibleMemberOverViewProperty = DependencyProperty.Register("IsVisibleMemberOverView", typeof(bool), typeof(DeliveryPageVm), new PropertyMetadata(false));
        public static readonly DependencyProperty IsShowBtnPreviousProperty = DependencyProperty.Register("IsShowBtnPrevious", typeof(bool), typeof(DeliveryPageVm), new PropertyMetadata(false));
        public static readonly DependencyProperty IsShowBtnNextProperty = DependencyProperty.Register("IsShowBtnNext", typeof(bool), typeof(DeliveryPageVm), new PropertyMetadata(false));
        public static readonly DependencyProperty SelectedOrderProperty = DependencyProperty.Register("SelectedOrder", typeof(OrderVm), typeof(DeliveryPageVm), new PropertyMetadata(null, (d, e) =>
        {
            DeliveryPageVm deliveryPageVm = (DeliveryPageVm)d;
            if (deliveryPageVm.SelectedOrder != null)
                deliveryPageVm.SelectedOrder.FillOrderItemVMFromModel();
        }));
        public static readonly DependencyProperty SelectedCourierProperty = DependencyProperty.Register("SelectedCourier", typeof(CourierVm), typeof(DeliveryPageVm), new PropertyMetadata(null, (d, e) =>
        {
            var selectedCourier = e.NewValue as CourierVm;
            var deliveryPageVm = (DeliveryPageVm)d;
            if (selectedCourier != null)
            {
                // The totals are copied again from the latest _courierDeliveryInfos row for this
                // courier. If the courier has no row, the totals and the report button are left as
                // they were.
                var info = deliveryPageVm._courierDeliveryInfos.FirstOrDefault(c => c.DriverId == selectedCourier.CourierId);
                if (info != null)
                {
                    deliveryPageVm.SelectCourierInvoice();
                    selectedCourier.TotalInvoicesPrice = info.InvoiceTotalPrice;
                    selectedCourier.CourierShare = info.DriverPrice;
                    selectedCourier.InvoiceCount = info.InvoiceCount;
                    // This uses the same rule as SetCouriesInfo, so a courier's card and its
                    // selection show the same figures: invoice total minus the courier's share.
                    selectedCourier.DeliveryPaymentPrice = info.InvoiceTotalPrice - info.DriverPrice;
                    deliveryPageVm.IsEnableReportsCourier = true;
                }
            }
            else
            {
                deliveryPageVm.IsEnableReportsCourier = false;
                deliveryPageVm.IsEnableChangeCourier = false;
                deliveryPageVm.IsEnablePayOffCourier = false;
            }

        }));


        private List<CourierVm> _couriers = new List<CourierVm>();

        public static readonly DependencyProperty SelectedPendingInvoicesProperty = DependencyProperty.Register("SelectedPendingInvoices", typeof(OrderVm), typeof(DeliveryPageVm), new PropertyMetadata(null));
        public static readonly DependencyProperty NumberRowGridProperty = DependencyProperty.Register("NumberRowGrid", typeof(int), typeof(DeliveryPageVm), new PropertyMetadata(2 /* default number */));
        public static readonly DependencyProperty CallerIdProperty = DependencyProperty.Register("CallerId", typeof(CallerIdVm), typeof(DeliveryPageVm), new PropertyMetadata(null));
        public static readonly DependencyProperty NumberColumnGridProperty = DependencyProperty.Register("NumberColumnGrid", typeof(int), typeof(DeliveryPageVm), new PropertyMetadata(4 /* default number */));
        public static readonly DependencyProperty SelectedCourierInvoiceProperty = DependencyProperty.Register("SelectedCourierInvoice", typeof(OrderVm), typeof(DeliveryPageVm), new PropertyMetadata(null));
        public static readonly DependencyProperty SelectedItemInvoiceVmProperty = DependencyProperty.Register("SelectedItemInvoiceVm", typeof(OrderVm), typeof(DeliveryPageVm), new PropertyMetadata(null));
        public static readonly DependencyProperty IsEnablePayOffCourierProperty = DependencyProperty.Register("IsEnablePayOffCourier", typeof(bool), typeof(DeliveryPageVm), new PropertyMetadata(false));
        public static readonly DependencyProperty IsEnableChangeCourierProperty = DependencyProperty.Register("IsEnableChangeCourier", typeof(bool), typeof(DeliveryPageVm), new PropertyMetadata(false));
        public static readonly DependencyProperty IsEnableReportsCourierProperty = DependencyProperty.Register("IsEnableReportsCourier", typeof(bool), typeof(DeliveryPageVm), new PropertyMetadata(false));
        public static readonly DependencyProperty IsEnableDeliveryCourierProperty = DependencyProperty.Register("IsEnableDeliveryCourier", typeof(bool), typeof(DeliveryPageVm), new PropertyMetadata(false));
        public static readonly DependencyProperty SelectedPendingInvoiceProperty = DependencyProperty.Register("SelectedPendingInvoice", typeof(OrderVm), typeof(DeliveryPageVm), new PropertyMetadata(null));
        public static readonly DependencyProperty IsCheckedAllPendingInvoiceProperty = DependencyProperty.Register("IsCheckedAllPendingInvoice", typeof(bool), typeof(DeliveryPageVm), new PropertyMetadata(false));
        public bool IsChangeCourier = false;

        private ObservableCollection<CourierVm> _currentCouriers = new ObservableCollection<CourierVm>();
        private ObservableCollection<OrderVm> _pendingInvoices = new ObservableCollection<OrderVm>();
        public List<CourierDeliveryInfo> _courierDeliveryInfos;

        public DeliveryPageVm()
        {
            Invoice.ChangeFactureNotDeliveredEventHandler += InvoiceModel_ChangeFactureNotDeliveredEventHandler;

            if (CallerIdSettings.CallerIdIsActive)
            {
                CallerId = new CallerIdVm();
            }
            SearchMember = new SearchMemberVm();
            SearchMember.MemberSelected += SearchMember_MemberSelected;

            // The column count decides how many couriers fit on one page, so it has to be set
            // before numberOfCouriersInPerPage is worked out below.
            switch (CurrentSettings.MonitorSize)
            {
                case ScreenSize.Big:
                    NumberColumnGrid = 3;
                    break;
                case ScreenSize.Normal:
                    NumberColumnGrid = 4;
                    break;
                default:
                    break;
            }

            // Only outputs whose category is Courier add their drivers to the full courier list.
            // ReloadCourierInfo and SetCouriesInfo both look drivers up in this list.
            var courierOutputs = ConsoleWindowVm.Instance.FactureOutputs.Where(w => w.DriverCategoryTypeId == (int)FactureOutputType.Courier);
            foreach (var item in courierOutputs)
            {
                foreach (var courier in item.Drivers)
                {
                    couriers.Add(courier);
                }
            }

            // Couriers per page is the grid size, rows times columns. With the default 2 rows,
            // this is 6 on a Big monitor and 8 on a Normal one.
            numberOfCouriersInPerPage = NumberRowGrid * NumberColumnGrid;
            _pagePendingInvoicesIndex = 0;
            SelectedItemPendingInvoicesCommand = new AlwaysOnCommand(SelectedItemPendingInvoices);
            deliveryCommand = new AlwaysOnCommand(IsDelivered);
            ViewMemberLastInvoiceCommand = new GenericAlwaysOnCommand<int>(ViewMemberLastInvoice);
            InvoicePrintCommand = new AlwaysOnCommand(InvoicePrint);
            PayofftoCourierCommand = new AlwaysOnCommand(PayofftoCourier);
            BistPayCheckPaidFacturesCommand = new AlwaysOnCommand(BistPayCheckPaidFactures);
            ChangeCourierCommand = new AlwaysOnCommand(ChangeCourier);
            NextPageCommand = new AlwaysOnCommand(NextPage);
            PerviousPageCommand = new AlwaysOnCommand(PerviousPage);
            ViewInvoiceCommand = new GenericAlwaysOnCommand<OrderVm>(ViewInvoice);
            CloseInvoiceDetailsCommand = new AlwaysOnCommand(CloseInvoiceDetails);
            PrintInvoiceCommand = new AlwaysOnCommand(PrintInvoice);
            PrintInvoiceCommandA5 = new AlwaysOnCommand(PrintInvoiceA5);
            PrintkitchenCommand = new AlwaysOnCommand(Printkitchen);
            CreateInvoiceCommand = new AlwaysOnCommand(createInvoice);
            SelectAllPendingInvoiceCommand = new GenericAlwaysOnCommand<object>(SelectAllPendingInvoice);
            SelectAllcourierInvoiceCommand = new GenericAlwaysOnCommand<object>(SelectAllcourierInvoice);
            SelectPendingInvoiceCommand = new AlwaysOnCommand(SelectPendingInvoice);
            SelectCourierInvoiceCommand = new AlwaysOnCommand(SelectCourierInvoice);
            ViewMemberNotDeliveredInvoiceCommand = new GenericAlwaysOnCommand<MemberNotDeliveredInvoiceVM>(ViewMemberNotDeliveredInvoice);
            ViewMemberDeliveredInvoiceCommand = new GenericAlwaysOnCommand<MemberDeliveredInvoiceVM>(ViewMemberDeliveredInvoice);
            ReportsCourierCommand = new AlwaysOnCommand(ReportsCourier);
            AddOrEditMemberCommand = new GenericAlwaysOnCommand<MemberVm>(AddOrEditMember);

            ConsoleWindowVm.Instance.SleepTracker.dispatcherTimer.Tick += SleepTracker_OnChanged;


        }

        /// <summary>
        /// This detaches the static, timer and search handlers. Without it, the static event keeps
        /// the page alive.
        /// </summary>
        public void UnSubscribeInvoiceDependancy()
        {
            Invoice.ChangeFactureNotDeliveredEventHandler -= InvoiceModel_ChangeFactureNotDeliveredEventHandler;
            if (SearchMember != null)
                SearchMember.MemberSelected -= SearchMember_MemberSelected;
            ConsoleWindowVm.Instance.SleepTracker.dispatcherTimer.Tick -= SleepTracker_OnChanged;
        }

        /// <summary>
        /// Every timer tick refreshes the elapsed time shown on each pending invoice.
        /// </summary>
        private void SleepTracker_OnChanged(object sender, EventArgs e)
        {
            if (PendingInvoices != null)
            {
                foreach (var item in PendingInvoices)
                {
                    item.RefreshEntryTime();
                }
            }

        }

        private void SearchMember_MemberSelected(object sender, MemberVm member)
        {
            if (CurrentSettings.MemberDescriptionBoardIsActive)
            {
                SelectMember(member);
            }
            else
            {
                ConsoleWindowVm.Instance.CreateNewOrderAfterAddMember(member);
                SearchMember.FilterText = "";
            }

        }

        public void SelectMember(MemberVm member)
        {
            if (member == null)
                IsVisibleMemberOverView = false;
            else
            {
                member.LoadDefaultPhonesAndAddresses();
                IsVisibleMemberOverView = true;
                IsEnableDeliveryCourier = false;
                // Choosing a member clears the pending selection and turns off delivery assignment
                // while the member overview is open.
                SelectAllPendingInvoice(false);
                member.GetMemberFavourites();
                GetDeliveredInvoices(member);
                GetNotDeliveredInvoices(member);
            }

            SearchMember.SelectedMember = member;
            SelectedOrder = null;
        }

        public void GetDeliveredInvoices(MemberVm member)
        {
            // Delivery and online invoices, passed as a comma-separated list of service types.
            var status = ((int)ServiceType.Delivery).ToString() + "," + ((int)ServiceType.Online).ToString();
            // Delivered orders are read from the last two hours, up to 50 of them. An output id of
            // 1 marks an order that has not been handed to a courier, so those are left out here.
            var factures = Invoice.GetFactures(DateTime.Now.AddHours(-2), DateTime.Now, status, null, false, null, null, null, false, null, 0, 50, null, member.MemberSubscriptionCode, null, null, null, false, null, null)
                .Where(f => f.IsDelivered == true && f.FactureOutputId != 1);

            MemberDeliveredInvoices.Clear();
            foreach (var item in factures)
            {
                MemberDeliveredInvoices.Add(new MemberDeliveredInvoiceVM(item));
            }
        }

        public void GetNotDeliveredInvoices(MemberVm member)
        {
            var status = ((int)ServiceType.Delivery).ToString() + "," + ((int)ServiceType.Online).ToString();
            // Orders that are still pending have no date limit and are capped at 50.
            var factures = Invoice.GetFactures(null, null, status, null, false, null, null, null, false, null, 0, 50, null, member.MemberSubscriptionCode, null, null, null, false, null, null)
                                .Where(f => f.IsDelivered == false && f.FactureOutputId == 1).ToList();
            MemberNotDeliveredInvoices.Clear();
            foreach (var item in factures)
            {
                MemberNotDeliveredInvoices.Add(new MemberNotDeliveredInvoiceVM(item));
            }
        }

        public bool IsVisibleOrders
        {
            get
            {
                return IsVisibleDeliveredInvoices || IsVisibleNotDeliveredInvoices;
            }
        }

        public bool IsVisibleDeliveredInvoices
        {
            get
            {
                return MemberDeliveredInvoices.Count > 0;
            }
        }

        public bool IsVisibleNotDeliveredInvoices
        {
            get
            {
                return MemberNotDeliveredInvoices.Count > 0;
            }
        }

        public bool IsVisibleMemberOverView
        {
            get
            {
                return (bool)GetValue(IsVisibleMemberOverViewProperty);
            }
            set
            {
                SetValue(IsVisibleMemberOverViewProperty, value);
            }
        }

        public bool CallerIdIsActive
        {
            get
            {
                return CallerIdSettings.CallerIdIsActive;
            }
        }

        public SearchMemberVm SearchMember { get; set; }
        public GenericAlwaysOnCommand<MemberVm> AddOrEditMemberCommand { get; set; }
        public AlwaysOnCommand ReportsCourierCommand { get; set; }
        public GenericAlwaysOnCommand<OrderVm> ViewInvoiceCommand { get; set; }
        public AlwaysOnCommand CloseInvoiceDetailsCommand { get; set; }
        public GenericAlwaysOnCommand<MemberNotDeliveredInvoiceVM> ViewMemberNotDeliveredInvoiceCommand { get; set; }
        public GenericAlwaysOnCommand<MemberDeliveredInvoiceVM> ViewMemberDeliveredInvoiceCommand { get; set; }
        public GenericAlwaysOnCommand<int> ViewMemberLastInvoiceCommand { get; set; }
        public AlwaysOnCommand deliveryCommand { get; set; }
        public AlwaysOnCommand InvoicePrintCommand { get; set; }
        public AlwaysOnCommand PayofftoCourierCommand { get; set; }
        public AlwaysOnCommand BistPayCheckPaidFacturesCommand { get; set; }
        public AlwaysOnCommand ChangeCourierCommand { get; set; }
        public AlwaysOnCommand NextPageCommand { get; set; }
        public AlwaysOnCommand PerviousPageCommand { get; set; }
        public AlwaysOnCommand PrintInvoiceCommand { get; set; }
        public AlwaysOnCommand PrintInvoiceCommandA5 { get; set; }
        public AlwaysOnCommand PrintkitchenCommand { get; set; }
        public ConsolePageKind ConsolePageKind
        {
            get
            {
                return ConsolePageKind.Delivery;
            }
        }

        public AlwaysOnCommand SelectedItemPendingInvoicesCommand { get; set; }
        public AlwaysOnCommand CreateInvoiceCommand { get; set; }

        public GenericAlwaysOnCommand<object> SelectAllPendingInvoiceCommand { get; set; }
        public GenericAlwaysOnCommand<object> SelectAllcourierInvoiceCommand { get; set; }
        public AlwaysOnCommand SelectPendingInvoiceCommand { get; set; }
        public AlwaysOnCommand SelectCourierInvoiceCommand { get; set; }
        bool IsTableDependencyOnChangedFacture { get; set; }

        public bool IsShowBtnPrevious
        {
            get { return (bool)GetValue(IsShowBtnPreviousProperty); }
            set { SetValue(IsShowBtnPreviousProperty, value); }
        }

        public bool IsShowBtnNext
        {
            get { return (bool)GetValue(IsShowBtnNextProperty); }
            set { SetValue(IsShowBtnNextProperty, value); }
        }

        public OrderVm SelectedOrder
        {
            get { return (OrderVm)GetValue(SelectedOrderProperty); }
            set { SetValue(SelectedOrderProperty, value); }
        }

        public CourierVm SelectedCourier
        {
            get { return (CourierVm)GetValue(SelectedCourierProperty); }
            set { SetValue(SelectedCourierProperty, value); }
        }

        public OrderVm SelectedPendingInvoices
        {
            get { return (OrderVm)GetValue(SelectedPendingInvoicesProperty); }
            set { SetValue(SelectedPendingInvoicesProperty, value); }
        }

        public int NumberRowGrid
        {
            get { return (int)GetValue(NumberRowGridProperty); }
            set { SetValue(NumberRowGridProperty, value); }
        }

        public CallerIdVm CallerId
        {
            get { return (CallerIdVm)GetValue(CallerIdProperty); }
            set { SetValue(CallerIdProperty, value); }
        }

        public int NumberColumnGrid
        {
            get { return (int)GetValue(NumberColumnGridProperty); }
            set { SetValue(NumberColumnGridProperty, value); }
        }

        public OrderVm SelectedCourierInvoice
        {
            get { return (OrderVm)GetValue(SelectedCourierInvoiceProperty); }
            set { SetValue(SelectedCourierInvoiceProperty, value); }
        }

        public OrderVm SelectedItemInvoiceVm
        {
            get { return (OrderVm)GetValue(SelectedItemInvoiceVmProperty); }
            set { SetValue(SelectedItemInvoiceVmProperty, value); }
        }

        public bool IsEnablePayOffCourier
        {
            get { return (bool)GetValue(IsEnablePayOffCourierProperty); }
            set { SetValue(IsEnablePayOffCourierProperty, value); }
        }

        public bool IsEnableChangeCourier
        {
            get { return (bool)GetValue(IsEnableChangeCourierProperty); }
            set { SetValue(IsEnableChangeCourierProperty, value); }
        }

        public bool IsEnableReportsCourier
        {
            get { return (bool)GetValue(IsEnableReportsCourierProperty); }
            set { SetValue(IsEnableReportsCourierProperty, value); }
        }

        public bool IsEnableDeliveryCourier
        {
            get { return (bool)GetValue(IsEnableDeliveryCourierProperty); }
            set { SetValue(IsEnableDeliveryCourierProperty, value); }
        }

        public OrderVm SelectedPendingInvoice
        {
            get { return (OrderVm)GetValue(SelectedPendingInvoiceProperty); }
            set { SetValue(SelectedPendingInvoiceProperty, value); }
        }

        public bool IsCheckedAllPendingInvoice
        {
            get { return (bool)GetValue(IsCheckedAllPendingInvoiceProperty); }
            set { SetValue(IsCheckedAllPendingInvoiceProperty, value); }
        }

        public bool IsEnabledBistPayCheckPaidFactures
        {
            get
            {
                return CurrentSettings.EnableOnlinePay;
            }
        }

        public ObservableCollection<MemberNotDeliveredInvoiceVM> MemberNotDeliveredInvoices
        {
            get
            {
                return _memberNotDeliveredInvoices;
            }
        }

        public ObservableCollection<MemberDeliveredInvoiceVM> MemberDeliveredInvoices
        {
            get
            {
                return _memberDeliveredInvoices;
            }
        }

        public ObservableCollection<CourierVm> CurrentCouriers
        {
            get
            {
                return _currentCouriers;
            }
        }

        public ObservableCollection<OrderVm> PendingInvoices
        {
            get
            {
                return _pendingInvoices;
            }
        }

        public void AddOrEditMember(MemberVm member)
        {
            string err = "";
            if (member == null)
            {
                MemberEditorVm memberEditor;
                if (!Zennenex.POS.BusinessLogic.Console.Permissions.Member.CanCreateMember(out err))
                    throw new Exception(err);

                memberEditor = new MemberEditorVm(new MemberVm());
                memberEditor.SetDefaultRegion(memberEditor.AddressEditor);
                int n;
                if (!string.IsNullOrEmpty(SearchMember.FilterText) && SearchMember.FilterResults.Count == 0)
                {
                    // Filter text that is all digits and looks like a phone number becomes the new
                    // member's phone. That means 4 to 8 digits not starting with 0, or 11 digits
                    // starting with "09". Any other text that does not parse as a number becomes
                    // the member's name.
                    if (((SearchMember.FilterText.Length >= 4 &&
                        SearchMember.FilterText.Length <= 8 && SearchMember.FilterText.StartsWith("0") == false) ||
                        (SearchMember.FilterText.Length == 11 && SearchMember.FilterText.StartsWith("09"))) && SearchMember.FilterText.All(char.IsDigit))
                    {
                        memberEditor.EditorNumberPhone = SearchMember.FilterText;
                    }
                    else if (!int.TryParse(SearchMember.FilterText.ToString(), out n))
                    {
                        memberEditor.Member.MemberName = SearchMember.FilterText;
                    }
                }

                DialogBoxHelper.ShowDialog(memberEditor);
            }
            else if (member != null)
            {
                if (!Zennenex.POS.BusinessLogic.Console.Permissions.Member.CanEditMember(out err))
                    throw new Exception(err);
                // The editor works on a clone, so cancelling leaves the selected member unchanged.
                // The clone replaces the selection only when the dialog returns true.
                var memberVm = SearchMember.SelectedMember.Clone() as MemberVm;
                var memberEditor = new MemberEditorVm(memberVm);
                memberEditor.SetDefaultRegion(memberEditor.AddressEditor);
                memberVm.LoadPhonesAndAddresses();
                bool? dialogResult = DialogBoxHelper.ShowDialog(memberEditor);
                if (dialogResult.HasValue)
                {
                    if (dialogResult.Value)
                    {
                        SearchMember.SelectedMember = memberEditor.Member;
                    }
                }
            }
        }

        public void ApplyDeliveryOptions(bool value)
        {
            this.IsEnableDeliveryCourier = value;
            this.SelectAllPendingInvoice(value);
            this.IsEnablePayOffCourier = value;
            this.IsEnableChangeCourier = value;
            this.SelectAllcourierInvoice(value);
            this.CloseInvoiceDetails();
            if (SelectedCourier != null)
            {
                this.SelectedCourier.ReloadCourierInvoices();
            }
        }

        public void ReloadPendingInvoices()
        {
            _pagePendingInvoicesIndex = 0;
            PendingInvoices.Clear();
            RefreshPendingInvoices();
        }

        private void ViewInvoice(OrderVm invoice)
        {
            this.SelectedOrder = invoice;
        }

        private void CloseInvoiceDetails()
        {
            this.SelectedOrder = null;
        }

        private void ViewMemberNotDeliveredInvoice(MemberNotDeliveredInvoiceVM memberNotDeliveredInvoice)
        {
            if (memberNotDeliveredInvoice.Model != null)
            {
                var status = ((int)ServiceType.Delivery).ToString() + "," + ((int)ServiceType.Online).ToString();
                SelectedOrder = OrderVm.CreateOrderVmWithUpdateDriver(Invoice.GetFactures(null, null, status, null, null, null,
                                                                                          memberNotDeliveredInvoice.Model.Id, memberNotDeliveredInvoice.Model.Id,
                                                                                          false, null, 0, 1, false, null, null, null, null, false, null, null).FirstOrDefault(),
                                                                      ConsoleMode.Update, false);


            }
        }

        private void ReportsCourier()
        {
            if (SelectedCourier == null)
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception("هیچ پیکی انتخاب نشده است"), MessageBoxButton.OK, MessageBoxImage.Error));
            }
            else
            {
                var invoiceModels = new List<Facture>();
                foreach (var courierInvoice in SelectedCourier.Invoices)
                {
                    courierInvoice.Model.TotalPrice = courierInvoice.OrderDetails.TotalPayment;
                    invoiceModels.Add(courierInvoice.Model);
                }
                var securityService = Controller.GetService<ISecurityService>();
                NewInvoicePrintController.PrintCourierReport(invoiceModels, SelectedCourier.CourierName, SelectedCourier.CourierId, securityService.CurrentUser.Username);
            }
        }

        private void ViewMemberDeliveredInvoice(MemberDeliveredInvoiceVM memberDeliveredInvoice)
        {
            var courier = couriers.FirstOrDefault(f => f.Id == memberDeliveredInvoice.Model.FactureOutputId);
            if (courier == null)
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception("پیک مورد نظر یافت نشد."), MessageBoxButton.OK, MessageBoxImage.Error));
                return;
            }
            CourierVm model = new CourierVm(courier);
            model.ReloadCourierInvoices();
            model.ReloadInvoices(memberDeliveredInvoice.Model.Id, _pageCourierInvoiceIndex, _pageCourierInvoiceSize);
            if (memberDeliveredInvoice.Model != null)
            {

                SelectedOrder = model.Invoices.FirstOrDefault();
            }

        }


        private void ViewMemberLastInvoice(int factureId)
        {
            var status = ((int)ServiceType.Delivery).ToString() + "," + ((int)ServiceType.Online).ToString();

            SelectedOrder = OrderVm.CreateOrderVmWithUpdateDriver(Invoice.GetFactures(null, null, status, null, null, null,
                factureId,
                factureId,
                false, null, 0, 1, null, null, null, null, null, false, null, null).FirstOrDefault(),
                ConsoleMode.Update, false);
        }

        public void LoadCurrentCouriers()
        {
            // SelectedCourier is captured before the visible list is cleared, so it can be set
            // again once the first page is rebuilt.
            CourierVm currentCourier = this.SelectedCourier;
            _currentCouriers.Clear();
            if (_couriers != null && _couriers.Count != 0)
            {
                this.pageIndex = 0;
                // This is the ceiling of the courier count divided by the page size. For example,
                // 17 couriers at 8 per page gives 2 full pages plus 1 more for the single courier
                // left over, so 3 pages.
                numberPages = _couriers.Count / numberOfCouriersInPerPage;
                if (_couriers.Count % numberOfCouriersInPerPage != 0)
                    numberPages++;
                // When everything fits on one page, the couriers are copied here and pageIndex
                // stays 0. Otherwise NextPage moves pageIndex from 0 to 1 and fills the first
                // page.
                if (_couriers.Count <= numberOfCouriersInPerPage)
                {
                    foreach (var courier in _couriers)
                    {
                        _currentCouriers.Add(courier);
                    }
                    this.IsShowBtnNext = false;
                    this.IsShowBtnPrevious = false;

                }
                else
                {
                    this.NextPage();
                    this.IsShowBtnNext = true;
                    this.IsShowBtnPrevious = false;
                }
            }
            // The selection made before the reload is restored only if that courier is on the page
            // now showing. Otherwise SelectedCourier keeps whatever value it had.
            if (currentCourier != null && _currentCouriers.Any(f => f.CourierId == currentCourier.CourierId))
            {
                SelectedCourier = currentCourier;
            }
        }

        private void Printkitchen()
        {
            OnPrintKitchen();
            // The counts are copied from the model after printing, so the view shows the print
            // count recorded for the order.
            SelectedOrder.KitchenPrintCount = SelectedOrder.Model.OrderPrintCount;
        }

        private void PrintInvoice()
        {
            OnPrintInvoice();
            SelectedOrder.PrintCount = SelectedOrder.Model.FacturePrintCount;
        }

        private void PrintInvoiceA5()
        {
            OnPrintInvoiceA5();
            SelectedOrder.PrintCount = SelectedOrder.Model.FacturePrintCount;
        }

        private void InvoiceModel_ChangeFactureNotDeliveredEventHandler(object sender, EventArgs e)
        {
            // The TableDependency notification arrives away from the UI thread, so the collections
            // bound to the view are changed through the Dispatcher.
            this.Dispatcher.Invoke(new Action(() =>
            {
                try
                {
                    var args = (InvoiceEventArg)e;
                    switch (args.ChangeType)
                    {
                        case ChangeType.None:
                            break;
                        case ChangeType.Delete:
                            break;
                        case ChangeType.Insert:
                            if (args.Invoice.ServiceKind == ServiceType.Delivery
                            && args.Invoice.IsDeleted != true
                            && args.Invoice.IsDelivered != true
                            && PendingInvoices.Where(f => f.InvoiceNumber == args.Invoice.Id).FirstOrDefault() == null)
                            {
                                var order = OrderVm.CreateOrderVm(Invoice.GetFactures(null, null, null, null, null, null, args.Invoice.Id, args.Invoice.Id, null, null, 0, 1, null, null, null, null, null, false, null, null).FirstOrDefault(), ConsoleMode.Update, false);
                                this.PendingInvoices.Insert(0, order);
                            }
                            break;
                        // There are three cases for an update. A listed invoice that is still
                        // pending is reloaded in place. A listed invoice that is no longer pending
                        // is removed. An invoice that is not listed but is now pending is added at
                        // the top.
                        case ChangeType.Update:
                            var pendingInvoiceOrder = PendingInvoices.Where(f => f.InvoiceNumber == args.Invoice.Id).FirstOrDefault();
                            if (pendingInvoiceOrder != null)
                            {
                                if (args.Invoice.ServiceKind == ServiceType.Delivery
                                                            && args.Invoice.IsDeleted != true
                                                            && args.Invoice.IsDelivered != true)
                                {
                                    Facture wFacture = Invoice.GetFactures(null, null, null, null, null, null, args.Invoice.Id, args.Invoice.Id, null, null, 0, 1, null, null, null, null, null, false, null, null).FirstOrDefault();
                                    pendingInvoiceOrder.Model = wFacture;
                                    // OrderItems is cleared before it is filled from the new
                                    // model, so the item rows are replaced and do not pile up.
                                    pendingInvoiceOrder.OrderItems.Clear();
                                    pendingInvoiceOrder.FillOrderItemVMFromModel();
                                    pendingInvoiceOrder.OrderDetails.UpdateVmFromModel();
                                    break;
                                }
                                var order = PendingInvoices.Where(f => f.Model.Id == pendingInvoiceOrder.Model.Id).FirstOrDefault();
                                if (order != null)
                                    this.PendingInvoices.Remove(order);
                            }
                            else
                            {
                                if (args.Invoice.ServiceKind == ServiceType.Delivery
                                  && args.Invoice.IsDeleted != true
                                  && args.Invoice.IsDelivered != true)
                                {
                                    var order = OrderVm.CreateOrderVm(Invoice.GetFactures(null, null, null, null, null, null, args.Invoice.Id, args.Invoice.Id, null, null, 0, 1, null, null, null, null, null, false, null, null).FirstOrDefault(), ConsoleMode.Update, false);
                                    this.PendingInvoices.Insert(0, order);
                                }
                            }
                            break;
                    }
                    // Any delivery change can move totals between couriers, so the courier info
                    // and the visible courier page are rebuilt after the list is updated.
                    if (args.Invoice.ServiceKind == ServiceType.Delivery)
                    {
                        ReloadCourierInfo();
                        LoadCurrentCouriers();
                    }
                }
                catch (Exception ex)
                {
                    Logger.SaveError(ex, this.GetType(), MethodBase.GetCurrentMethod());
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error));
                    throw ex;
                }
            }), DispatcherPriority.Background);
        }

        /// <summary>
        /// This fetches totals for every known driver. It adds or updates the visible courier
        /// entries, then drops any CourierVm that no longer has an info row.
        /// </summary>
        public void ReloadCourierInfo()
        {
            this._courierDeliveryInfos = Zennenex.POS.BusinessLogic.Console.Delivery.Delivery.GetCourierDeliveryInfo(this.couriers);
            SetCouriesInfo(_courierDeliveryInfos);
            // The order matters: SetCouriesInfo has to run first, so couriers that have just
            // appeared are added before this filter narrows the list to DriverIds present in
            // _courierDeliveryInfos.
            _couriers = _couriers.Where(c => _courierDeliveryInfos.Select(i => i.DriverId).Contains(c.CourierId)).ToList();
        }

        public void RefreshPendingInvoices()
        {
            this.Dispatcher.Invoke(new Action(() =>
            {
                var factures = GetFactures();
                FillPendingInvoices(factures);
            }), DispatcherPriority.Background);
        }

        public void RefreshPendingInvoices(bool isRunWorkerAsync)
        {
            if (isRunWorkerAsync)
                LoadPendingInvoicesInBackgroundWorker();
        }

        private void createInvoice()
        {
            ConsoleWindowVm.Instance.CreateNewOrderInDeliveryPage();
        }

        public void SelectCourierInvoice()
        {
            if (SelectedCourier != null)
            {
                var result = SelectedCourier.Invoices.Where(a => a.IsSelected).ToList();
                if (result.Count != 0)
                {
                    IsEnablePayOffCourier = true;
                    IsEnableChangeCourier = true;
                }
                else
                {
                    IsEnablePayOffCourier = false;
                    IsEnableChangeCourier = false;
                }
            }
        }

        public void SelectPendingInvoice()
        {
            var result = PendingInvoices.Where(a => a.IsSelected).ToList();
            if (result.Count != 0)
            {
                IsEnableDeliveryCourier = true;
            }
            else
            {
                IsEnableDeliveryCourier = false;
            }
        }

        public void SelectAllcourierInvoice(object isSelect)
        {
            if (SelectedCourier != null)
            {
                if (SelectedCourier.Invoices.Count != 0)
                {
                    if ((bool)isSelect)
                    {
                        IsEnablePayOffCourier = true;
                        IsEnableChangeCourier = true;
                    }
                    else
                    {
                        IsEnablePayOffCourier = false;
                        IsEnableChangeCourier = false;
                    }

                    if (SelectedCourier != null)
                    {
                        foreach (var item in SelectedCourier.Invoices)
                        {
                            item.IsSelected = (bool)isSelect;
                        }
                    }
                }
            }
        }

        public void SelectAllPendingInvoice(object isSelect)
        {
            if (PendingInvoices.Count != 0)
            {
                IsEnableDeliveryCourier = (bool)isSelect;
                this.IsCheckedAllPendingInvoice = (bool)isSelect;
                foreach (var item in PendingInvoices)
                {
                    item.IsSelected = (bool)isSelect;
                }
            }
        }

        private void NextPage()
        {
            var lstCOuriers = _couriers;
            if (pageIndex < numberPages)
            {
                this.IsShowBtnPrevious = true;
                pageIndex += 1;
                _currentCouriers.Clear();
                // Page numbers here are 1-based, so page 2 with 8 couriers per page covers indexes
                // 8 through 15. Indexes past the end of _couriers are skipped, which lets the last
                // page be shorter than the others.
                int endIndex = pageIndex * numberOfCouriersInPerPage;
                for (int i = (pageIndex - 1) * numberOfCouriersInPerPage; i < endIndex; i++)
                {
                    if (i < _couriers.Count)
                        _currentCouriers.Add(lstCOuriers[i]);
                }

                if (pageIndex == numberPages)
                {
                    this.IsShowBtnNext = false;
                }
            }
        }

        private void PerviousPage()
        {
            var lstCOuriers = _couriers;
            if (pageIndex > 1)
            {
                this.IsShowBtnNext = true;
                pageIndex -= 1;
                _currentCouriers.Clear();
                // Unlike NextPage, this loop does not check i against _couriers.Count. It relies
                // on every page before the last one being full. Moving back from page 3 to page 2
                // with 8 per page reads indexes 8 through 15.
                for (int i = (pageIndex - 1) * numberOfCouriersInPerPage; i <= (pageIndex * numberOfCouriersInPerPage) - 1; i++)
                {
                    _currentCouriers.Add(lstCOuriers[i]);
                }

                if (pageIndex == 1)
                {
                    this.IsShowBtnPrevious = false;
                }
            }
        }

        private void PayofftoCourier()
        {
            try
            {
                if (SelectedCourier == null)
                {
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception("هیچ پیکی انتخاب نشده است"), MessageBoxButton.OK, MessageBoxImage.Error));
                }
                else
                {
                    this.selectedInvoices = SelectedCourier.Invoices.Where(a => a.IsSelected).ToList();
                    if (selectedInvoices.Count != 0)
                    {
                        // Invoices are removed and totals reduced only when a subscribed handler
                        // returns true. With no handler, nothing changes.
                        if (PayOffEventHandler?.Invoke(selectedInvoices, null) == true)
                        {
                            var info = _courierDeliveryInfos.Where(c => c.DriverId == this.SelectedCourier.CourierId).FirstOrDefault();
                            foreach (var item in selectedInvoices)
                            {
                                // Each invoice is looked up again by InvoiceNumber, so it is
                                // removed from the list that is bound right now.
                                var currentFacture = SelectedCourier.Invoices.FirstOrDefault(f => f.InvoiceNumber == item.InvoiceNumber);
                                if (currentFacture != null)
                                {
                                    var loc = SelectedCourier.Invoices.IndexOf(currentFacture);
                                    this.SelectedCourier.Invoices.RemoveAt(loc);
                                }
                                if (info != null)
                                {
                                    // The cached totals are reduced one invoice at a time and the
                                    // count drops by one per invoice. Missing amounts count as 0,
                                    // so a null price leaves the total unchanged.
                                    info.InvoiceTotalPrice -= item.Model.TotalPrice.GetValueOrDefault();
                                    info.DriverPrice -= item.Model.DriverSharePrice.GetValueOrDefault();
                                    info.InvoiceCount -= 1;
                                    info.DeliveryPrice -= item.Model.DeliveryPaymentPrice.GetValueOrDefault();
                                }
                            }
                            if (info != null)
                            {
                                this.SelectedCourier.TotalInvoicesPrice = info.InvoiceTotalPrice;
                                this.SelectedCourier.CourierShare = info.DriverPrice;
                                this.SelectedCourier.InvoiceCount = info.InvoiceCount;
                                // The figures are copied from info after all the subtractions.
                                // DeliveryPaymentPrice is derived again, so it stays equal to the
                                // total minus the share.
                                this.SelectedCourier.DeliveryPaymentPrice = info.InvoiceTotalPrice - info.DriverPrice;
                            }
                            this.SelectedCourier.IsSelectedAllCoureirInvoice = false;
                            IsEnableChangeCourier = false;
                            IsEnablePayOffCourier = false;
                        }
                    }
                    else
                    {
                        DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception("هیچ فاکتوری انتخاب نشده است"), MessageBoxButton.OK, MessageBoxImage.Error));
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, this.GetType(), MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error));
                throw ex;
            }
        }

        private void BistPayCheckPaidFactures()
        {
            List<BistPayBill> existingBills = new List<BistPayBill>();

            try
            {
                // Nothing is requested until a bank id above zero is configured.
                if (CurrentSettings.OnlinePayBankId <= 0)
                {
                    throw new Exception("لطفا بانک مربوطه را از تنظیمات انتخاب نمایید");
                }

                DateTime wCurrent = DateTime.Now;

                // Bills are requested for today only, from 06:00:00 to 23:59:59.
                DateTime BistPayBillsDateStart = new DateTime(wCurrent.Year, wCurrent.Month, wCurrent.Day, 6, 0, 0);
                DateTime BistPayBillsDateEnd = new DateTime(wCurrent.Year, wCurrent.Month, wCurrent.Day, 23, 59, 59);
                existingBills = BistPayService.GetBillsStatusAndPayFactures(BistPayBillsDateStart , BistPayBillsDateEnd);
                if (existingBills == null && existingBills.Count == 0)
                {
                    throw new Exception("هیچ قبضی دریافت نشد");
                }

                foreach (var driver in _couriers)
                {
                    var info = _courierDeliveryInfos.Where(c => c.DriverId == driver.CourierId).FirstOrDefault();
                    // Only Approved bills settle an invoice. The match is between the
                    // bill's FactureId and the invoice model's Id.
                    var factures = driver.Invoices.Where(i => existingBills.Where(b => b.StatusName == BistPayBillStatus.Approved).Select(f => f.FactureId).Contains(i.Model.Id)).ToList();
                    foreach (var item in factures)
                    {
                        var loc = driver.Invoices.IndexOf(item);
                        if (loc >= 0)
                        {
                            driver.Invoices.RemoveAt(loc);
                        }
                        if (info != null)
                        {
                            info.InvoiceTotalPrice -= item.Model.TotalPrice.GetValueOrDefault();
                            info.DriverPrice -= item.Model.DriverSharePrice.GetValueOrDefault();
                            info.InvoiceCount -= 1;
                            info.DeliveryPrice -= item.Model.DeliveryPaymentPrice.GetValueOrDefault();
                        }
                    }

                    // Totals and the selection flags are refreshed only for couriers that actually
                    // lost invoices in this pass.
                    if (factures.Count > 0)
                    {
                        if (info != null)
                        {
                            driver.TotalInvoicesPrice = info.InvoiceTotalPrice;
                            driver.CourierShare = info.DriverPrice;
                            driver.InvoiceCount = info.InvoiceCount;
                            driver.DeliveryPaymentPrice = info.InvoiceTotalPrice - info.DriverPrice;
                        }
                        driver.IsSelectedAllCoureirInvoice = false;
                        IsEnableChangeCourier = false;
                        IsEnablePayOffCourier = false;
                    }
                }

                // The paid-bills form lists every bill returned, in FactureId order, not only the
                // ones that matched an invoice.
                OnlineBistPayShowPaidBillsfrm frm = new OnlineBistPayShowPaidBillsfrm(existingBills.OrderBy(f => f.FactureId).ToList());
                frm.ShowDialog();
            }
            catch(Exception ex)
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception(ex.Message), MessageBoxButton.OK, MessageBoxImage.Error));
            }
        }

        private void InvoicePrint()
        {
        }

        private void IsDelivered()
        {
            this.selectedInvoices = PendingInvoices.Where(a => a.IsSelected).ToList();
            List<ButtonVm> WndButtons = new List<ButtonVm>();
            for (int index = 0; index < _couriers.Count; index++)
            {
                var button = new ButtonVm();
                button.Title = _couriers[index].CourierName;
                CourierVm selectedCourier = _couriers[index];
                button.Command = new AlwaysOnCommand(() =>
                {
                    SelectCourier(selectedCourier);
                });
                WndButtons.Add(button);
            }

            // The dialog shows a button per courier; choosing one assigns the selected invoices to
            // that courier.
            DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception("لطفا پیک مورد نظر خود را انتخاب کنید :"), MessageBoxButton.OK, MessageBoxImage.Error) { Buttons = WndButtons });

            // The pending list restarts at page 0 and is fetched again after the dialog closes.
            ReloadPendingInvoices();
        }

        private void SelectCourier(CourierVm courierVm)
        {
            List<Facture> invoiceModels = new List<Facture>();
            foreach (var invoice in selectedInvoices)
            {
                invoiceModels.Add(invoice.Model);
            }
            // The assignment is saved first. Only after that are the orders taken out of the
            // pending list, so a failed call leaves them listed.
            Zennenex.POS.BusinessLogic.Console.Delivery.Delivery.AssignInvoicesToDriver(invoiceModels, courierVm.CourierId);
            IsTableDependencyOnChangedFacture = false;
            foreach (var order in selectedInvoices)
            {
                PendingInvoices.Remove(order);
            }
        }

        private void ChangeCourier()
        {
            if (SelectedCourier != null)
            {
                this.selectedInvoices = SelectedCourier.Invoices.Where(a => a.IsSelected).ToList();

                List<ButtonVm> WndButtons = new List<ButtonVm>();
                for (int index = 0; index < _couriers.Count; index++)
                {
                    var button = new ButtonVm();
                    button.Title = _couriers[index].CourierName;
                    CourierVm selectedCourier = _couriers[index];
                    button.Command = new AlwaysOnCommand(() =>
                    {
                        SelectCourier(selectedCourier);
                    });
                    WndButtons.Add(button);
                }

                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception("لطفا پیک مورد نظر خود را انتخاب کنید :"), MessageBoxButton.OK, MessageBoxImage.Error) { Buttons = WndButtons });

                // The selected courier's invoices are reloaded after the dialog closes, so the
                // list shows any reassignment.
                SelectedCourier.ReloadCourierInvoices();
            }
        }

        private void SelectedItemPendingInvoices()
        {
            OnSelectedItemPendingInvoices();
        }

        public int GetNotificationCount()
        {
            return 10;
        }

        public void SetCouriesInfo(List<CourierDeliveryInfo> info)
        {
            if (_couriers == null)
                _couriers = new List<CourierVm>();
            if (couriers != null && info != null)
            {
                foreach (var item in info)
                {
                    // A driver with zero invoices is never added. A driver who was added earlier
                    // and now reports zero keeps its old totals here, because this branch skips
                    // the update.
                    if (item.InvoiceCount != 0)
                    {
                        var driver = couriers.FirstOrDefault(c => c.Id == item.DriverId);
                        if (driver != null)
                        {
                            // Couriers are keyed by CourierId, so repeated refreshes update the
                            // same CourierVm in place instead of adding a duplicate.
                            if (!_couriers.Any(c => c.CourierId == driver.Id))
                            {
                                _couriers.Add(new CourierVm(driver)
                                {
                                    InvoiceCount = item.InvoiceCount,
                                    CourierShare = item.DriverPrice,
                                    TotalInvoicesPrice = item.InvoiceTotalPrice,
                                    DeliveryPaymentPrice = item.InvoiceTotalPrice - item.DriverPrice
                                });
                            }
                            else
                            {
                                var currentCourier = _couriers.FirstOrDefault(d => d.CourierId == driver.Id);
                                if (currentCourier != null)
                                {
                                    currentCourier.InvoiceCount = item.InvoiceCount;
                                    currentCourier.CourierShare = item.DriverPrice;
                                    currentCourier.TotalInvoicesPrice = item.InvoiceTotalPrice;
                                    currentCourier.DeliveryPaymentPrice = item.InvoiceTotalPrice - item.DriverPrice;
                                }
                            }
                        }
                    }
                }
            }

        }

        public void SetFirstCourier()
        {
            if (_couriers.Count != 0)
            {
                this.SelectedCourier = _couriers.FirstOrDefault();
            }
        }

        #region Events for Controls
        public event System.EventHandler SelectedItemPendingInvoicesEventHandler;
        public void OnSelectedItemPendingInvoices()
        {
            SelectedItemPendingInvoicesEventHandler?.Invoke(this, null);
        }

        public delegate bool delegatePayOffEventHandler(object sender, System.EventArgs args);
        public event delegatePayOffEventHandler PayOffEventHandler;

        public delegate bool delegatePrintInvoiceventHandler(object sender, System.EventArgs args);
        public event delegatePrintInvoiceventHandler PrintInvoiceEventHandler;
        private void OnPrintInvoice()
        {
            Validations();
            if (SelectedOrder != null)

                PrintInvoiceEventHandler?.Invoke(SelectedOrder, null);
        }

        public delegate bool delegatePrintInvoiceventHandlerA5(object sender, System.EventArgs args);
        public event delegatePrintInvoiceventHandlerA5 PrintInvoiceEventHandlerA5;
        private void OnPrintInvoiceA5()
        {
            Validations();
            if (SelectedOrder != null)

                PrintInvoiceEventHandlerA5?.Invoke(SelectedOrder, null);
        }



        public delegate bool delegatePrintKitcheneventHandler(object sender, System.EventArgs args);
        public event delegatePrintKitcheneventHandler PrintKitchenEventHandler;
        private void OnPrintKitchen()
        {
            Validations();
            if (SelectedOrder != null)

                PrintKitchenEventHandler?.Invoke(SelectedOrder, null);
        }


        #endregion

        #region BackgroundWorker Methods

        private void backgroundWorkerPendingInvoices_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                e.Result = GetFactures();
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, this.GetType(), MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error));
                throw ex;
            }
        }

        private void backgroundWorkerPendingInvoices_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            List<Facture> invoices;
            try
            {
                if (e.Error != null)
                    return;
                invoices = (List<Facture>)e.Result;
                this.Dispatcher.Invoke(new Action(() =>
                {
                    FillPendingInvoices(invoices);

                }), DispatcherPriority.Background);
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, this.GetType(), MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error));
                throw ex;
            }
        }

        private void backgroundWorkerLoadCourierInfo_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                var courierDeliveryInfos = GetCourierDeliveryInfo();
                e.Result = courierDeliveryInfos;
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, this.GetType(), MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error));
                throw ex;
            }
        }

        private void backgroundWorkerLoadCourierInfo_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (e.Error != null)
                    return;
                var results = e.Result as List<CourierDeliveryInfo>;
                this.Dispatcher.Invoke(new Action(() =>
                {
                    // This runs on the UI thread. The cache is replaced first, then the courier
                    // list is filtered and paged, and the first courier is selected before its
                    // invoices are reloaded.
                    _courierDeliveryInfos = results;
                    SetCouriesInfo(_courierDeliveryInfos);
                    this._couriers = _couriers.Where(c => _courierDeliveryInfos.Select(i => i.DriverId).Contains(c.CourierId)).ToList();
                    LoadCurrentCouriers();
                    SetFirstCourier();
                    if (SelectedCourier != null)
                        SelectedCourier.ReloadCourierInvoices(true);
                }), DispatcherPriority.Background);
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, this.GetType(), MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error));
                throw ex;
            }
        }
        #endregion

        #region Background WorkerMethods
        private void LoadPendingInvoicesInBackgroundWorker()
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += backgroundWorkerPendingInvoices_DoWork;
            backgroundWorker.RunWorkerCompleted += backgroundWorkerPendingInvoices_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync();
        }

        public void LoadCourierInfoInBackgroundWorker()
        {
            BackgroundWorker backgroundWorker = new BackgroundWorker();
            backgroundWorker.DoWork += backgroundWorkerLoadCourierInfo_DoWork;
            backgroundWorker.RunWorkerCompleted += backgroundWorkerLoadCourierInfo_RunWorkerCompleted;
            backgroundWorker.RunWorkerAsync();
        }
        #endregion

        /// <summary>
        /// This shows an error and then throws when no order is selected, so the print methods stop
        /// before reading SelectedOrder.
        /// </summary>
        public void Validations()
        {
            if (SelectedOrder == null)
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception("فاکتوری انتخاب نشده است"), MessageBoxButton.OK, MessageBoxImage.Error));
                throw new Exception("فاکتوری انتخاب نشده است");
            }
        }

        /// <summary>
        /// This returns true if any selected invoice already belongs to the given courier.
        /// </summary>
        public bool AcceptSelectCourierValidations(int courierId)
        {
            foreach (var item in SelectedCourier.Invoices.Where(a => a.IsSelected).ToList())
            {
                if (item.OutPutId == courierId)
                {
                    return true;
                }
            }
            return false;
        }

        private List<Facture> GetFactures()
        {
            try
            {
                var yesterday = DateTime.Now.AddDays(-1);
                var toDay = DateTime.Now;
                // Pending invoices cover the last 24 hours and only delivery invoices. They are read
                // one page at a time using _pagePendingInvoicesIndex and _pagePendingInvoicesSize.
                return Invoice.GetFactures(yesterday, toDay, ((int)ServiceType.Delivery).ToString(), null, null, null, null, null, false, null, _pagePendingInvoicesIndex, _pagePendingInvoicesSize, false, null, null, null, null, false, null, null);
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, this.GetType(), MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error));
                throw ex;
            }
        }

        private void FillPendingInvoices(List<Facture> factures)
        {
            try
            {
                foreach (var invoice in factures)
                {
                    var order = OrderVm.CreateOrderVmWithUpdateDriver(invoice, ConsoleMode.Update, false);
                    // When "select all" is ticked, invoices that arrive afterwards are selected
                    // too, so they stay consistent with the checkbox.
                    if (this.IsCheckedAllPendingInvoice)
                        order.IsSelected = true;
                    this.PendingInvoices.Add(order);
                }
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, this.GetType(), MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error));
                throw ex;
            }
        }

        private List<CourierDeliveryInfo> GetCourierDeliveryInfo()
        {
            try
            {
                return Zennenex.POS.BusinessLogic.Console.Delivery.Delivery.GetCourierDeliveryInfo(this.couriers);
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, this.GetType(), MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error));
                throw ex;
            }
        }
    }
}
