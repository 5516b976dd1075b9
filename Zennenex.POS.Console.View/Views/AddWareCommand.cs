using System;
using System.Windows.Input;
using Zennenex.POS.Console.ViewModel;
using Zennenex.POS.Console.ViewModel.Order.Menu;

namespace Zennenex.POS.Console.View
{
    /// <summary>
    /// The menu's ware button: adds the ware (the parameter) to the order page's current order
    /// through OrderPageVm.AddFoodToCurrentOrder, as a scanned barcode does.
    /// </summary>
    public class AddWareCommand : ICommand
    {
        public event EventHandler CanExecuteChanged
        {
            add { CommandManager.RequerySuggested += value; }
            remove { CommandManager.RequerySuggested -= value; }
        }

        public bool CanExecute(object parameter)
        {
            return parameter is FoodVm;
        }

        public void Execute(object parameter)
        {
            ConsoleWindowVm.Instance.OrderPage.AddFoodToCurrentOrder((FoodVm)parameter);
        }
    }
}
