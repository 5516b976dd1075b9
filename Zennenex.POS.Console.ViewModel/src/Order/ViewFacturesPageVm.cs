using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.SettingController.Business.Services;
using Zennenex.POS.ViewModel;

namespace Zennenex.POS.Console.ViewModel.Order
{
    /// <summary>
    /// Page of the stored invoices between two dates, loaded page by page: the chosen one can be
    /// edited through the order page's EditOrder action, printed, or printed with others as one
    /// combined invoice.
    /// </summary>
    public class ViewFacturesPageVm : DependencyObject, IDialogCloseRequested
    {
        #region Event
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }

        //برای باز کردن فرم نهایی نمایش فاکتور تلفیقی
        public event EventHandler<object> IntegratedInvoicePrint;

        public event DelegatePrintInvoiceEventHandler PrintInvoiceEventHandler;

        public delegate bool DelegatePrintInvoiceEventHandler(object sender, EventArgs args);
        #endregion

        #region Dependency Properties
        public static readonly DependencyProperty IsViewFacturePageVisibleProperty =
            DependencyProperty.Register(nameof(IsViewFacturePageVisible), typeof(bool), typeof(ViewFacturesPageVm), new PropertyMetadata(false));

        public static readonly DependencyProperty SelectedOrderProperty =
            DependencyProperty.Register(nameof(SelectedOrder), typeof(OrderVm), typeof(ViewFacturesPageVm), new PropertyMetadata(null));

        public static readonly DependencyProperty FromDateProperty =
            DependencyProperty.Register(nameof(FromDate), typeof(DateTime), typeof(ViewFacturesPageVm), new PropertyMetadata(DateTime.Today));

        public static readonly DependencyProperty ToDateProperty =
            DependencyProperty.Register(nameof(ToDate), typeof(DateTime), typeof(ViewFacturesPageVm), new PropertyMetadata(DateTime.Today.AddDays(1)));
        #endregion

        #region Field
        private readonly IDialogService _dialogService;
        private readonly ObservableCollection<OrderVm> _orders = new ObservableCollection<OrderVm>();
        public int _pageSize = 42;
        public int _pageIndex;
        #endregion

        public ViewFacturesPageVm(IDialogService dialogService)
        {
            _dialogService = dialogService;
            SearchCommand = new AlwaysOnCommand(Search);
            NextPageCommand = new AlwaysOnCommand(NextPage);
            PrintInvoiceCommand = new AlwaysOnCommand(PrintInvoice);
            IntegratedPrintCommand = new AlwaysOnCommand(IntegratedPrint);
            ClosePageCommand = new AlwaysOnCommand(ClosePage);
            // The order page's own EditOrder action edits the invoice chosen here.
            EditOrderCommand = ConsoleWindowVm.Instance.OrderPage.GetActionVm(ConsoleActionKind.EditOrder).Command;
            OkDialogCommand = DialogActionCommand.CreateOkCommand(this);
            CloseDialogCommand = DialogActionCommand.CreateCancelCommand(this);
        }

        #region Properties
        public DialogActionCommand OkDialogCommand { get; set; }

        public DialogActionCommand CloseDialogCommand { get; set; }

        public AlwaysOnCommand SearchCommand { get; set; }

        public AlwaysOnCommand NextPageCommand { get; set; }

        public AlwaysOnCommand PrintInvoiceCommand { get; set; }

        public AlwaysOnCommand IntegratedPrintCommand { get; set; }

        public AlwaysOnCommand ClosePageCommand { get; set; }

        public GenericCommand<OrderPageVm> EditOrderCommand { get; set; }

        public ObservableCollection<OrderVm> Orders { get { return _orders; } }

        public bool IsViewFacturePageVisible
        {
            get { return (bool)GetValue(IsViewFacturePageVisibleProperty); }
            set { SetValue(IsViewFacturePageVisibleProperty, value); }
        }

        public OrderVm SelectedOrder
        {
            get { return (OrderVm)GetValue(SelectedOrderProperty); }
            set { SetValue(SelectedOrderProperty, value); }
        }

        /// <summary>
        /// The invoice of the chosen row.
        /// </summary>
        public Facture SelectedItem
        {
            get { return SelectedOrder?.Model; }
        }

        public DateTime FromDate
        {
            get { return (DateTime)GetValue(FromDateProperty); }
            set { SetValue(FromDateProperty, value); }
        }

        public DateTime ToDate
        {
            get { return (DateTime)GetValue(ToDateProperty); }
            set { SetValue(ToDateProperty, value); }
        }
        #endregion

        #region Method
        /// <summary>
        /// Without the view-orders permission the page is not opened and the user is told why.
        /// </summary>
        public bool ValidationBeforeShowPage()
        {
            if (!BusinessLogic.Console.Permissions.Invoice.CanSeeViewOrder())
            {
                _dialogService.ShowDialog(new MessageBoxVm("خطا", new Exception("شما مجوز مشاهده فاکتورها را ندارید"), Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
                return false;
            }
            return true;
        }

        /// <summary>
        /// Loads the first page and sets the AllFactures header, which the edit and save actions
        /// read to find the invoice chosen here.
        /// </summary>
        public void ShowPage()
        {
            Search();
            ConsoleWindowVm.Instance.SetConsoleHeaderKind(ConsoleHeaderKind.AllFactures);
            ConsoleWindowVm.Instance.IsModalForm = true;
        }

        private void Search()
        {
            _pageIndex = 0;
            _orders.Clear();
            ClearValue(SelectedOrderProperty);
            ReloadFactures(_pageIndex);
        }

        private void NextPage()
        {
            // A page shorter than the page size was the last one.
            if (_orders.Count < (_pageIndex + 1) * _pageSize)
                return;
            _pageIndex++;
            ReloadFactures(_pageIndex);
        }

        /// <summary>
        /// A user without permission 60 sees only the invoices they registered.
        /// </summary>
        public void ReloadFactures(int index)
        {
            int? userId = BusinessLogic.Console.Permissions.Invoice.CanSeeOtherUserInvoices() ? (int?)null : CurrentSettings.CurrentUser.UserId;
            var factures = BusinessLogic.Console.Invoice.Invoice.GetFactures(FromDate, ToDate, null, null, null, null,
                null, null, false, null, index, _pageSize, null, null, userId, null, null);
            foreach (var facture in factures)
            {
                _orders.Add(OrderVm.CreateOrderVm(facture, ConsoleWindowVm.Instance.ConsoleMode, false));
            }
        }

        private void PrintInvoice()
        {
            if (SelectedOrder == null)
            {
                _dialogService.ShowDialog(new MessageBoxVm("خطا", new Exception("فاکتوری انتخاب نشده است"), Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
                return;
            }
            PrintInvoiceEventHandler?.Invoke(SelectedOrder, null);
            //بروز رسانی تعداد چاپ پیش فاکتور درجدول فاکتور
            SelectedOrder.PrintCount = SelectedOrder.Model.FacturePrintCount;
        }

        private void IntegratedPrint()
        {
            // The handler receives the models of all checked invoices as one list, to build a
            // single combined invoice.
            List<Facture> selected = _orders.Where(o => o.IsSelected).Select(o => o.Model).ToList();
            if (selected.Count == 0)
            {
                _dialogService.ShowDialog(new MessageBoxVm("خطا", new Exception("فاکتوری انتخاب نشده است"), Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
                return;
            }
            IntegratedInvoicePrint?.Invoke(this, selected);
        }

        private void ClosePage()
        {
            ConsoleWindowVm.Instance.SetConsoleHeaderKind();
            CloseDialogCommand.Execute();
        }
        #endregion
    }
}
