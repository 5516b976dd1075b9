/*
 * Runs a cashier's shift-closing dialog in WPF: the user builds a list of settlement entries
 * (cash, bank POS, company card, withdraw, deposit), picks a start login time and confirms, and
 * the dialog saves the settlement and prints a comparison against system totals. The constructor
 * loads the lookup lists, seeds the entry list from the passed-in detail rows, and builds the
 * start-time choices from the current user's activity records. AddToList validates one entry at a
 * time and appends it to UserInsertedPayOff. Ok asks for confirmation, checks the list and start
 * time, archives any existing header, saves a new header with detail rows, then calls PrintReport.
 * PrintReport recomputes system amounts from invoices, bills and card credits for the FromDateTime
 * to ToDateTime window and prints, for each entry kind, the user amount, the system amount and
 * their difference.
 */
using Zennenex.POS.BusinessLogic.Console.Bank;
using Zennenex.POS.BusinessLogic.Console.Company;
using Zennenex.POS.BusinessLogic.Console.CreditCard;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.BusinessLogic.Console.ReceiptPaymentBill;
using Zennenex.POS.BusinessLogic.Console.Users;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.PrintController;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.POS.ViewModel;
using Zennenex.Utility.LogManager;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using MessageBoxButton = Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton;
using MessageBoxImage = Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage;
using CreditCard = Zennenex.POS.BusinessLogic.Console.CreditCard.CreditCard;

namespace Zennenex.POS.Console.ViewModel.PayOff
{
    /// <summary>
    /// View model backed by dependency properties so the dialog view can bind to and observe its
    /// selections; it raises CloseRequested for the dialog host and can be cloned.
    /// </summary>
    public class PayOffInfoCashierVM : DependencyObject, IDialogCloseRequested, ICloneable
    {
        #region "Utility"
        public static readonly DependencyProperty SelectedUserLoginDateProperty =
            DependencyProperty.Register("SelectedUserLoginDate", typeof(UserLoginDate), typeof(PayOffInfoCashierVM), new PropertyMetadata(null));
        /// <summary>
        /// Keeps the two pickers in step with the chosen settlement type: Bank shows only the bank
        /// picker, Company shows only the company card picker, and any other type or a cleared
        /// selection hides both.
        /// </summary>
        public static readonly DependencyProperty SelectedCashierInfoPayOffTypeProperty =
            DependencyProperty.Register("SelectedCashierInfoPayOffType", typeof(CashierInfoPayOffType), typeof(PayOffInfoCashierVM), 
                new PropertyMetadata(null, (d, e) =>
                {
                    var answerVm = d as PayOffInfoCashierVM;
                    var selectedCashierInfoPayOffType = e.NewValue as CashierInfoPayOffType;
                    if (answerVm != null && selectedCashierInfoPayOffType != null && selectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Bank)
                    {
                        answerVm.IsBankVisible = true;
                        answerVm.IsCompanyVisible = false;
                    }
                    else if (answerVm != null && selectedCashierInfoPayOffType != null && selectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Company)
                    {
                        answerVm.IsCompanyVisible = true;
                        answerVm.IsBankVisible = false;
                    }
                    else
                    {
                        answerVm.IsCompanyVisible = false;
                        answerVm.IsBankVisible = false;
                    }
                }
                )); 
        /// <summary>
        /// Amount typed for the next entry; it is a whole number, and 0 means nothing was entered,
        /// which AddToList rejects.
        /// </summary>
        public static readonly DependencyProperty AmountProperty =
            DependencyProperty.Register("Amount", typeof(int), typeof(PayOffInfoCashierVM), new PropertyMetadata(0));
        /// <summary>
        /// BankId, CompanyCardId, PaymentType and PayOffInfoCashierId are only read in this class
        /// by Clone, which copies them to the new instance.
        /// </summary>
        public static readonly DependencyProperty BankIdProperty =
            DependencyProperty.Register("BankId", typeof(int), typeof(PayOffInfoCashierVM), new PropertyMetadata(0));
        public static readonly DependencyProperty CompanyCardIdProperty =
            DependencyProperty.Register("CompanyCardId", typeof(int), typeof(PayOffInfoCashierVM), new PropertyMetadata(0));
        public static readonly DependencyProperty PaymentTypeProperty =
            DependencyProperty.Register("PaymentType", typeof(int), typeof(PayOffInfoCashierVM), new PropertyMetadata(0));
        public static readonly DependencyProperty PayOffInfoCashierIdProperty =
            DependencyProperty.Register("PayOffInfoCashierId", typeof(int), typeof(PayOffInfoCashierVM), new PropertyMetadata(0));
        public static readonly DependencyProperty SelectedBankPosProperty =
            DependencyProperty.Register("SelectedBankPos", typeof(BankPos), typeof(PayOffInfoCashierVM), new PropertyMetadata(null));
        public static readonly DependencyProperty SelectedCompanyCardProperty =
            DependencyProperty.Register("SelectedCompanyCard", typeof(CompanyCard), typeof(PayOffInfoCashierVM), new PropertyMetadata(null));

