/*
 * View model for a dialog page that lists members with outstanding debt and lets the user select
 * their invoices to pay off or print. Typing in the filter restarts a one-second timer, and each
 * tick reloads the first page of members from the member business logic into an observable
 * collection. Choosing a member reloads that member's paged invoice source. Checking invoices
 * keeps a running selected total. Pay-off, both print actions and the combined print first call
 * Validations, which rebuilds SelectedInvoices from the checked rows. They then raise events whose
 * handlers do the actual work. ShowPage is the entry point that runs the first search, selects the
 * first member and loads the debtor count.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.ViewModel;
using System;
using System.Windows;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Order;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.Console.ViewModel.Member.DebtorMember
{
    public class DebtorMembersPageVm : DependencyObject, Dialog.IDialogCloseRequested
    {
     

        #region Event
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// Raises CloseRequested with the given dialog result, which the OK and Cancel dialog
        /// commands created in the constructor are bound to.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }
        #endregion
        #region Event
        //برای باز کردن فرم نهایی نمایش فاکتور تلفیقی
        public event EventHandler<object> IntegratedInvoicePrint;
        #endregion
        #region Dependency Properties

        public static readonly DependencyProperty IsButtonEnabledProperty =
            DependencyProperty.Register("IsButtonEnabled", typeof(bool), typeof(DebtorMembersPageVm),   new PropertyMetadata(false));

        public static readonly DependencyProperty IsCheckedAllInvoicesProperty =
            DependencyProperty.Register("IsCheckedAllInvoices", typeof(bool), typeof(DebtorMembersPageVm),  new PropertyMetadata(false));

        public static readonly DependencyProperty DebtorMemberCountProperty =
            DependencyProperty.Register("DebtorMemberCount", typeof(int), typeof(DebtorMembersPageVm), new PropertyMetadata(0));

        /// <summary>
        /// The change callback runs only for a non-null member: it reloads that member's invoice
        /// paged source, clears its selected invoice and unchecks select-all, so no checkbox state
        /// carries over from the previous member.
        /// </summary>
        public static readonly DependencyProperty SelectedDebtorMemberProperty =
            DependencyProperty.Register("SelectedDebtorMember", typeof(DebtorMemberVm), typeof(DebtorMembersPageVm), new PropertyMetadata(null,
                (d, e) =>
                {
                    var viewModel = (DebtorMembersPageVm)d;
                    if (viewModel.SelectedDebtorMember != null)
                    {
                        viewModel.SelectedDebtorMember.InitializeDebtorMemberInvoicePagedSource();
                        viewModel.SelectedDebtorMember.SelectedDebtorMemberInvoice = null;
                        viewModel.IsCheckedAllInvoices = false;
                    }
                }));

        public static readonly DependencyProperty FilterTextProperty =
    DependencyProperty.Register("FilterText", typeof(string),
        typeof(DebtorMembersPageVm), new PropertyMetadata(
            "",
            (d, e) =>
            {
                var viewModel = d as DebtorMembersPageVm;
                if (viewModel != null)
                {
                    // Stopping and restarting the timer resets its one-second interval, so
                    // continuous typing keeps postponing the search until the user pauses.
                    viewModel._timerSearch.Stop();
                    viewModel._timerSearch.Start();
                }
            }));



        #endregion
        #region Field
        private readonly System.Windows.Forms.Timer _timerSearch;
        /// <summary>
        /// A value of -1 means the total is not yet known. The first ReloadMembers call then
        /// computes zero pages and relies on the index-zero case to query anyway.
        /// </summary>
        private int _totalRecords = -1;
        /// <summary>
        /// Page size and page index are public and passed to the member query.
        /// ReloadResultDebtorMembers resets the index to zero.
        /// </summary>
        public int _pageSize = 42;
        public int _pageIndex;
        private ObservableCollection<DebtorMemberVm> _debtorMembers = new ObservableCollection<DebtorMemberVm>();
        /// <summary>
        /// Filled by Validations and SelectInvoice with the rows whose order is checked. Pay-off
        /// and print code read it right after Validations has refreshed it.
        /// </summary>
        public List<DebtorMemberInvoiceVm> SelectedInvoices;
        #endregion

        #region Propertity
        /// <summary>
        /// Copied once from the console window in the constructor and not a dependency property, so
        /// later changes to the console setting are not reflected here.
        /// </summary>
        public bool ShowPrintInvoiceA5 { get; set; }

        public DialogActionCommand CancelDialogCommand { get; set; }

        public DialogActionCommand OkDialogCommand { get; set; }

        public AlwaysOnCommand SearchMemberCommand { get; set; }

        public GenericCommand<OrderPageVm> ViewInvoiceCommand { get; set; }

        public AlwaysOnCommand ClearFilterTextCommand { get; set; }

        public AlwaysOnCommand SelectInvoiceCommand { get; set; }
        public AlwaysOnCommand PayOffCommand { get; set; }
        public GenericAlwaysOnCommand<bool> SelectAllInvoiceCommand { get; set; }

        public AlwaysOnCommand ClosePageCommand { get; set; }
        public AlwaysOnCommand IntegratedPrintCommand { get; set; }
        public AlwaysOnCommand PrintInvoiceCommand { get; set; }
        public AlwaysOnCommand PrintInvoiceCommandA5 { get; set; }
        public bool IsButtonEnabled
        {
            get { return (bool)GetValue(IsButtonEnabledProperty); }
            set { SetValue(IsButtonEnabledProperty, value); }
        }
        public bool IsCheckedAllInvoices
        {
            get { return (bool)GetValue(IsCheckedAllInvoicesProperty); }
            set { SetValue(IsCheckedAllInvoicesProperty, value); }
        }
        public int DebtorMemberCount
        {
            get { return (int)GetValue(DebtorMemberCountProperty); }
            set { SetValue(DebtorMemberCountProperty, value); }
        }
        public DebtorMemberVm SelectedDebtorMember
        {
            get { return (DebtorMemberVm)GetValue(SelectedDebtorMemberProperty); }
            set { SetValue(SelectedDebtorMemberProperty, value); }
        }
        public string FilterText
        {
            get { return (string)GetValue(FilterTextProperty); }
            set { SetValue(FilterTextProperty, value); }
        }

        public ObservableCollection<DebtorMemberVm> DebtorMembers { get { return _debtorMembers; } }
        #endregion

        public DebtorMembersPageVm()
        {
            ClosePageCommand = new AlwaysOnCommand(ClosePage);
            SelectInvoiceCommand = new AlwaysOnCommand(SelectInvoice);
            PayOffCommand = new AlwaysOnCommand(PayOff);
            ClearFilterTextCommand = new AlwaysOnCommand(ClearFilterText);
            // Reuses the command of the order page's immediate-factures action rather than
            // creating a new one, so viewing an invoice runs that page's logic.
            ViewInvoiceCommand = ConsoleWindowVm.Instance.OrderPage.GetActionVm(ConsoleActionKind.ImmediateFactures).Command;
            IntegratedPrintCommand = new AlwaysOnCommand(IntegratedPrint);
            PrintInvoiceCommand = new AlwaysOnCommand(PrintInvoice);
            PrintInvoiceCommandA5 = new AlwaysOnCommand(PrintInvoiceA5);
            SearchMemberCommand = new AlwaysOnCommand(SearchMember);
            SelectAllInvoiceCommand = new GenericAlwaysOnCommand<bool>(SelectAllInvoice);
            OkDialogCommand = DialogActionCommand.CreateOkCommand(this);
            CancelDialogCommand = DialogActionCommand.CreateCancelCommand(this);
            ShowPrintInvoiceA5 = ConsoleWindowVm.Instance.ShowPrintInvoiceA5;
            // A Windows Forms timer raises Tick through the message loop of the creating thread,
            // so the search can modify the bound collection without marshalling.
            _timerSearch = new System.Windows.Forms.Timer() { Interval = 1000 };
            _timerSearch.Tick += _timerSearch_Tick;
        }

        #region Event Member
        //برای باز کردن چاپ فاکتر تسویه شده
        public event DelegatePayOffEventHandler PayOffEventHandler;

        /// <summary>
        /// The handler's bool result reports whether the pay-off succeeded. Only a true result
        /// triggers the local debt update below.
        /// </summary>
        public delegate bool DelegatePayOffEventHandler(object sender, EventArgs args);

        private void OnPayOff()
        {
            //1- چک کردن حداقل یک فاکتور باید درخواست شود
            var isValid = Validations();

            if (isValid)
            {
                // چک می شود که اگر فاکتورهای نسیه زیر رو دارد مجوز تسویه دارد یا خیر

                var income = SelectedInvoices.Any(f => f.Order.Model.IsDebit == true);
                var permissionIncome = Zennenex.POS.SettingController.Business.Services.CurrentSettings.
                                            CurrentUser.HasThisPermission(948);

                if (income && !permissionIncome)
                {
                    DialogBoxHelper.ShowDialog(new MessageBoxVm(
                            "خطا",
                            new Exception(" شما مجوز تسویه فاکتور نسیه را ندارید."),
                            Tools.MessageBoxButton.OK,
                            Tools.MessageBoxImage.Error));
                    return;
                }



                // The list of selected orders is passed as the sender. With no subscriber the
                // null-conditional call yields null, so nothing is updated. With several
                // subscribers the delegate returns the last handler's result.
                var arg = PayOffEventHandler?.Invoke(SelectedInvoices.Select(a => a.Order).ToList(), null);

                if (arg == true)
                {
                    #region بروز رسانی مبلغ بدهی
                    foreach (var o in SelectedInvoices)
                    {
                        // Lowers the member's debt by each paid invoice's total payment. For
                        // example, a debt of 500 with paid invoices of 200 and 100 leaves 200.
                        SelectedDebtorMember.SumPriceOrders -= o.Order.OrderDetails.TotalPayment;
                        SelectedDebtorMember.InvoicePagedAsyncSource.RefreshRows();
                        SelectedDebtorMember.InvoicePagedAsyncSource.UpdateSummaries();
                    }
                    SelectedDebtorMember.SelectedSumPriceOrders = 0;
                    // After the refresh, an empty invoice source means the member has nothing left
                    // to settle. The member is then removed from the list, the debtor count is
                    // decremented and select-all is cleared.
                    var listSelectedInvoices = SelectedDebtorMember.InvoicePagedAsyncSource.Cast<DebtorMemberInvoiceVm>().ToList();
                    if (listSelectedInvoices.Count == 0)
                    {
                        DebtorMemberCount--;
                        DebtorMembers.Remove(SelectedDebtorMember);
                        IsCheckedAllInvoices = false;
                    }

                    #endregion
                }
            }
        }


        //برای باز کردن چاپ فاکتر که مبلغ قبل از موجودی را نشان می دهد
        public event DelegatePrintInvoiceEventHandler PrintInvoiceEventHandler;

        public delegate bool DelegatePrintInvoiceEventHandler(object sender, EventArgs args);

        /// <summary>
        /// Raises the print event once per selected invoice, passing its order.
        /// </summary>
        private void OnPrintInvoice()
        {
            //1- چک کردن حداقل یک فاکتور باید درخواست شود
            var isValid = Validations();
            if (isValid)
            {
                foreach (var f in SelectedInvoices)
                {
                    PrintInvoiceEventHandler?.Invoke(f.Order, null);
                    //بروز رسانی تعداد چاپ پیش فاکتور درجدول فاکتور
                    f.Order.PrintCount = f.Order.Model.FacturePrintCount;
                }
            }
        }


        //برای باز کردن چاپ فاکتر که مبلغ قبل از موجودی را نشان می دهد
        public event DelegatePrintInvoiceEventHandlerA5 PrintInvoiceEventHandlerA5;

        public delegate bool DelegatePrintInvoiceEventHandlerA5(object sender, EventArgs args);
        /// <summary>
        /// Same flow as OnPrintInvoice but raises the A5 print event.
        /// </summary>
        private void OnPrintInvoiceA5()
        {
            //1- چک کردن حداقل یک فاکتور باید درخواست شود
            var isValid = Validations();
            if (isValid)
            {
                foreach (var f in SelectedInvoices)
                {
                    PrintInvoiceEventHandlerA5?.Invoke(f.Order, null);
                    //بروز رسانی تعداد چاپ پیش فاکتور درجدول فاکتور
                    f.Order.PrintCount = f.Order.Model.FacturePrintCount;
                }
            }
        }

        #endregion

        #region Method

        /// <summary>
        /// Clears the current results and resets the page index first, so the query replaces the
        /// list instead of appending to it.
        /// </summary>
        private void SearchMember()
        {
            //1- پاک  کردن مشترکین در لیست جستجو در هر مرحله که نگاه می شوند است
            ReloadResultDebtorMembers();
            //2- بارگذاری مشترکین در لیست جستجو در هر مرحله که نگاه می شوند است
            ReloadMembers(_pageIndex, _pageSize, FilterText);
        }

        /// <summary>
        /// Stopping the timer here makes each pause in typing produce exactly one search rather
        /// than one per second.
        /// </summary>
        private void _timerSearch_Tick(object sender, EventArgs e)
        {
            //1- بستن تایمر رفرش
            _timerSearch.Stop();
            //1- بارگذاری مشترکین در لیست جستجو
            SearchMember();
        }


        /// <summary>
        /// Returns false and shows an error dialog when no member is selected or none of its
        /// invoices is checked. As a side effect it replaces SelectedInvoices, which every caller
        /// then uses.
        /// </summary>
        public bool Validations()
        {
            var result = true;
            if (SelectedDebtorMember != null)
            {
                SelectedInvoices = SelectedDebtorMember.InvoicePagedAsyncSource.Cast<DebtorMemberInvoiceVm>().ToList().Where(a => a.Order.IsSelected).ToList();
                if (SelectedInvoices == null || SelectedInvoices.Count == 0)
                {
                    result = false;
                    DialogBoxHelper.ShowDialog(
                            new MessageBoxVm(
                                   "خطا",
                                   new Exception("فاکتوری انتخاب نشده است"),
                                   Tools.MessageBoxButton.OK,
                                   Tools.MessageBoxImage.Error));
                }
            }
            else
            {
                result = false;
                DialogBoxHelper.ShowDialog(
                        new MessageBoxVm(
                               "خطا",
                               new Exception("مشترک انتخاب نشده است"),
                               Tools.MessageBoxButton.OK,
                               Tools.MessageBoxImage.Error));
            }

            return result;
        }

        public void ReloadMembers(int index, int take, string txt)
        {
            var resultDebtorMembers = new List<POS.BusinessLogic.Console.Member.BusinessClass.DebtorMember>();

            // The page count is the total rounded up. With 100 records and a page size of 42,
            // 100/42 ≈ 2.38 gives 3 pages, so indexes 0 to 2 query. The index-zero case lets the
            // first page load even when the total is unknown or zero.
            var pageCount = (int)Math.Ceiling((decimal)_totalRecords / (decimal)_pageSize);
            if (index < pageCount || index == 0)
            {
                // The total is passed by ref, so the query can overwrite it for later page-count
                // checks.
                resultDebtorMembers = POS.BusinessLogic.Console.Member.Member.GetDebtorMembers(index, take, txt, ref _totalRecords);
                ShowResult(resultDebtorMembers);
            }
        }


        private void ReloadResultDebtorMembers()
        {
            _pageIndex = 0;
            //2-پاک  کردن مشترکین در لیست جستجو
            _debtorMembers.Clear();
        }

        /// <summary>
        /// Builds one member view model per result and sets its debt to the sum of the FacturePrice
        /// of all its invoices. For example, invoices of 150 and 250 give 400.
        /// </summary>
        private void ShowResult(List<POS.BusinessLogic.Console.Member.BusinessClass.DebtorMember> result)
        {
            foreach (var debtorMember in result)
            {
                var d = new DebtorMemberVm()
                {
                    MemberName = debtorMember.MemberName,
                    MemberId = debtorMember.MemberId,
                };
                //3-بارگذاری مجدد مشخصات مشترکین

                //محاسبه مجموع بدهکاری
                foreach (var i in debtorMember.DebtorMemberInvoices)
                {
                    d.SumPriceOrders += i.FacturePrice;
                }

                _debtorMembers.Add(d);
            }
        }


        private void ClearFilterText()
        {
            // If the text was not already empty, setting it also fires the filter callback and
            // restarts the timer, so another identical search follows about a second later.
            FilterText = "";
            _pageIndex = 0;
            ReloadResultDebtorMembers();
            ReloadMembers(_pageIndex, _pageSize, "");
        }

        public void SelectInvoice()
        {
            // Any individual toggle unchecks select-all, even when every invoice ends up checked.
            IsCheckedAllInvoices = false;
            SelectedInvoices = SelectedDebtorMember.InvoicePagedAsyncSource.Cast<DebtorMemberInvoiceVm>().ToList().Where(a => a.Order.IsSelected).ToList();
            // Action buttons are enabled only while at least one invoice is checked.
            IsButtonEnabled = (SelectedInvoices != null && SelectedInvoices.Count != 0);

            // The selected total is recomputed from zero on each toggle rather than adjusted. For
            // example, checked invoices of 120 and 80 give 200.
            SelectedDebtorMember.SelectedSumPriceOrders = 0;
            foreach (var it in SelectedInvoices)
            {
                SelectedDebtorMember.SelectedSumPriceOrders += it.Order.OrderDetails.TotalPayment;
            }
        }

        private void PayOff()
        {
            OnPayOff();
        }

        private void ClosePage()
        {
            // Restores the default console header before closing through the cancel command,
            // undoing the Void header that ShowPage set.
            ConsoleWindowVm.Instance.SetConsoleHeaderKind();
            CancelDialogCommand.Execute();
        }

        /// <summary>
        /// Runs the initial search, then selects the first member, which through the property
        /// callback loads that member's invoices. The header switches to Void and the total debtor
        /// count comes from a separate query rather than the loaded page.
        /// </summary>
        public void ShowPage()
        {
            SearchMember();
            if (DebtorMembers.Count != 0)
            {
                SelectedDebtorMember = DebtorMembers.First();
            }

            //لود شدن همباره صفحه هدر
            ConsoleWindowVm.Instance.SetConsoleHeaderKind(ConsoleHeaderKind.Void);
            DebtorMemberCount = POS.BusinessLogic.Console.Member.Member.GetDebtorCount();
        }

        private void IntegratedPrint()
        {
            //1- چک کردن حداقل یک فاکتور باید درخواست شود
            if (Validations())
            {
                // Raises the event with this page as sender and the selected orders' models as the
                // argument, for the handler to open the combined invoice.
                IntegratedInvoicePrint?.Invoke(this, SelectedInvoices.Select(o => o.Order.Model).ToList());
            }
        }

        private void PrintInvoice()
        {
            OnPrintInvoice();
        }

        private void PrintInvoiceA5()
        {
            OnPrintInvoiceA5();
        }

        /// <summary>
        /// Sets every row of the current invoice source to the given state. The selected total is
        /// summed only when checking, so unchecking leaves it at zero. Buttons follow the flag
        /// directly rather than a row count.
        /// </summary>
        private void SelectAllInvoice(bool enable)
        {
            SelectedDebtorMember.SelectedSumPriceOrders = 0;
            foreach (var x in SelectedDebtorMember.InvoicePagedAsyncSource.Cast<DebtorMemberInvoiceVm>().ToList())
            {
                x.Order.IsSelected = enable;
                if (enable)
                {
                    SelectedDebtorMember.SelectedSumPriceOrders += x.Order.OrderDetails.TotalPayment;
                }
            }
            IsButtonEnabled = enable;
        }

        /// <summary>
        /// Detaches the tick handler so later ticks no longer trigger a search for this page.
        /// </summary>
        public void UnsubscribeTimer()
        {
            if (_timerSearch != null)
            {
                _timerSearch.Tick -= _timerSearch_Tick;
            }
        }
        #endregion
    }
}
