/*
 * Gives static code one entry point to the console window's dialog service. Initialize must be
 * called with the window view model before any ShowDialog, or the call fails with a null
 * reference.
 */
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Tools;

namespace Zennenex.POS.Console.ViewModel.ConsoleWindow
{
    public static class DialogBoxHelper
    {
        private static ConsoleWindowVm consoleWindowVm;
        public static void Initialize(ConsoleWindowVm consoleWindowVm)
        {
            DialogBoxHelper.consoleWindowVm = consoleWindowVm;
        }

        public static bool? ShowDialog<TViewModel>(TViewModel viewModel)
            where TViewModel : IDialogCloseRequested
        {
            return consoleWindowVm.DialogService.ShowDialog(viewModel);
        }
    }
}
