using System;
using System.Windows.Input;
using Zennenex.POS.Console.ViewModel;
using Zennenex.POS.Console.ViewModel.Saloon;

namespace Zennenex.POS.Console.View
{
    /// <summary>
    /// The saloon page's move of invoices: the ticked invoices of the selected table go to the
    /// table given as the parameter, through SaloonPageVm.AssignInvoicesToTable.
    /// </summary>
    public class AssignInvoicesToTableCommand : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            var page = ConsoleWindowVm.Instance?.SaloonPage;
            return parameter is TableVm && page != null && page.SelectedTable != null && page.SelectedTable != parameter;
        }

        public void Execute(object parameter)
        {
            var page = ConsoleWindowVm.Instance.SaloonPage;
            page.AssignInvoicesToTable((TableVm)parameter, page.SelectedTable, true);
        }
    }
}
