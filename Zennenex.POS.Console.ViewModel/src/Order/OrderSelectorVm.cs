using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Order
{
    /// <summary>
    /// The console's order selector panel (ConsoleWindowVm.OrderSelector).
    /// </summary>
    public class OrderSelectorVm : DependencyObject
    {
    }
}
