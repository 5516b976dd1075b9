/*
 * Backs a dialog for editing a table's guest count. The view binds to TableName and GuestCount,
 * and the increase and decrease commands step GuestCount between 0 and 100. Save writes the count
 * to an existing invoice only when the console is not on the order page. It then enables the
 * console's save-order button and runs the OK dialog command. Cancel runs the cancel dialog
 * command, and the chained constructors create every command before any property is set.
 */
using System;
using System.Windows;
using Zennenex.POS.BusinessLogic.Console.Invoice;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.ViewModel;

namespace Zennenex.POS.Console.ViewModel.Member
{
    public class GuestCountEditorPageVm : DependencyObject, IDialogCloseRequested
    {
        #region event

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// Passes the given result to any attached handler; with no handler attached nothing
        /// happens.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }

        #endregion event

        #region constructor

        public GuestCountEditorPageVm() : base()
        {
            // Both dialog commands are created with this instance, and Save and Cancel finish the
            // dialog only through them.
            OkCommand = DialogActionCommand.CreateOkCommand(this);
            CloseCommand = DialogActionCommand.CreateCancelCommand(this);
            CancelCommand = new AlwaysOnCommand(Cancel);
            SaveCommand = new AlwaysOnCommand(Save);
            IncreaseGuestCountCommand = new AlwaysOnCommand(IncreaseGuestCount);
            DecreaseGuestCountCommand = new AlwaysOnCommand(DecreaseGuestCount);
        }

        public GuestCountEditorPageVm(string tableName, int guestCount) : this()
        {
            TableName = tableName;
            GuestCount = guestCount;
        }
        /// <summary>
        /// Facture is read only by Save; with the two-argument constructor it stays null and Save
        /// never writes to an invoice.
        /// </summary>
        public GuestCountEditorPageVm(string tableName, Facture facture, int guestCount) : this()
        {
            TableName = tableName;
            Facture = facture;
            GuestCount = guestCount;
        }

        #endregion constructor

        #region command

        public AlwaysOnCommand DecreaseGuestCountCommand { get; set; }
        public AlwaysOnCommand IncreaseGuestCountCommand { get; set; }
        public AlwaysOnCommand CancelCommand { get; set; }

        public DialogActionCommand CloseCommand { get; set; }
        public DialogActionCommand OkCommand { get; set; }
        public AlwaysOnCommand SaveCommand { get; set; }

        #endregion command

        #region dependency property

        public static readonly DependencyProperty TableNameProperty =
          DependencyProperty.Register(nameof(TableName), typeof(string), typeof(GuestCountEditorPageVm),
              new PropertyMetadata(""));

        public static readonly DependencyProperty GuestCountProperty =
            DependencyProperty.Register(nameof(GuestCount), typeof(int), typeof(GuestCountEditorPageVm),
                new PropertyMetadata(0));

        public Facture Facture { get; set; }
        #endregion dependency property

        #region property

        public string TableName
        {
            get { return (string)GetValue(TableNameProperty); }
            set { SetValue(TableNameProperty, value); }
        }

        public int GuestCount
        {
            get { return (int)GetValue(GuestCountProperty); }
            set { SetValue(GuestCountProperty, value); }
        }

        #endregion property

        #region method

        private void DecreaseGuestCount()
        {
            // Stops at exactly 0. The setter and constructors do not clamp, so the bounds hold
            // only for values that start inside them.
            if (GuestCount != 0) GuestCount--;
        }

        private void IncreaseGuestCount()
        {
            // Stops at exactly 100: 99 becomes 100, and a further press leaves it at 100.
            if (GuestCount != 100) GuestCount++;
        }

        private void Save()
        {
            // The page check compares exact types, so a subclass of OrderPageVm still takes the
            // invoice branch. A null Facture, or one whose Id is 0, is never written.
            if ( ConsoleWindowVm.Instance.CurrentPage.GetType() != typeof(OrderPageVm) && Facture != null && Facture.Id != 0 )
            {
                Invoice.FactureUpdateGuest(Facture, GuestCount);
            }
            // Runs whether or not the invoice was written, and always before OkCommand.
            ConsoleWindowVm.Instance.SetButtonSaveOrderState(true);
            OkCommand.Execute();
        }

        private void Cancel()
        {
            CloseCommand.Execute();
        }
        #endregion method
    }
}
