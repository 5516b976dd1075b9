/*
 * Contract by which a view model signals closing: a CloseRequested event, and RaiseCloseRequested,
 * which takes the nullable dialog result.
 */
using System;

namespace Zennenex.POS.Console.ViewModel.Dialog
{
    public interface IDialogCloseRequested
    {
        event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        void RaiseCloseRequested(bool? dialogResult);
    }
}
