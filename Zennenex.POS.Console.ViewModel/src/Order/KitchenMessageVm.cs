using System;
using System.Windows;
using Zennenex.POS.Console.ViewModel.Dialog;

namespace Zennenex.POS.Console.ViewModel.Order
{
    /// <summary>
    /// Dialog over the current order's notes for the kitchen and the courier (descriptions, name,
    /// delivery time, kitchen description, address, phone). The view edits the order directly; the
    /// caller keeps the edits on OK and restores them from the order's model otherwise.
    /// </summary>
    public class KitchenMessageVm : DependencyObject, IDialogCloseRequested
    {
        #region event

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }

        #endregion event

        public KitchenMessageVm(OrderVm order)
        {
            Order = order;
            OkDialogCommand = DialogActionCommand.CreateOkCommand(this);
            CancelDialogCommand = DialogActionCommand.CreateCancelCommand(this);
        }

        public OrderVm Order { get; private set; }

        public DialogActionCommand OkDialogCommand { get; set; }

        public DialogActionCommand CancelDialogCommand { get; set; }
    }
}
