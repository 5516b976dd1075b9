using System;
using System.Collections.ObjectModel;
using System.Windows;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.ViewModel;

namespace Zennenex.POS.Console.ViewModel.TempOrder
{
    /// <summary>
    /// Page of the parked (temporary) orders: lists them, hands the chosen one to the console
    /// through SelectedItemPendingTempOrdersEventHandler, and holds the counters shown on the
    /// console's temporary-order buttons.
    /// </summary>
    public class TempOrderPageVm : DependencyObject, IDialogCloseRequested
    {
        #region Event
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }

        /// <summary>
        /// Raised before the OK close, so handlers can still read SelectedTempOrder.
        /// </summary>
        public event EventHandler SelectedItemPendingTempOrdersEventHandler;
        #endregion

        #region Dependency Properties
        public static readonly DependencyProperty SelectedTempOrderProperty =
            DependencyProperty.Register(nameof(SelectedTempOrder), typeof(OrderVm), typeof(TempOrderPageVm), new PropertyMetadata(null));

        /// <summary>
        /// ShowTemporaryOrders never updates the counters; they keep whatever the caller last set,
        /// starting at 0.
        /// </summary>
        public static readonly DependencyProperty CountDeliveryTemporaryOrdersProperty =
            DependencyProperty.Register(nameof(CountDeliveryTemporaryOrders), typeof(int), typeof(TempOrderPageVm), new PropertyMetadata(0));

        public static readonly DependencyProperty CountSaloonAndFastfoodTemporaryOrdersProperty =
            DependencyProperty.Register(nameof(CountSaloonAndFastfoodTemporaryOrders), typeof(int), typeof(TempOrderPageVm), new PropertyMetadata(0));
        #endregion

        /// <summary>
        /// Only cleared and refilled, never replaced, so bindings to TempOrders keep the same
        /// collection.
        /// </summary>
        private readonly ObservableCollection<OrderVm> _tempOrders = new ObservableCollection<OrderVm>();

        public TempOrderPageVm()
        {
            SelectedItemPendingTempOrdersCommand = new AlwaysOnCommand(OnSelectedItemPendingTempOrders);
            ClosePageCommand = new AlwaysOnCommand(ClosePage);
            OkDialogCommand = DialogActionCommand.CreateOkCommand(this);
            CancelDialogCommand = DialogActionCommand.CreateCancelCommand(this);
        }

        #region Properties
        public DialogActionCommand OkDialogCommand { get; set; }

        public DialogActionCommand CancelDialogCommand { get; set; }

        public AlwaysOnCommand SelectedItemPendingTempOrdersCommand { get; set; }

        public AlwaysOnCommand ClosePageCommand { get; set; }

        /// <summary>
        /// The getter is read-only, but callers can still add and remove items.
        /// </summary>
        public ObservableCollection<OrderVm> TempOrders { get { return _tempOrders; } }

        public OrderVm SelectedTempOrder
        {
            get { return (OrderVm)GetValue(SelectedTempOrderProperty); }
            set { SetValue(SelectedTempOrderProperty, value); }
        }

        public int CountDeliveryTemporaryOrders
        {
            get { return (int)GetValue(CountDeliveryTemporaryOrdersProperty); }
            set { SetValue(CountDeliveryTemporaryOrdersProperty, value); }
        }

        public int CountSaloonAndFastfoodTemporaryOrders
        {
            get { return (int)GetValue(CountSaloonAndFastfoodTemporaryOrdersProperty); }
            set { SetValue(CountSaloonAndFastfoodTemporaryOrdersProperty, value); }
        }
        #endregion

        #region Method
        /// <summary>
        /// Reloads every stored temporary order and sets the TemporaryOrders header, which the
        /// edit and save actions read to find the order being edited.
        /// </summary>
        public void ShowTemporaryOrders()
        {
            // Clear first so a second call does not list each stored order twice.
            _tempOrders.Clear();
            foreach (var tempOrder in BusinessLogic.Console.TempOrder.TempOrder.GetAll())
            {
                var order = OrderVm.CreateOrderVmFromTempOrder(tempOrder);
                // Items are filled before the order enters the bound list.
                order.FillOrderItemVMFromModel();
                _tempOrders.Add(order);
            }
            ConsoleWindowVm.Instance.SetConsoleHeaderKind(ConsoleHeaderKind.TemporaryOrders);
        }

        private void OnSelectedItemPendingTempOrders()
        {
            // With nothing selected, no event is raised and the dialog stays open.
            if (SelectedTempOrder != null)
            {
                SelectedItemPendingTempOrdersEventHandler?.Invoke(this, EventArgs.Empty);
                // The chosen order now stands on the order page, so the list closes; the
                // TemporaryOrders header stays for the save that follows.
                OkDialogCommand.Execute();
            }
        }

        private void ClosePage()
        {
            // Called without a kind, unlike the selection path, which leaves the TemporaryOrders
            // header in place.
            ConsoleWindowVm.Instance.SetConsoleHeaderKind();
            CancelDialogCommand.Execute();
        }
        #endregion
    }
}