        public static readonly DependencyProperty IsBankVisibleProperty =
            DependencyProperty.Register("IsBankVisible", typeof(bool), typeof(PayOffInfoCashierVM), new PropertyMetadata(false));
        public static readonly DependencyProperty IsCompanyVisibleProperty =
            DependencyProperty.Register("IsCompanyVisible", typeof(bool), typeof(PayOffInfoCashierVM), new PropertyMetadata(false));

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
        /// <summary>
        /// Notifies the dialog host with the given result; with no subscribers the null-conditional
        /// call does nothing.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }

        #endregion
        #region Properties
        public IDialogService DialogService { get; set; }

        /// <summary>
        /// Plain field without change notification: the constructor sets it true for a new
        /// settlement and false when an existing header is passed in.
        /// </summary>
        private bool _isEnabled = false;
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set { _isEnabled = value; }
        }

        public string StartTime { get; set; }

        public POS.ViewModel.AlwaysOnCommand AddToListCommand { get; set; }
        public POS.ViewModel.GenericAlwaysOnCommand<object> DeletePayOffAmountCommand { get; set; }
        #endregion

        /// <summary>
        /// Detail rows used to seed the entry list; Clone hands this same list to the new instance.
        /// </summary>
        public List<PayOffDetailCashier> _model;

        /// <summary>
        /// Builds the dialog state in a fixed order: commands, lookups, seeded entries, window end,
        /// header and start-time choices. In edit mode the start time comes from fromDateOnEditMode
        /// and no activity lookup is done; otherwise the choices come from the user's activity
        /// records since minDate.
        /// </summary>
        public PayOffInfoCashierVM(List<PayOffDetailCashier> model, PayOffInfoCashier payOffInfoCashier, DateTime? lastCreatedReport, bool isEditMdde, DateTime? fromDateOnEditMode = null
            , DateTime? toDateOnEditMode = null)
        {
            {
                _model = model;
                DeletePayOffAmountCommand = new POS.ViewModel.GenericAlwaysOnCommand<object>(DeletePayOffAmount);
                AddToListCommand = new POS.ViewModel.AlwaysOnCommand(AddToList);

                // Must run before UpdateVmFromModel, which looks up type, bank and company card
                // names in the lists loaded here.
                LoadRelatedInfos();
                UpdateVmFromModel();
                // _currentDate becomes the end of the report window (ToDateTime): the edit-mode
                // end date when given, otherwise the server's current date.
                _currentDate = toDateOnEditMode != null ? toDateOnEditMode.GetValueOrDefault() : Invoice.GetServerDate();
                IsEnabled = true;
                IsEditMdde = isEditMdde;

                // A passed-in header marks this as a settlement that replaces an earlier one; Ok
                // archives that header before saving the new one.
                if (payOffInfoCashier != null)
                {
                    PayOffInfoCashierHeader = payOffInfoCashier;
                    IsEnabled = false;
                }

                // Start-time choices are limited to today, or later if a report was already made
                // today. Example: if the last report was at 14:30 today, minDate becomes 14:30
                // today and only later activities are listed; a report from an earlier day leaves
                // minDate at today's midnight.
                var minDate = _currentDate.Date;
                if (lastCreatedReport != null && lastCreatedReport.GetValueOrDefault().Date == minDate)
                    minDate = lastCreatedReport ?? _currentDate.Date;
                
                var currentUserId = CurrentSettings.CurrentUser.UserId;
                UserLoginDates = new List<UserLoginDate>();
                // The edit-mode start time is added first and preselected, so Ok's start-time
                // check passes without user action.
                if (fromDateOnEditMode != null)
                {
                    UserLoginDates.Add(new UserLoginDate {LoginDate = fromDateOnEditMode ?? _currentDate});
                    SelectedUserLoginDate = UserLoginDates[0];
                }
                
                if (!isEditMdde)
                {
                    // Reads the current user's activity records with UserJobId 1 dated at or after
                    // minDate; each becomes a selectable start time, added after any edit-mode
                    // entry.
                    var expression = User.GetUserActivities(u => u.UserId == currentUserId && u.UserJobId == 1 && u.Date >= minDate);
                    foreach (var loginInfo in expression)
                    {
                        UserLoginDates.Add(new UserLoginDate { LoginDate = loginInfo.Date });
                    }
                }
            }
        }
        public PayOffInfoCashier PayOffInfoCashierHeader { get; set; }
        /// <summary>
        /// Turns each detail row into a displayed entry, labelling it with the type name plus the
        /// bank or company card name. Single throws when a type, bank or card id has no match or
        /// several, and Amount.Value throws when a row has no amount. Entries are appended, so
        /// calling this again duplicates them; when a row has both ids, the bank wins.
        /// </summary>
        public void UpdateVmFromModel()
        {
            var type = String.Empty;
            foreach (var item in _model)
            {
                // Matches the stored PaymentType against the enum value of the fixed type list;
                // for a bank row the label becomes the type name, then " - ", then the bank name.
                type = CashierInfoPayOffTypes.Single(x => (int)x.CashierPayOffType == item.PaymentType).Name;
                if (item.BankId != null)
                {
                    var bank = BankPoses.Single(x => x.Id == item.BankId).Name;
                    type += " - " + bank;
                }
                else if (item.CompanyCardId != null)
                {
                    var companyCard = CompanyCards.Single(x => x.Id == item.CompanyCardId).Name;
                    type += " - " + companyCard;
                }
                _userPayOff.Add(new CashierInfoPayOffType()
                {
                    Amount = item.Amount.Value,
                    BankId = item.BankId,
                    CompanyCardId = item.CompanyCardId,
                    CashierPayOffType = (CashierPayOffType)item.PaymentType,
                    Name = type
                });
            }
        }

