/*
 * Dialog view model that lists phone calls with invoice info for a date range and summarises them.
 * Building it runs SetDateToToday, so today's calls load at once; the Today, Yesterday and Search
 * commands each clear the list with ReloadCalls and then call SearchCalls. SearchCalls validates
 * the range, fetches one page widened to whole days, appends it newest first to Calls and
 * recomputes the counters in setParameters. Closing goes through the cancel command, which reports
 * to CloseRequested listeners.
 */
using Zennenex.CallerId.Business.SqlServer;
using Zennenex.POS.BusinessLogic.Console.CallerId;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.ViewModel;
using Zennenex.Utility.LogManager;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using Zennenex.CallerId.Model;
using CallVm = Zennenex.POS.Console.ViewModel.CallerId.CallVm;
using MessageBoxButton = Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton;
using MessageBoxImage = Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage;

namespace Zennenex.POS.Console.ViewModel.CallerId
{
    public class CallsPageVm : DependencyObject, IDialogCloseRequested
    {
        /// <summary>
        /// Page passed to the query; ReloadCalls resets it to 0. SearchCalls appends rather than
        /// replaces, so raising it and calling SearchCalls without ReloadCalls adds the next page.
        /// </summary>
        public int _pageIndex;
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
        public void RaiseCloseRequested(bool? dialogResult)
        {
            // Having no handlers is allowed; the dialog result goes to listeners unchanged.
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }


        /// <summary>
        /// Defaults to true, matching the today range the constructor loads.
        /// </summary>
        public static readonly DependencyProperty TodayIsCheckedProperty =
            DependencyProperty.Register("TodayIsChecked", typeof(bool), typeof(CallsPageVm),
                new PropertyMetadata(true));
        public static readonly DependencyProperty YesterdayIsCheckedProperty =
            DependencyProperty.Register("YesterdayIsChecked", typeof(bool), typeof(CallsPageVm),
                new PropertyMetadata(false));

        /// <summary>
        /// DateTime.Now is read once when the type initialises and shared as the default by every
        /// instance; the constructor overwrites it through SetDateToToday.
        /// </summary>
        public static readonly DependencyProperty FromDateProperty =
            DependencyProperty.Register("FromDate", typeof(DateTime), typeof(CallsPageVm),
                new PropertyMetadata(DateTime.Now));

        public static readonly DependencyProperty ToDateProperty =
            DependencyProperty.Register("ToDate", typeof(DateTime), typeof(CallsPageVm),
                new PropertyMetadata(DateTime.Now));
        public static readonly DependencyProperty CallsWithCustomerCodeProperty =
            DependencyProperty.Register("CallsWithCustomerCode", typeof(int), typeof(CallsPageVm),
                new PropertyMetadata(0));
        public static readonly DependencyProperty CallsWithoutCustomerCodeProperty =
            DependencyProperty.Register("CallsWithoutCustomerCode", typeof(int), typeof(CallsPageVm),
                new PropertyMetadata(0));
        public static readonly DependencyProperty RejectCallsProperty =
            DependencyProperty.Register("RejectCalls", typeof(int), typeof(CallsPageVm),
                new PropertyMetadata(0));
        public static readonly DependencyProperty CallCountProperty =
            DependencyProperty.Register("CallCount", typeof(int), typeof(CallsPageVm),
                new PropertyMetadata(0));
        /// <summary>
        /// Rows per page requested from GetAllPhoneCallsWithInvoice.
        /// </summary>
        public int _pageSize = 20;


        private ObservableCollection<CallVm> _calls = new ObservableCollection<CallVm>();
        private string errorMessage = "";
        public DialogActionCommand CancelDialogCommand { get; set; }
        public DialogActionCommand OkDialogCommand { get; set; }
        public AlwaysOnCommand CloseCallsPageCommand { get; set; }
        public AlwaysOnCommand SetDateToTodayCommand { get; set; }
        public AlwaysOnCommand SetDateToYesterdayCommand { get; set; }
        public AlwaysOnCommand SearchCommand { get; set; }


        //todayIsChecked bool
        public bool TodayIsChecked
        {
            get { return (bool)GetValue(TodayIsCheckedProperty); }
            set { SetValue(TodayIsCheckedProperty, value); }
        }

        //YesterdayIsChecked bool
        public bool YesterdayIsChecked
        {
            get { return (bool)GetValue(YesterdayIsCheckedProperty); }
            set{ SetValue(YesterdayIsCheckedProperty, value);}
        }

        //from date
        public DateTime FromDate
        {
            get { return (DateTime)GetValue(FromDateProperty); }
            set { SetValue(FromDateProperty, value); }
        }

        //To date
        public DateTime ToDate
        {
            get { return (DateTime)GetValue(ToDateProperty); }
            set { SetValue(ToDateProperty, value); }
        }

        public int CallsWithCustomerCode
        {
            get { return (int)GetValue(CallsWithCustomerCodeProperty); }
            set { SetValue(CallsWithCustomerCodeProperty, value); }
        }

        public int CallsWithoutCustomerCode
        {
            get { return (int)GetValue(CallsWithoutCustomerCodeProperty); }
            set { SetValue(CallsWithoutCustomerCodeProperty, value); }
        }

        public int RejectCalls
        {
            get { return (int)GetValue(RejectCallsProperty); }
            set { SetValue(RejectCallsProperty, value); }
        }

        public int CallCount
        {
            get { return (int)GetValue(CallCountProperty); }
            set { SetValue(CallCountProperty, value); }
        }


        public ObservableCollection<CallVm> Calls
        {
            get { return _calls; }
        }

