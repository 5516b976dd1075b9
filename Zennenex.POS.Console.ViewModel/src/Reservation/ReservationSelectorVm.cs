/*
 * Backs a dialog that lists reservations as orders and lets the user pick one, print it, delete it
 * (refunding any earnest money first) or close the dialog. ReloadReservation turns each stored
 * reservation, sorted by start date, into a Facture with its containers and then into an OrderVm,
 * filling Orders. A collection-changed handler keeps CountReservation equal to the size of that
 * list. Selecting an order puts a clone of it into the console's order page and switches the
 * console header to the invoice view. The constructor reads ConsoleWindowVm.Instance and its
 * OrderPage, so both must exist before this view model is built.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.BusinessLogic.Console.Permissions;
using Zennenex.POS.BusinessLogic.Console.Reservation;
using Zennenex.POS.Console.ViewModel.ConsoleActionPanel;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.PrintController;
using Zennenex.POS.LORVIROComponents.RecieptPaymentForm;
using Zennenex.POS.Security.Business.Shared;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.ViewModel;
using ReservationEntity = Zennenex.POS.Model.Sales.EntityModels.Reservation;
using MessageBoxButton = Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton;
using MessageBoxImage = Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using System.Windows.Forms;
using Services = Zennenex.POS.SettingController.Business.Services;
using Invoice = Zennenex.POS.BusinessLogic.Console.Invoice.Invoice;
using Zennenex.POS.Console.ViewModel.StateMachine;

namespace Zennenex.POS.Console.ViewModel.Reservation
{

    /// <summary>
    /// Derives from DependencyObject so that selection, count and visibility are dependency
    /// properties the view can bind to, and implements IDialogCloseRequested by raising
    /// CloseRequested with a dialog result.
    /// </summary>
    public class ReservationSelectorVm : DependencyObject, IDialogCloseRequested
    {
        #region Variables

        private ObservableCollection<OrderVm> _orders;
        private ObservableCollection<BaseActionVm> _reservationActions;

        #region Count Reservation
        /// <summary>
        /// Defaults to 0; the constructor seeds it from the stored total, and the Orders change
        /// handler overwrites it afterwards.
        /// </summary>
        public static readonly DependencyProperty CountReservationProperty = DependencyProperty.Register(
        nameof(CountReservation), typeof(int), typeof(ReservationSelectorVm), new PropertyMetadata(0));

        #endregion

        #endregion
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// The null-conditional call does nothing when no handler is subscribed; the OK and Cancel
        /// dialog commands are built around this instance.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }


        #region Properties

        /// <summary>
        ///   Returns the orders built from the reservations.
        /// </summary>
        public ObservableCollection<OrderVm> Orders
        {
            get
            {
                return _orders;
            }
        }

        /// <summary>
        /// Returns the reservation actions.
        /// </summary>
        public ObservableCollection<BaseActionVm> ReservationActions
        {
            get
            {
                return _reservationActions;
            }
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Commands are wired first, then the order list and its change handler, and only then is
        /// the count seeded, so the seeded value is not overwritten by an empty list.
        /// </summary>
        public ReservationSelectorVm()
        {
            PrintCommand = new AlwaysOnCommand(Print);
            DeleteCommand = new AlwaysOnCommand(Delete);
            CloseFrmCommand = new AlwaysOnCommand(CloseFrm);
            // Both commands are taken from the live order page, so that page must already hold
            // actions of these two kinds.
            ReserveOpenInvoiceCommand = ConsoleWindowVm.Instance.OrderPage.GetActionVm(ConsoleActionKind.OpenInvoice).Command;
            ReserveEditInvoiceCommand = ConsoleWindowVm.Instance.OrderPage.GetActionVm(ConsoleActionKind.EditInvoice).Command;
            _orders = new ObservableCollection<OrderVm>();
            // Hooked before any load, so every Clear and Add in ReloadReservation updates
            // CountReservation.
            _orders.CollectionChanged += _orders_CollectionChanged;
            OkDialogCommand = DialogActionCommand.CreateOkCommand(this);
            CancelDialogCommand = DialogActionCommand.CreateCancelCommand(this);
            // Until ReloadReservation runs, the count comes from the stored total rather than from
            // Orders, which is still empty here.
            CountReservation = BusinessLogic.Console.Reservation.Reservation.GetTotalReservation();

        }

        /// <summary>
        /// Clear raises a reset that sets the count to 0, and each later Add raises it by one; for
        /// example, loading three reservations ends at 3.
        /// </summary>
        private void _orders_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (_orders != null)
            {
                CountReservation = _orders.Count;
            }
        }


        #endregion
        public DialogActionCommand CancelDialogCommand { get; set; }
        public DialogActionCommand OkDialogCommand { get; set; }

        #region Methods

        /// <summary>
        /// Replaces only the backing field and raises no change notification; ReservationActions
        /// returns the new collection on its next read.
        /// </summary>
        public void ReloadActions(ObservableCollection<BaseActionVm> reservationActions)
        {
            _reservationActions = reservationActions;
        }

        /// <summary>
        /// Rebuilds Orders from every stored reservation in ascending FromDate order, marking each
        /// invoice as reserved and linking it by ReservationId.
        /// </summary>
        public void ReloadReservation()
        {
            // Clearing first makes a reload replace the list instead of appending to it.
            _orders.Clear();
            foreach (var reservation in BusinessLogic.Console.Reservation.Reservation.GetAll().OrderBy(a => a.FromDate).ToList())
            {
                var facture = new Facture();
                facture.Member = reservation.Member;
                facture.MemberId = reservation.MemberId;
                facture.Member = reservation.Member;
                facture.IsReserved = true;
                facture.ReservationId = reservation.Id;
                // The earnest money travels with the invoice; OkDeleteReserveAction later reads it
                // from the reservation model to decide whether a refund is needed.
                facture.EarnestMoneyPrice = reservation.EarnestMoney;
                facture.TaxPercent = Invoice.GetTaxPrice();
                foreach (var reservationContainer in reservation.ReservationContainers)
                {
                    // Positive reservation quantities are stored negated, so 3 becomes -3, while 0
                    // or an already negative quantity is copied unchanged.
                    var factureContainer = new FactureContainer
                    {
                        MenuId = reservationContainer.MenuId,
                        Quantity = reservationContainer.Quantity > 0 ? -1 * reservationContainer.Quantity : reservationContainer.Quantity,
                        WareId = reservationContainer.WareId,
                        Ware = reservationContainer.Ware
                    };

                    // The unit price is the menu-specific price when the ware has a menu container
                    // with the same MenuId; otherwise, including when the ware has no menu
                    // containers, it is the ware's own price.
                    if (reservationContainer.Ware.MenuContainers != null && reservationContainer.Ware.MenuContainers.Count > 0)
                    {
                        MenuContainer menuContainersForMenuId = reservationContainer.Ware.MenuContainers.FirstOrDefault(m => m.MenuId == reservationContainer.MenuId);
                        if (menuContainersForMenuId != null)
                        {
                            factureContainer.UnitPrice = menuContainersForMenuId.Price;
                        }
                        else
                        {
                            factureContainer.UnitPrice = reservationContainer.Ware.Price;
                        }
                    }
                    else
                    {
                        factureContainer.UnitPrice = reservationContainer.Ware.Price;

                    }
                    facture.FactureContainers.Add(factureContainer);
                }
                var consoleMode = ConsoleWindowVm.Instance.ConsoleMode;
                var orderVm = OrderVm.CreateOrderVm(facture, consoleMode, false);
                // The wrapper attached here is what Print, Delete and Edit use to reach the
                // reservation id and earnest money.
                orderVm.Reservation = new ReservationVM(reservation);
                _orders.Add(orderVm);
            }

        }

        /// <summary>
        /// Cancels through the dialog command, which raises CloseRequested with false, and then
        /// clears the console header kind.
        /// </summary>
        private void CloseFrm()
        {
            CancelDialogCommand.Execute();
            ConsoleWindowVm.Instance.SetConsoleHeaderKind(null);
        }
        /// <summary>
        /// Shows an error box and stops when nothing is selected; otherwise it prints by the
        /// selected reservation's id.
        /// </summary>
        private void Print()
        {
            if (SelectedOrder == null)
            {
                DialogBoxHelper.ShowDialog(
                   new MessageBoxVm("خطا", new Exception("هیچ رزروی انتخاب نشده است"), MessageBoxButton.OK, MessageBoxImage.Error));
                return;
            }

            NewInvoicePrintController.PrintReservation(SelectedOrder.Reservation.Model.Id);
        }
        private void Delete()
        {
            if (SelectedOrder == null)
            {
                DialogBoxHelper.ShowDialog(
                   new MessageBoxVm("خطا", new Exception("هیچ رزروی انتخاب نشده است"), MessageBoxButton.OK, MessageBoxImage.Error));
                return;
            }

            // ShowDialog returns a nullable bool, and only an explicit true goes on to deletion,
            // so No or a dismissed box leaves the reservation untouched.
            var result =
                    DialogBoxHelper.ShowDialog
                    (new MessageBoxVm("هشدار", new Exception("آیا از حذف رزرو مطمئن هستید"), MessageBoxButton.YesNo, MessageBoxImage.Question));
            if (result != null && (bool)result)
            {
                OkDeleteReserveAction();
            }
        }

        /// <summary>
        /// Assumes SelectedOrder is not null, which Delete checks before calling it.
        /// </summary>
        private void OkDeleteReserveAction()
        {
            // When earnest money was paid, a payment bill for exactly that cash amount must be
            // saved before deletion, moving it from the current user's account to the reservation
            // earnest money account from settings.
            if (SelectedOrder.Reservation.Model.EarnestMoney > 0)
            {
                var paymentBillFrm = new AddEditPaymentBillFrm();
                var sec = Controller.GetService<ISecurityService>();
                // GetValueOrDefault turns a missing account id into 0.
                paymentBillFrm.SetPayerAccount(sec.CurrentUser.AccountId.GetValueOrDefault());
                paymentBillFrm.SetRecieverAccount(Services.CurrentSettings.ReservationEarnestMoneyAccountId);
                paymentBillFrm.CanSelectPayerAccount = false;
                paymentBillFrm.CanSelectRecieverAccount = false;
                paymentBillFrm.CashPrice = SelectedOrder.Reservation.Model.EarnestMoney;
                paymentBillFrm.PaymentBillDescription = $"بابت ابطال قرارداد رزرو شماره {SelectedOrder.Reservation.Model.Id}";
                paymentBillFrm.SaveOnSaveButton = true;
                paymentBillFrm.ShowDialog();
                // If the user leaves the form without saving the bill, nothing is deleted.
                if (!paymentBillFrm.IsReceiptBillSaved)
                {
                    return;
                }
            }
            // The stored reservation is deleted before the row is removed, so a failing delete
            // leaves the list unchanged.
            BusinessLogic.Console.Reservation.Reservation.Delete(SelectedOrder.Reservation.Model.Id);
            Orders.Remove(SelectedOrder);
            // When rows remain, the first one becomes selected, which also refreshes the order
            // page through the SelectedOrder callback; on an empty list the selection is left as
            // it is.
            if (Orders.Count > 0)
            {
                SelectedOrder = Orders.First();
            }
        }
        /// <summary>
        /// Shows an error box when nothing is selected; otherwise it opens the console's
        /// reservation editor on a new ReservationVM built from the selected reservation.
        /// </summary>
        private void Edit()
        {
            if (SelectedOrder == null)
            {
                DialogBoxHelper.ShowDialog(
                   new MessageBoxVm("خطا", new Exception("هیچ رزروی انتخاب نشده است"), MessageBoxButton.OK, MessageBoxImage.Error));
                return;
            }
            var reservationVm = new ReservationVM(new ReservationEntity());
            // Called with the selected reservation's runtime type and with the selected
            // reservation and the new reservationVm as source and target.
            DeepClone.GetCopyOfType(SelectedOrder.Reservation, SelectedOrder.Reservation.GetType(),
                SelectedOrder.Reservation, reservationVm);
            // The model object itself is shared, so the editor works on the same entity the
            // selected order holds.
            reservationVm.Model = SelectedOrder.Reservation.Model;
            // Editor data is loaded before the reservation is assigned, and the ceremony type and
            // table are then set explicitly from the selected reservation.
            ConsoleWindowVm.Instance.ReservationEditor.LoadReservationData();
            ConsoleWindowVm.Instance.ReservationEditor.Reservation = reservationVm;
            ConsoleWindowVm.Instance.ReservationEditor.Reservation.ReservationCeremonyType = SelectedOrder.Reservation.ReservationCeremonyType;
            ConsoleWindowVm.Instance.ReservationEditor.Reservation.Table = SelectedOrder.Reservation.Table;
            ConsoleWindowVm.Instance.ReservationEditor.Invoice = null;
            var result = DialogBoxHelper.ShowDialog(ConsoleWindowVm.Instance.ReservationEditor);

            // Selection is cleared on either dialog result, and kept only when the dialog returns
            // null.
            if (result != null)
            {
                if ((bool)result)
                {
                    SelectedOrder = null;
                }
                else
                {
                    SelectedOrder = null;
                }
            }
        }
        #endregion

        #region Dependency Properties

        #region SelectedItemInvoiceVm

        public static readonly DependencyProperty SelectedItemInvoiceVmProperty = DependencyProperty.Register("SelectedItemInvoiceVm", typeof(OrderVm), typeof(ReservationSelectorVm), new PropertyMetadata(null));

        public OrderVm SelectedItemInvoiceVm
        {

            get
            {
                return (OrderVm)GetValue(SelectedItemInvoiceVmProperty);
            }
            set
            {
                SetValue(SelectedItemInvoiceVmProperty, value);
            }
        }

        public AlwaysOnCommand OpenInvoiceCommand { get; set; }
        /// <summary>
        /// Deletes the selected reservation
        /// </summary>
        public AlwaysOnCommand DeleteCommand { get; set; }
        /// <summary>
        /// Prints the selected reservation
        /// </summary>
        public AlwaysOnCommand PrintCommand { get; set; }
        /// <summary>
        /// Closes the form
        /// </summary>
        public AlwaysOnCommand CloseFrmCommand { get; set; }
        /// <summary>
        /// Set in the constructor from the order page's OpenInvoice action; the EditInvoice one
        /// below is taken the same way.
        /// </summary>
        public GenericCommand<OrderPageVm> ReserveOpenInvoiceCommand { get; set; }

        public GenericCommand<OrderPageVm> ReserveEditInvoiceCommand { get; set; }




        #endregion

        #region SelectedOrder

        /// <summary>
        /// On a non-null selection, a clone rather than the listed order is put on the order page,
        /// and the header switches to the invoice view; clearing the selection changes neither.
        /// </summary>
        public static readonly DependencyProperty SelectedOrderProperty = DependencyProperty.Register("SelectedOrder", typeof(OrderVm), typeof(ReservationSelectorVm), new PropertyMetadata(null, (d, e) =>
        {
            OrderVm newCurrency = (OrderVm)e.NewValue;
            if (newCurrency != null)
            {
                ConsoleWindowVm.Instance.OrderPage.CurrentOrder = newCurrency.Clone() as OrderVm;
                ConsoleWindowVm.Instance.SetConsoleHeaderKind(ConsoleHeaderKind.Facture);
            }
        }));

        /// <summary>
        /// Returns or sets the order selected by the user; a copy of it is shown in the order page.
        /// </summary>
        public OrderVm SelectedOrder
        {

            get
            {
                return (OrderVm)GetValue(SelectedOrderProperty);
            }
            set
            {
                SetValue(SelectedOrderProperty, value);
            }
        }
        #endregion

        #region IsVisible

        /// <summary>
        /// Defaults to false.
        /// </summary>
        public static readonly DependencyProperty IsVisibleProperty = DependencyProperty.Register("IsVisible", typeof(bool), typeof(ReservationSelectorVm),
            new PropertyMetadata(false));

        /// <summary>
        /// Indicates whether the UserControl is currectly visibile.
        /// </summary>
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

        #endregion

        #endregion

        #region Validation
        /// <summary>
        /// Shows an error box and then throws, so callers must catch the exception to stop their
        /// own flow when no invoice is selected.
        /// </summary>
        public void Validations()
        {
            if (SelectedOrder == null)
            {
                DialogBoxHelper.ShowDialog(
                   new MessageBoxVm("خطا", new Exception("فاکتوری انتخاب نشده است"), MessageBoxButton.OK, MessageBoxImage.Error));
                throw new Exception("فاکتوری انتخاب نشده است");
            }
        }
        #endregion

        #region Permissions

        /// <summary>
        /// Reflects the list size after any change to Orders, and the stored total before that.
        /// </summary>
        public int CountReservation
        {
            get { return (int)GetValue(CountReservationProperty); }
            set { SetValue(CountReservationProperty, value); }
        }
        /// <summary>
        /// Both permission flags are queried again on every read and are not cached.
        /// </summary>
        public bool CanEditReservation => BusinessLogic.Console.Permissions.Reservation.CanEditReservation();
        public bool CanDeleteReservation => BusinessLogic.Console.Permissions.Reservation.CanDeleteReservation();


        #endregion

    }
}