        public int Id { get; set; }
        private bool IsEditMdde { get; set; }
        /// <summary>
        /// Placeholder value; the constructor always overwrites it.
        /// </summary>
        private DateTime _currentDate = DateTime.Now;

        /// <summary>
        /// Only copied by Clone in this class.
        /// </summary>
        public List<int> MemberIds = new List<int>();
        /// <summary>
        /// The command parameter must be the ListBoxItem of the entry; its DataContext is the entry
        /// object, removed from the list by reference.
        /// </summary>
        private void DeletePayOffAmount(object obj)
        {
            var item = (CashierInfoPayOffType)(obj as ListBoxItem).DataContext;
            UserInsertedPayOff.Remove(item);
        }

        /// <summary>
        /// Validates the typed amount and selection, then appends one entry. Checks run in order
        /// and only the first failure shows a message: amount, type, bank or card chosen, then
        /// duplicates. At most one entry is allowed for each of cash, withdraw and deposit, and at
        /// most one per bank and one per company card.
        /// </summary>
        private void AddToList()
        {
            if (Amount == 0)
            {
                var message = new MessageBoxVm("خطا", new Exception("لطفا مبلغ را وارد نمایید"), MessageBoxButton.OK, MessageBoxImage.Error);
                DialogService.ShowDialog(message);
                return;
            }
            else if (SelectedCashierInfoPayOffType == null)
            {
                var message = new MessageBoxVm("خطا", new Exception("لطفا نوع تسویه را انتخاب نمایید"), MessageBoxButton.OK, MessageBoxImage.Error);
                DialogService.ShowDialog(message);
                return;
            }
            else if (SelectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Bank && SelectedBankPos == null)
            {
                var message = new MessageBoxVm("خطا", new Exception("لطفا بانک را انتخاب نمایید"), MessageBoxButton.OK, MessageBoxImage.Error);
                DialogService.ShowDialog(message);
                return;
            }
            else if (SelectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Company && SelectedCompanyCard == null)
            {
                var message = new MessageBoxVm("خطا", new Exception("لطفا کارت شرکتی را انتخاب نمایید"), MessageBoxButton.OK, MessageBoxImage.Error);
                DialogService.ShowDialog(message);
                return;
            }
            else if (SelectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Cash)
            {
                if (UserInsertedPayOff.Count(p => p.CashierPayOffType == CashierPayOffType.Cash) > 0)
                {
                    var message = new MessageBoxVm("خطا", new Exception("امکان اضافه کردن بیش از دو تسویه نقدی وجود ندارد"), MessageBoxButton.OK, MessageBoxImage.Error);
                    DialogService.ShowDialog(message);
                    return;
                }
            }
            else if (SelectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Bank)
            {
                if (UserInsertedPayOff.Count(p => p.CashierPayOffType == CashierPayOffType.Bank && p.BankId == SelectedBankPos.Id) > 0)
                {
                    var message = new MessageBoxVm("خطا", new Exception("امکان اضافه کردن بیش از دو تسویه شرکتی یک نوع وجود ندارد"), MessageBoxButton.OK, MessageBoxImage.Error);
                    DialogService.ShowDialog(message);
                    return;
                }

            }
            else if (SelectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Company)
            {
                if (UserInsertedPayOff.Where(p => p.CashierPayOffType == CashierPayOffType.Company && p.CompanyCardId == SelectedCompanyCard.Id).Count() > 0)
                {
                    var message = new MessageBoxVm("خطا", new Exception("امکان اضافه کردن بیش از دو تسویه شرکتی یک نوع وجود ندارد"), MessageBoxButton.OK, MessageBoxImage.Error);
                    DialogService.ShowDialog(message);
                    return;
                }
            }
            else if (SelectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Withdraw)
            {
                if (UserInsertedPayOff.Count(p => p.CashierPayOffType == CashierPayOffType.Withdraw) > 0)
                {
                    var message = new MessageBoxVm("خطا", new Exception("امکان اضافه کردن بیش از دو دریافت وجود ندارد"), MessageBoxButton.OK, MessageBoxImage.Error);
                    DialogService.ShowDialog(message);
                    return;
                }
            }
            else if (SelectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Deposit)
            {
                if (UserInsertedPayOff.Count(p => p.CashierPayOffType == CashierPayOffType.Deposit) > 0)
                {
                    var message = new MessageBoxVm("خطا", new Exception("امکان اضافه کردن بیش از دو پرداخت وجود ندارد"), MessageBoxButton.OK, MessageBoxImage.Error);
                    DialogService.ShowDialog(message);
                    return;
                }
            }
            // Builds the label and ids for the new entry; only bank and company entries carry an
            // id, and the others get a fixed label.
            string name = "";
            int? bankId = null;
            int? companyCardId = null;
            if (SelectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Bank)
            {
                name = "بانکی -  " + SelectedBankPos.Name;
                bankId = SelectedBankPos.Id;
            }
            else if (SelectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Company)
            {
                name = "شرکتی -  " + SelectedCompanyCard.Name;
                companyCardId = SelectedCompanyCard.Id;
            }
            else if (SelectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Cash)
            {
                name = "نقدی";
            }
            else if (SelectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Deposit)
            {
                name = "دریافت";
            }
            else if (SelectedCashierInfoPayOffType.CashierPayOffType == CashierPayOffType.Withdraw)
            {
                name = "پرداخت";
            }
            UserInsertedPayOff.Add(new CashierInfoPayOffType
            {
                Amount = Amount,
                CashierPayOffType = SelectedCashierInfoPayOffType.CashierPayOffType,
                Name = name,
                BankId = bankId,
                CompanyCardId = companyCardId
            });
            // Clears the amount and pickers for the next entry; the selected type is kept, so the
            // picker visibility set by the type callback stays as it is.
            Amount = 0;
            SelectedBankPos = null;
            SelectedCompanyCard = null;
        }