        //-----------------------------Constructor-----------------------------

        public CallsPageVm()
        {
            SetDateToToday();
            CloseCallsPageCommand = new AlwaysOnCommand(CloseCallsPage);
            SetDateToTodayCommand = new AlwaysOnCommand(SetDateToToday);
            SetDateToYesterdayCommand = new AlwaysOnCommand(SetDateToYesterday);
            SearchCommand = new AlwaysOnCommand(Search);
            OkDialogCommand = DialogActionCommand.CreateOkCommand(this);
            CancelDialogCommand = DialogActionCommand.CreateCancelCommand(this);
        }

        //-----------------------------Search Calls-----------------------------
        //validation
        private bool ValidateForm()
        {
            // Cleared on each run, and each failure appends its own line, so several rules would
            // stack into one message; only the order of the two dates is checked.
            errorMessage = "";

            var isValidate = true;

            if (FromDate > ToDate)
            {
                errorMessage += "\r\nتاریخ شروع نمیتواند بزرگتر از تاریخ پایان باشد";
                isValidate = false;
            }

            return isValidate;
        }

        //search
        public void SearchCalls()
        {
            // An invalid range shows the message and returns before any query or counter update.
            if (ValidateForm() == false)
            {
                ConsoleWindow.DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception(errorMessage),
                    MessageBoxButton.OK, MessageBoxImage.Error));
                return;
            }

            IEnumerable<CallWithInvoiceInfo> resultModel = null;
            // Dispatcher.Invoke is synchronous, so resultModel is set before the next statement;
            // the Background priority only orders it behind pending higher-priority dispatcher
            // work.
            Dispatcher.Invoke(() =>
            {
                // The range is widened to whole days: a FromDate at 2:15 PM becomes 00:00:00 that
                // day and a ToDate at 9:30 AM becomes 23:59:59 that day.
                var fromDate = new DateTime(FromDate.Year, FromDate.Month, FromDate.Day, 0, 0, 0);
                var toDate = new DateTime(ToDate.Year, ToDate.Month, ToDate.Day, 23, 59, 59);
                // OrderByDescending is deferred, so the sort of this page, newest first, runs when
                // the loop below enumerates it.
                resultModel = Zennenex.POS.BusinessLogic.Console.CallerId.CallerId.GetAllPhoneCallsWithInvoice(fromDate, toDate, _pageIndex, _pageSize)
                    .OrderByDescending(c => c.DateTime);
            }, System.Windows.Threading.DispatcherPriority.Background);

            if (resultModel != null)
            {
                foreach (var phoneCall in resultModel)
                {
                    // Rows are appended to what is already loaded, which is why Search and the
                    // date presets clear the list first.
                    _calls.Add((new CallVm(phoneCall)));
                }

            }
            setParameters();
        }

        //reload call
        public void ReloadCalls()
        {
            _pageIndex = 0;
            _calls.Clear();
        }

        //command for search button
        private void Search()
        {
            ReloadCalls();
            SearchCalls();
        }

        /// <summary>
        /// Parsing a time-only string gives that time on today's date, so this yields 00:00 and
        /// 23:59 of the previous day; SearchCalls then widens the end to 23:59:59.
        /// </summary>
        private void SetDateToYesterday()
        {
            DateTime fromDate;
            DateTime.TryParse("12:00 AM", CultureInfo.InvariantCulture, DateTimeStyles.None, out fromDate);
            fromDate = fromDate.AddDays(-1);
            FromDate = fromDate;
            DateTime toDate;
            DateTime.TryParse("11:59 PM", CultureInfo.InvariantCulture, DateTimeStyles.None, out toDate);
            toDate = toDate.AddDays(-1);
            ToDate = toDate;
            ReloadCalls();
            SearchCalls();
        }


        /// <summary>
        /// Same as SetDateToYesterday without the day shift; it also runs from the constructor,
        /// loading today's calls before the commands are assigned.
        /// </summary>
        private void SetDateToToday()
        {
            DateTime fromDate;
            DateTime.TryParse("12:00 AM", CultureInfo.InvariantCulture, DateTimeStyles.None, out fromDate);
            FromDate = fromDate;
            DateTime toDate;
            DateTime.TryParse("11:59 PM", CultureInfo.InvariantCulture, DateTimeStyles.None, out toDate);
            ToDate = toDate;
            ReloadCalls();
            SearchCalls();
        }

        /// <summary>
        /// Recounts from every loaded row. CustomerCode above 1 counts as with a customer, exactly
        /// 1 as without, and anything lower as neither; a Missed row also adds to RejectCalls.
        /// Codes 7, 1 and 0, with the last one Missed, give CallCount 3, with 1, without 1 and
        /// rejected 1.
        /// </summary>
        private void setParameters()
        {
            CallCount = _calls.Count;
            CallsWithCustomerCode = 0;
            RejectCalls = 0;
            CallsWithoutCustomerCode = 0;
            for (int i = 0; i < _calls.Count; i++)
            {
                if (_calls[i].CustomerCode > 1)
                {
                    CallsWithCustomerCode++;
                }
                else if (_calls[i].CustomerCode == 1)
                {
                    CallsWithoutCustomerCode++;

                }
                if (_calls[i].Status == Zennenex.Infrastructure.Enums.CallerIdStatus.Missed)
                {
                    RejectCalls++;
                }
            }
        }

        private void CloseCallsPage()
        {
            // Closes through CancelDialogCommand, created for this page by CreateCancelCommand, so
            // closing behaves like cancelling the dialog.
            CancelDialogCommand.Execute();
        }
    }
}
