using System.Collections.Generic;
using System.Windows;
using Zennenex.POS.Console.ViewModel;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Console.View
{
    /// <summary>
    /// The console's main window; its DataContext is the ConsoleWindowVm the start creates.
    /// </summary>
    public partial class ConsoleWindow : Window
    {
        public ConsoleWindow()
        {
            InitializeComponent();
            // The saloon page reaches its view through SaloonPageVm.View.
            DataContextChanged += (s, e) =>
            {
                var vm = DataContext as ConsoleWindowVm;
                if (vm != null && vm.SaloonPage != null) vm.SaloonPage.View = new SaloonView(vm.SaloonPage);
            };
        }

        /// <summary>
        /// Pays the order page's current invoice through ConsoleWindowVm.PayOffInvoices (the payment form).
        /// </summary>
        private void PayOffInvoices_Click(object sender, RoutedEventArgs e)
        {
            var vm = (ConsoleWindowVm)DataContext;
            vm.PayOffInvoices(new List<Facture> { vm.OrderPage.CurrentOrder.Model });
        }
    }
}