        /// <summary>
        /// Loads active bank POS devices, all company cards and the fixed type list; these feed the
        /// pickers and the name lookups in UpdateVmFromModel and PrintReport.
        /// </summary>
        private void LoadRelatedInfos()
        {
            BankPoses = new BusinessLogic.Console.Bank.Bank().GetActive();
            CompanyCards = new BusinessLogic.Console.Company.Company().GetAll();
            CashierInfoPayOffTypes = LoadCashierInfoPayOffType();
        }
        /// <summary>
        /// Five fixed options, one per settlement kind, with zero amount and no ids; they serve
        /// only as choices, while entries are separate objects built in AddToList or
        /// UpdateVmFromModel.
        /// </summary>
        private List<CashierInfoPayOffType> LoadCashierInfoPayOffType()
        {
            return new List<CashierInfoPayOffType>
            {
                new CashierInfoPayOffType
                {
                    Name = "نقدی",
                    CashierPayOffType = CashierPayOffType.Cash
                },
                new CashierInfoPayOffType
                {
                    Name = "بانکی",
                    CashierPayOffType = CashierPayOffType.Bank
                },
                new CashierInfoPayOffType
                {
                    Name = "شرکتی",
                    CashierPayOffType = CashierPayOffType.Company
                },
                new CashierInfoPayOffType
                {
                    Name = "برداشتی از صندوق",
                    CashierPayOffType =  CashierPayOffType.Withdraw
                },
                new CashierInfoPayOffType
                {
                    Name = "واریزی به صندوق",
                    CashierPayOffType =  CashierPayOffType.Deposit
                }
            };
        }

        ///// Properties ////
        public List<CashierInfoPayOffType> CashierInfoPayOffTypes { get; set; }
        public CashierInfoPayOffType SelectedCashierInfoPayOffType
        {
            get { return (CashierInfoPayOffType)GetValue(SelectedCashierInfoPayOffTypeProperty); }
            set { SetValue(SelectedCashierInfoPayOffTypeProperty, value); }
        }

        /// <summary>
        /// لیست تسویه های واردشده توسط کاربر
        /// </summary>
        public ObservableCollection<CashierInfoPayOffType> _userPayOff = new ObservableCollection<CashierInfoPayOffType>();
        /// <summary>
        /// Exposes the same collection that UpdateVmFromModel and AddToList fill; being an
        /// ObservableCollection, the bound list updates as entries are added or removed.
        /// </summary>
        public ObservableCollection<CashierInfoPayOffType> UserInsertedPayOff { get { return _userPayOff; } }

        public List<UserLoginDate> UserLoginDates { get; set; }
        public UserLoginDate SelectedUserLoginDate
        {
            get { return (UserLoginDate)GetValue(SelectedUserLoginDateProperty); }
            set { SetValue(SelectedUserLoginDateProperty, value); }
        }

