/*
 * Carries a dialog's nullable result to CloseRequested handlers. Creating an instance also clears
 * the console's modal flag when a console instance exists.
 */
namespace Zennenex.POS.Console.ViewModel.Dialog
{
    using System;
    
    public class DialogCloseRequestedEventArgs: EventArgs
    {
        public DialogCloseRequestedEventArgs(bool? dialogResult)
        {
            DialogResult = dialogResult;
            if (ConsoleWindowVm.Instance != null) ConsoleWindowVm.Instance.IsModalForm = false;

        }

        public bool? DialogResult { get; }
    }
}
