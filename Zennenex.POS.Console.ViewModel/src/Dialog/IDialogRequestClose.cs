/*
 * Lets a view model ask its hosting dialog to close by raising CloseRequested with an optional
 * dialog result.
 */
using System;

namespace Zennenex.POS.Console.ViewModel.Dialog
{
    public interface IDialogRequestClose
    {
        event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
    }

}
