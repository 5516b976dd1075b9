using System;
using System.Windows;
using Zennenex.POS.Console.ViewModel.Dialog;

namespace Zennenex.POS.Console.ViewModel.TempOrder
{
    /// <summary>
    /// Dialog in which the order page parks the current order as a temporary order; the
    /// Temporary action closes it through CancelDialogCommand once the order is stored.
    /// </summary>
    public class SaveTemporaryOrderVm : DependencyObject, IDialogCloseRequested
    {
        #region event

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }

        #endregion event

        public SaveTemporaryOrderVm()
        {
            CancelDialogCommand = DialogActionCommand.CreateCancelCommand(this);
        }

        public DialogActionCommand CancelDialogCommand { get; set; }
    }
}
