/*
 * Lists the current user's cashier pay-off headers from about the last ten days and provides
 * commands to create, edit and reprint a pay-off and to reset the invoice number. The constructor
 * wires the four commands and then fills the row collection through LoadRelatedInfos;
 * PayOffInfoCashiers exposes that collection to the view. Each command first asks
 * PayOffPermissions and, when refused, shows a warning box with the returned message and stops.
 * Create and Edit open a PayOffInfoCashierVM through DialogMultiViewService and reload the list
 * when that dialog returns false. DialogService and DialogMultiViewService are not created here,
 * so the owner must assign them before any command runs.
 */
using DevExpress.Xpf.Editors.Helpers;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using MessageBoxButton = Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton;
using MessageBoxImage = Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage;
using PayOffPermissions = Zennenex.POS.BusinessLogic.Console.Permissions.PayOff;
using Services = Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.Console.ViewModel.PayOff
{
    public class PayOffInfoCashierReportVM : DependencyObject
    {
        #region Dependency Zone
        /// <summary>
        /// Backing store for the int FromDate property below, starting at 0.
        /// </summary>
        public static readonly DependencyProperty FromDateProperty =
            DependencyProperty.Register(nameof(FromDate), typeof(int), typeof(PayOffInfoCashierVM),
            new PropertyMetadata(0));
        /// <summary>
        /// Backing store for the int ToDate property below, starting at 0.
        /// </summary>
        public static readonly DependencyProperty ToDateProperty =
            DependencyProperty.Register(nameof(ToDate), typeof(int), typeof(PayOffInfoCashierVM),
            new PropertyMetadata(0));

        #endregion
        /// <summary>
        /// Rows bound through PayOffInfoCashiers; the shown code only clears and refills this
        /// instance and never replaces it, so a binding keeps seeing the same collection.
        /// </summary>
        private ObservableCollection<PayOffInfoCashier> _discountRows = new ObservableCollection<PayOffInfoCashier>();

        /// <summary>
        /// Commands are created before the first load so they already exist when the view binds.
        /// The load runs at construction, so Services.CurrentSettings.CurrentUser must already be
        /// set.
        /// </summary>
        public PayOffInfoCashierReportVM()
        {
            EditPayOffCashierCommand = new GenericAlwaysOnCommand<object>(EditPayOffCashier);
            PrintPayOffCashierCommand = new GenericAlwaysOnCommand<object>(PrintPayOffCashier);
            CreateCommand = new AlwaysOnCommand(Create);
            ResetFacturNoCommand = new AlwaysOnCommand(ResetFacturNo);
            LoadRelatedInfos();
        }
        #region RelatedInfo
        /// <summary>
        /// Rebuilds the rows from the current user's headers, passing a cutoff ten days before now
        /// and sorting by ToDate ascending. Clearing first means a reload never duplicates rows,
        /// and with no headers the list ends empty. Each header is copied into a new
        /// PayOffInfoCashier with only FromDate, ToDate, Id and UserId, so its other fields are not
        /// carried over.
        /// </summary>
        private void LoadRelatedInfos()
        {
            int userId = Services.CurrentSettings.CurrentUser.UserId;
            _discountRows.Clear();
            DateTime ebratiOrRadisTime = DateTime.Now;
            // Example: run at 15:00 on day D, the cutoff passed is 15:00 on day D-10; how it
            // filters is up to GetListPayOffCashierHeader.
            var payInfos = PayOffInfo.GetListPayOffCashierHeader(userId, ebratiOrRadisTime.AddDays(-10)).OrderBy(a => a.ToDate);
            foreach (var payInfo in payInfos)
            {
                _discountRows.Add(new PayOffInfoCashier()
                {
                    FromDate = payInfo.FromDate,
                    ToDate = payInfo.ToDate,
                    Id = payInfo.Id,
                    UserId = payInfo.UserId
                });
            }
        }
        #endregion
        /// <summary>
        /// Shows every warning, question and error box in this class.
        /// </summary>
        public Dialog.IDialogService DialogService { get; set; }
        public AlwaysOnCommand CreateCommand { get; set; }
        public AlwaysOnCommand ResetFacturNoCommand { get; set; }
        /// <summary>
        /// Hosts the PayOffInfoCashierVM editor for Create and Edit; ShowDialog returns a nullable
        /// bool that those methods branch on.
        /// </summary>
        public IDialogMultiViewService DialogMultiViewService { get; set; }

        /// <summary>
        /// Opens the editor for a new pay-off whose start is the latest ToDate among the listed
        /// rows, so a new period begins where the last listed one ended. With no rows, fromDate
        /// stays null. When the dialog returns true, the Create(PayOffInfoCashierVM) overload runs
        /// and any exception becomes an error box. When it returns false, the list reloads. When it
        /// returns null, nothing happens.
        /// </summary>
        private void Create()
        {
            string error = "";
            if (!PayOffPermissions.CanPayOff(out error))
            {
                MessageBoxVm messageBoxVm = new MessageBoxVm("هشدار", new Exception(error), MessageBoxButton.OK, MessageBoxImage.Information);
                DialogService.ShowDialog(messageBoxVm);
                return;
            }
            DateTime? fromDate = default(DateTime?);
            if (_discountRows != null && _discountRows.Count > 0)
            {
                // Example: rows ending on days 12, 15 and 14 sort to 12, 14, 15, and Last picks
                // day 15.
                fromDate = _discountRows.OrderBy(s => s.ToDate).Select(f => f.ToDate).Last();
            }
            // An empty detail list, no existing header, and false for the flag that
            // EditPayOffCashier and PrintPayOffCashier pass as true.
            PayOffInfoCashierVM manualGroupingVm = new PayOffInfoCashierVM(new List<PayOffDetailCashier>(), null, fromDate, false);
            manualGroupingVm.DialogService = DialogService;
            var dlgRes = DialogMultiViewService.ShowDialog<PayOffInfoCashierVM>(manualGroupingVm,
                      Dialog.DialogMultiView.Mode.Edit);
            if (dlgRes != null)
            {
                if (dlgRes.Value == true)
                {
                    try
                    {
                        Create(manualGroupingVm);
                    }
                    catch (Exception exc)
                    {
                        MessageBoxVm messageBoxVm = new MessageBoxVm("خطا", exc, MessageBoxButton.YesNo, MessageBoxImage.Error);
                        DialogService.ShowDialog(messageBoxVm);
                    }
                }
                else
                {
                    LoadRelatedInfos();
                }
            }

        }
        /// <summary>
        /// Checks permission, then asks a yes/no question. Only on Yes does it call ResetFatureNo
        /// with the configured reset hour converted to a DateTime. A true result shows an
        /// information box and a false result shows an error box.
        /// </summary>
        private void ResetFacturNo()
        {
            string error = "";
            if (!PayOffPermissions.CanResetFactureNumber(out error))
            {
                MessageBoxVm messageBoxVm = new MessageBoxVm("هشدار", new Exception(error), MessageBoxButton.OK, MessageBoxImage.Information);
                DialogService.ShowDialog(messageBoxVm);
                return;
            }
            MessageBoxVm questionMessageBox = new MessageBoxVm("سوال", new Exception("آیا مایل به ریست کردن شماره فاکتور هستید؟"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            bool? showHelp = DialogService.ShowDialog(questionMessageBox);
            // A dismissed box gives null, and GetValueOrDefault turns it into false, so it counts
            // as No.
            if (!showHelp.GetValueOrDefault())
                return;
            if (PayOffInfo.ResetFatureNo(ObjectToDateTimeConverter.TryConvertToDateTime(Services.CurrentSettings.ResetFactureIdHour)))
            {
                MessageBoxVm messageBoxVm1 = new MessageBoxVm("اطلاع", new Exception("شماره فاکتور با موفقیت ریست شد"), MessageBoxButton.OK, MessageBoxImage.Information);
                DialogService.ShowDialog(messageBoxVm1);
            }
            else
            {
                MessageBoxVm messageBoxVm = new MessageBoxVm("خطا", new Exception("خطای 654 در بازنشانی شماره فاکتور رخ داده است"), MessageBoxButton.OK, MessageBoxImage.Error);
                DialogService.ShowDialog(messageBoxVm);
            }
        }
        private void Create(PayOffInfoCashierVM manualGroupingVm)
        {
            Model.Grouping.EntityModels.GroupMaster manualGroupMaster = new Model.Grouping.EntityModels.GroupMaster();
        }
        /// <summary>
        /// obj must be a ListBoxItem whose DataContext is a PayOffInfoCashier, because that is what
        /// the cast expects. The method loads the details for the header's Id and opens the editor
        /// with the header, the flag true and the header's own dates. The dialog result is handled
        /// exactly as in Create.
        /// </summary>
        private void EditPayOffCashier(object obj)
        {
            string error = "";
            if (!PayOffPermissions.CanEdit(out error))
            {
                MessageBoxVm messageBoxVm = new MessageBoxVm("هشدار", new Exception(error), MessageBoxButton.OK, MessageBoxImage.Information);
                DialogService.ShowDialog(messageBoxVm);
                return;
            }
            PayOffInfoCashier payOffInfoCashier = (PayOffInfoCashier)(obj as ListBoxItem).DataContext;
            DateTime? fromDate = payOffInfoCashier.FromDate;
            DateTime? toDate = payOffInfoCashier.ToDate;
            PayOffInfoCashierVM manualGroupingVm = new PayOffInfoCashierVM(PayOffInfo.GetListPayOffCashierDetails(payOffInfoCashier.Id), payOffInfoCashier, null, true, fromDate, toDate);
            manualGroupingVm.DialogService = DialogService;
            var dlgRes = DialogMultiViewService.ShowDialog<PayOffInfoCashierVM>(manualGroupingVm,
                      Dialog.DialogMultiView.Mode.Edit);
            if (dlgRes != null)
            {
                if (dlgRes.Value == true)
                {
                    try
                    {
                        Create(manualGroupingVm);
                    }
                    catch (Exception exc)
                    {
                        MessageBoxVm messageBoxVm = new MessageBoxVm("خطا", exc, MessageBoxButton.YesNo, MessageBoxImage.Error);
                        DialogService.ShowDialog(messageBoxVm);
                    }
                }
                else
                {
                    LoadRelatedInfos();
                }
            }

        }
        /// <summary>
        /// The details are fetched before the confirmation question is asked. On Yes, a
        /// PayOffInfoCashierVM is built for the selected header and PrintReport is called on it
        /// without showing the editor. A No or dismissed answer prints nothing.
        /// </summary>
        private void PrintPayOffCashier(object obj)
        {
            string error = "";
            if (!PayOffPermissions.CanPrint(out error))
            {
                MessageBoxVm messageBoxVm = new MessageBoxVm("هشدار", new Exception(error), MessageBoxButton.OK, MessageBoxImage.Information);
                DialogService.ShowDialog(messageBoxVm);
                return;
            }
            PayOffInfoCashier payOffInfoCashier = (PayOffInfoCashier)(obj as ListBoxItem).DataContext;
            var payOffInfo = PayOffInfo.GetListPayOffCashierDetails(payOffInfoCashier.Id);
            MessageBoxVm questionMessageBox = new MessageBoxVm("سوال", new Exception("آیا مایل به چاپ مجدد صندوق هستید؟"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            bool? showHelp = DialogService.ShowDialog(questionMessageBox);
            if (!showHelp.GetValueOrDefault())
                return;
            PayOffInfoCashierVM manualGroupingVm = new PayOffInfoCashierVM(payOffInfo, payOffInfoCashier, null, true, payOffInfoCashier.FromDate, payOffInfoCashier.ToDate);
            manualGroupingVm.PrintReport();
        }
        public GenericAlwaysOnCommand<object> EditPayOffCashierCommand { get; set; }
        public GenericAlwaysOnCommand<object> PrintPayOffCashierCommand { get; set; }
        public ObservableCollection<PayOffInfoCashier> PayOffInfoCashiers { get { return _discountRows; } }

        public int FromDate
        {
            get { return (int)GetValue(FromDateProperty); }
            set { SetValue(FromDateProperty, value); }
        }
        public int ToDate
        {
            get { return (int)GetValue(ToDateProperty); }
            set { SetValue(ToDateProperty, value); }
        }

    }
}