        /// <summary>
        /// Rebuilds the selected login time without its fractional seconds, e.g. 08:15:42.730
        /// becomes 08:15:42. With no selection it falls back to _currentDate.
        /// </summary>
        public DateTime FromDateTime
        {
            get
            {
                if (SelectedUserLoginDate != null)
                    return new DateTime(SelectedUserLoginDate.LoginDate.Year, SelectedUserLoginDate.LoginDate.Month,
                        SelectedUserLoginDate.LoginDate.Day, SelectedUserLoginDate.LoginDate.Hour,
                        SelectedUserLoginDate.LoginDate.Minute, SelectedUserLoginDate.LoginDate.Second);

                return _currentDate;
            }
        }

        /// <summary>
        /// Window end, _currentDate without fractional seconds; it is fixed at construction, so it
        /// does not move while the dialog stays open.
        /// </summary>
        public DateTime ToDateTime
        {
            get 
            {
                return new DateTime(_currentDate.Year, _currentDate.Month, _currentDate.Day, _currentDate.Hour, _currentDate.Minute, _currentDate.Second);
            }
        }

        public string UserName
        {
            get { return CurrentSettings.CurrentUser.Username; }
        }
        public int Amount
        {
            get { return (int)GetValue(AmountProperty); }
            set { SetValue(AmountProperty, value); }
        }

        public int BankId
        {
            get { return (int)GetValue(BankIdProperty); }
            set { SetValue(BankIdProperty, value); }
        }
        public int CompanyCardId
        {
            get { return (int)GetValue(CompanyCardIdProperty); }
            set { SetValue(CompanyCardIdProperty, value); }
        }
        public int PaymentType
        {
            get { return (int)GetValue(PaymentTypeProperty); }
            set { SetValue(PaymentTypeProperty, value); }
        }
        public int PayOffInfoCashierId
        {
            get { return (int)GetValue(PayOffInfoCashierIdProperty); }
            set { SetValue(PayOffInfoCashierIdProperty, value); }
        }

        public List<BankPos> BankPoses { get; set; }
        public BankPos SelectedBankPos
        {
            get { return (BankPos)GetValue(SelectedBankPosProperty); }
            set { SetValue(SelectedBankPosProperty, value); }
        }

        public List<CompanyCard> CompanyCards { get; set; }
        public CompanyCard SelectedCompanyCard
        {
            get { return (CompanyCard)GetValue(SelectedCompanyCardProperty); }
            set { SetValue(SelectedCompanyCardProperty, value); }
        }

        public bool IsBankVisible
        {
            get { return (bool)GetValue(IsBankVisibleProperty); }
            set { SetValue(IsBankVisibleProperty, value); }
        }
        public bool IsCompanyVisible
        {
            get { return (bool)GetValue(IsCompanyVisibleProperty); }
            set { SetValue(IsCompanyVisibleProperty, value); }
        }

        /// <summary>
        /// Returns true once the new settlement is saved and PrintReport has been called;
        /// PrintReport handles its own errors, so a printing failure still yields true. Any other
        /// exception is logged, shown and yields false.
        /// </summary>
        public bool Ok()
        {
            try
            {
                var messageBox = new MessageBoxVm("هشدار", new Exception("آیا مایل به بستن صندوق و گرفتن گزارش هستید؟"),
                    MessageBoxButton.YesNo, MessageBoxImage.Question);
                var dialogResult = DialogService.ShowDialog(messageBox);
                if (dialogResult != true)
                {
                    return false;
                }

                #region Special Code
                // Nothing is saved for an empty list.
                if (UserInsertedPayOff.Count == 0)
                {
                    var message = new MessageBoxVm("خطا", new Exception("لیست تسویه ها خالی می باشد"), MessageBoxButton.OK, MessageBoxImage.Error);
                    DialogService.ShowDialog(message);
                    return false;
                }

                // Rejects both a missing selection and a default LoginDate.
                if (SelectedUserLoginDate == null || SelectedUserLoginDate.LoginDate == DateTime.MinValue)
                {
                    var message = new MessageBoxVm("خطا", new Exception("ساعت شروع مشخص نشده است"), MessageBoxButton.OK,
                        MessageBoxImage.Error);
                    DialogService.ShowDialog(message);
                    return false;
                }

                #endregion

                //فر اینده تسویه و ایجاد یک تسویه جدید
                var userId = CurrentSettings.CurrentUser.UserId;

                // The old header is archived first; if that returns false nothing new is saved.
                if (PayOffInfoCashierHeader != null && !PayOffInfo.InsertToHistory(PayOffInfoCashierHeader.Id, CurrentSettings.CurrentUser.UserId))
                {
                    var message = new MessageBoxVm("خطا", new Exception("خطای 652 در اعمال تغییرات رخ داده است"), MessageBoxButton.OK, MessageBoxImage.Error);
                    DialogService.ShowDialog(message);
                    return false;
                }

                // A fresh header is always created, even when replacing one; its window comes from
                // FromDateTime and ToDateTime.
                PayOffInfoCashier payOffInfoCashier = new PayOffInfoCashier();

                payOffInfoCashier.UserId = userId;
                payOffInfoCashier.FromDate = FromDateTime;
                payOffInfoCashier.ToDate = ToDateTime;

                var payOffDetails = new List<PayOffDetailCashier>();
                // Each entry becomes a detail row, with the enum stored as a byte in PaymentType.
                foreach (var model in UserInsertedPayOff)
                {
                    payOffDetails.Add(new PayOffDetailCashier()
                    {
                        Amount = model.Amount,
                        BankId = model.BankId,
                        CompanyCardId = model.CompanyCardId,
                        PaymentType = (byte)model.CashierPayOffType
                    });
                }

                payOffInfoCashier.PayOffDetailCashiers = payOffDetails;
                PayOffInfo.Add(payOffInfoCashier);

                // Printing follows the save, so the report is produced only for a stored
                // settlement.
                PrintReport();
                return true;
            }
            catch (Exception ex)
            {
                // Logs the failure and shows it to the user instead of letting it leave the
                // dialog.
                Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                var message = new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error);
                DialogService.ShowDialog(message);
                return false;
            }
        }

        /// <summary>
        /// Builds the comparison text from the entries and system totals and sends it to the
        /// printer. Errors are logged and shown but not rethrown, so callers do not learn of a
        /// failed print.
        /// </summary>
        public void PrintReport()
        {
            try
            {
                var userId = CurrentSettings.CurrentUser.UserId;
                // Invoices settled by the current user where either the invoice date or the
                // pay-off date falls inside the window, bounds included.
                var factures = Invoice.GetFactures(f => f.PayoffUserId == userId &&
                                                        ((f.Date >= FromDateTime && f.Date <= ToDateTime) ||
                                                        (f.PayoffDate >= FromDateTime && f.PayoffDate <= ToDateTime)));

                int totalCash = 0;
                int totalPos = 0;
                var totalCardCredit = 0;
                // Cash part of non-debit invoices: for non-deleted, paid-off ones, the total price
                // minus bank POS, company card and earnest money portions. Example: an invoice of
                // 100,000 with 60,000 on a POS and 10,000 earnest money adds 30,000.
                var totalPosDebt = factures.Where(f => f.IsDeleted == false && f.IsDebit == false && f.IsPaidOff == true).Sum(f => f.TotalPrice.GetValueOrDefault())
                              - (factures.Where(f => f.IsDeleted == false && f.IsDebit == false && f.IsPaidOff == true).Sum(f => f.PaidOffByBankPosPrice.GetValueOrDefault())
                              + factures.Where(f => f.IsDeleted == false && f.IsDebit == false && f.IsPaidOff == true).Sum(f => f.PaidOffByCompanyCardPrice.GetValueOrDefault())
                              + factures.Where(f => f.IsDeleted == false && f.IsDebit == false && f.IsPaidOff == true).Sum(f => f.EarnestMoneyPrice.GetValueOrDefault()));
                // The same cash part for debit invoices, except earnest money is not subtracted
                // here.
                var totalCashDebt = factures.Where(f => f.IsDeleted == false && f.IsDebit == true && f.IsPaidOff == true).Sum(f => f.TotalPrice.GetValueOrDefault())
                                          - (factures.Where(f => f.IsDeleted == false && f.IsDebit == true && f.IsPaidOff == true).Sum(f => f.PaidOffByBankPosPrice.GetValueOrDefault())
                                          + factures.Where(f => f.IsDeleted == false && f.IsDebit == true && f.IsPaidOff == true).Sum(f => f.PaidOffByCompanyCardPrice.GetValueOrDefault()));

                // Card credit settled in the window, added to the invoice cash below.
                totalCardCredit = CreditCard.GetTotalCreditCardPayOff(true, FromDateTime, ToDateTime);

                var factureCashPoses = totalPosDebt + totalCashDebt + totalCardCredit;

                var reservationCashPoses = Invoice.GetTotalReservationCashPrice(FromDateTime, ToDateTime, userId);
                var payOffCashReceiptBills = ReceiptPaymentBill.GetTotalReceiptBill(true, FromDateTime, ToDateTime,
                    false, 0, false, 0);

                var payOffCashPaymentBills = ReceiptPaymentBill.GetTotalPaymentBill(true, FromDateTime, ToDateTime, false, 0, false, 0);
                var totalCashCardCredit = CreditCard.GetTotalCardCredit(false, false, true, false, 0, 0, 0, 0, FromDateTime,
                    ToDateTime, null);

                // System cash is invoice cash plus reservation cash, cash receipt bills and card
                // credit, minus cash payment bills.
                totalCash = factureCashPoses + reservationCashPoses + payOffCashReceiptBills + totalCashCardCredit - payOffCashPaymentBills;

                var strCash = "";
                var strBank = "";

                var strCompanyCard = "";
                var strDeposit = "";
                var strWithdraw = "";
                // U+200F is the right-to-left mark and U+200C the zero-width non-joiner; they keep
                // the right-to-left report lines aligned.
                var arabicCharacter = '\u200F'.ToString();

                #region Validation
                // The cash block appears only when the entered cash exceeds zero: user amount,
                // system amount, then user minus system. Example: entered 500,000 against a system
                // total of 480,000 prints a difference of 20,000.
                var summationFinalPrice = UserInsertedPayOff.Where(p => p.CashierPayOffType == CashierPayOffType.Cash)
                   .Select(p => p.Amount).Sum();

                if (summationFinalPrice > 0)
                {
                    strCash += "مبلغ وارده کاربر : " + CurrentSettings.getCommaDelimitedString(summationFinalPrice.ToString()) + "\r\n";
                    strCash += arabicCharacter + "   \u200Cمبلغ سیستم  : " + CurrentSettings.getCommaDelimitedString(totalCash.ToString()) + "\r\n";
                    strCash += arabicCharacter + "             اختلاف : " + CurrentSettings.getCommaDelimitedString((summationFinalPrice - totalCash).ToString());
                }
                #endregion

                // Row count passed to the printer for the bank block; it ends up as 1 when there
                // are no bank entries, else four lines per bank plus one.
                int lastRowInterval = 4;
                // Deferred query over the entries, evaluated again by each use below.
                var enumerableBank = UserInsertedPayOff.Where(p => p.CashierPayOffType == CashierPayOffType.Bank);

                foreach (var item in enumerableBank)
                {
                    // Sums every entry with the same bank, so seeded rows that repeat a bank are
                    // added together.
                    var paidOffAmount = UserInsertedPayOff.Where(
                        p => p.CashierPayOffType == CashierPayOffType.Bank && p.BankId == item.BankId)
                        .Select(p => p.Amount).Sum();
                    // System figure for one bank: POS portions of all fetched paid-off invoices on
                    // that POS, with no filter on deleted or debit.
                    var posSalesTotalValue = factures.Where(f => f.IsPaidOff == true && f.BankPosId == item.BankId)
                        .Sum(f => f.PaidOffByBankPosPrice.GetValueOrDefault());

                    // First throws if the bank of an entry is not among the active banks loaded at
                    // construction.
                    strBank += BankPoses.Where(b => b.Id == (int)item.BankId).First().Name + "\r\n";
                    strBank += "مبلغ وارده کاربر :    " + CurrentSettings.getCommaDelimitedString(paidOffAmount.ToString()) + "\r\n";
                    strBank += arabicCharacter + "   \u200Cمبلغ سیستم  :    " + CurrentSettings.getCommaDelimitedString(posSalesTotalValue.ToString()) + "\r\n";
                    strBank += arabicCharacter + "             اختلاف : " + CurrentSettings.getCommaDelimitedString((paidOffAmount - posSalesTotalValue).ToString())
                                + "\r\n";
                }

                // Four lines per bank (name, user, system, difference) plus one, e.g. two banks
                // give 9.
                if (enumerableBank != null && enumerableBank.Count() > 0)
                {
                    lastRowInterval = (enumerableBank.Count() * 4) + 1;
                }
                if (string.IsNullOrEmpty(strBank))
                {
                    lastRowInterval = 1;
                    strBank = "";
                }

                // Same row-count rule as the bank block, applied to company cards.
                int lastCompanyRowInterval = 4;
                var enumerableCompanyCard = UserInsertedPayOff.Where(p => p.CashierPayOffType == CashierPayOffType.Company);

                foreach (var item in enumerableCompanyCard)
                {
                    var paidOffAmount = UserInsertedPayOff.Where(
                        p => p.CashierPayOffType == CashierPayOffType.Company && p.CompanyCardId == item.CompanyCardId)
                        .Select(p => p.Amount).Sum();
                    // System figure for one card: company card portions of all fetched paid-off
                    // invoices on that card.
                    var posSalesTotalValue = factures.Where(f => f.IsPaidOff == true && f.CompanyCardId == item.CompanyCardId)
                        .Sum(f => f.PaidOffByCompanyCardPrice.GetValueOrDefault());

                    strCompanyCard += CompanyCards.Where(b => b.Id == (int)item.CompanyCardId).First().Name + "\r\n";
                    strCompanyCard += "مبلغ وارده کاربر :    " + CurrentSettings.getCommaDelimitedString(paidOffAmount.ToString()) + "\r\n";
                    strCompanyCard += arabicCharacter + "   \u200Cمبلغ سیستم  :    " + CurrentSettings.getCommaDelimitedString(posSalesTotalValue.ToString()) + "\r\n";
                    strCompanyCard += arabicCharacter + "             اختلاف : " + CurrentSettings.getCommaDelimitedString((paidOffAmount - posSalesTotalValue).ToString())
                                + "\r\n";
                }

                if (enumerableCompanyCard != null && enumerableCompanyCard.Count() > 0)
                {
                    lastCompanyRowInterval = (enumerableCompanyCard.Count() * 4) + 1;
                }
                if (string.IsNullOrEmpty(strCompanyCard))
                {
                    lastCompanyRowInterval = 1;
                    strCompanyCard = "";
                }

                // Withdraw entries are compared with the total of cash payment bills in the
                // window.
                var summationWithdraw = UserInsertedPayOff.Where(
                        p => p.CashierPayOffType == CashierPayOffType.Withdraw)
                        .Select(p => p.Amount).Sum();

                if (summationWithdraw > 0)
                {
                    strWithdraw += "مبلغ وارده کاربر : " + CurrentSettings.getCommaDelimitedString(summationWithdraw.ToString()) + "\r\n";
                    strWithdraw += arabicCharacter + "   \u200Cمبلغ سیستم  : " + CurrentSettings.getCommaDelimitedString(payOffCashPaymentBills.ToString()) + "\r\n";
                    strWithdraw += arabicCharacter + "             اختلاف : " + CurrentSettings.getCommaDelimitedString((summationWithdraw - payOffCashPaymentBills).ToString());
                }

                // Deposit entries are compared with the total of cash receipt bills in the window.
                var summationDeposit = UserInsertedPayOff.Where(
                        p => p.CashierPayOffType == CashierPayOffType.Deposit)
                        .Select(p => p.Amount).Sum();

                if (summationDeposit > 0)
                {
                    strDeposit += "مبلغ وارده کاربر : " + CurrentSettings.getCommaDelimitedString(summationDeposit.ToString()) + "\r\n";
                    strDeposit += arabicCharacter + "   \u200Cمبلغ سیستم  : " + CurrentSettings.getCommaDelimitedString(payOffCashReceiptBills.ToString()) + "\r\n";
                    strDeposit += arabicCharacter + "             اختلاف : " + CurrentSettings.getCommaDelimitedString((summationDeposit - payOffCashReceiptBills).ToString());
                }

                // Blocks left empty are passed as empty strings along with the row counts, user
                // name and window.
                PrintCustomUCController uc = new PrintCustomUCController();
                uc.PrintPayOffInfoCashier(
                    strCash, strBank, strCompanyCard, strWithdraw, strDeposit, lastRowInterval, lastCompanyRowInterval
                    ,CurrentSettings.CurrentUser.Username, FromDateTime, ToDateTime
                    );
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                var message = new MessageBoxVm("خطا", ex, MessageBoxButton.OK, MessageBoxImage.Error);
                DialogService.ShowDialog(message);
            }
        }


        /// <summary>
        /// Builds a new instance through the constructor with the same _model, so it reloads the
        /// lookups, re-reads the server date and activities and reseeds entries from _model. It
        /// then copies the id and scalar values; the selections, entries added since, and the
        /// header are not copied. MemberIds is copied into a new list, so later changes to one do
        /// not affect the other.
        /// </summary>
        public object Clone()
        {
            try
            {
                PayOffInfoCashierVM result = new PayOffInfoCashierVM(_model, null, null, false, null, null);
                result.Id = Id;
                result.Amount = Amount;
                result.BankId = BankId;
                result.CompanyCardId = CompanyCardId;
                result.PaymentType = PaymentType;
                result.PayOffInfoCashierId = PayOffInfoCashierId;
                result.MemberIds = new List<int>();

                foreach (var item in MemberIds)
                {
                    result.MemberIds.Add(item);
                }

                return result;
            }
            catch (Exception ex)
            {
                // Logs, then rethrows to the caller.
                Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                throw ex;
            }
        }

        /// <summary>
        /// One start-time choice; LoginTime shows it in 24-hour form, e.g. 14:05.
        /// </summary>
        public class UserLoginDate
        {
            public DateTime LoginDate { get; set; }
            public string LoginTime
            {
                get { return LoginDate.ToString("HH:mm"); }
            }
        }

        /// <summary>
        /// Used both as a type option (zero amount, no ids) and as an entered settlement; only one
        /// of BankId and CompanyCardId is set by AddToList, matching the type.
        /// </summary>
        public class CashierInfoPayOffType
        {
            public CashierPayOffType CashierPayOffType { get; set; }
            public string Name { get; set; }
            public int Amount { get; set; }
            public int? BankId { get; set; }
            public int? CompanyCardId { get; set; }
        }
    }
}
