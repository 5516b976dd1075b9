using System.Collections.Generic;
using System.Windows;
using Zennenex.POS.Console.ViewModel;
using Zennenex.POS.Console.ViewModel.ConsoleActionEditor;
using Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView;
using Zennenex.POS.Console.ViewModel.Discounts;
using Zennenex.POS.Console.ViewModel.Grouping.MemberGrouping;
using Zennenex.POS.Console.ViewModel.Grouping.WareGrouping;
using Zennenex.POS.Console.ViewModel.PayOff;
using Zennenex.POS.Grouping.WareGrouping.ViewModel;
using Zennenex.POS.Grouping.WareGrouping.ViewModel.SmartGroup;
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

        /// <summary>
        /// The multi-view dialog service App creates over this window (the group, discount and cashier
        /// settlement pages show their dialogs through it).
        /// </summary>
        public IDialogMultiViewService DialogMultiViewService { get; set; }

        private void GroupingWarePage_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new GroupingWarePageVm { DialogService = Vm.DialogService, DialogMultiViewService = DialogMultiViewService });
        }

        private void ManualWareGroups_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new ManualWareGroupsListVm { DialogService = Vm.DialogService, DialogMultiViewService = DialogMultiViewService });
        }

        private void SmartWareGroups_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new SmartWareGroupsListVm { DialogService = Vm.DialogService, DialogMultiViewService = DialogMultiViewService });
        }

        /// <summary>The member groups page: its manual and smart group lists open their dialogs themselves.</summary>
        private void MemberGroupingPage_Click(object sender, RoutedEventArgs e)
        {
            var page = new MemberGroupingPageVm { DialogMultiViewService = DialogMultiViewService };
            page.ManaulGroupList.DialogService = Vm.DialogService;
            page.ManaulGroupList.DialogMultiViewService = DialogMultiViewService;
            page.SmartGroupList.DialogService = Vm.DialogService;
            page.SmartGroupList.DialogMultiViewService = DialogMultiViewService;
            ShowPage(page);
        }

        private void Discounts_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new DiscountVm { DialogService = Vm.DialogService, DialogMultiViewService = DialogMultiViewService });
        }

        private void PayOffInfoCashierReport_Click(object sender, RoutedEventArgs e)
        {
            ShowPage(new PayOffInfoCashierReportVM { DialogService = Vm.DialogService, DialogMultiViewService = DialogMultiViewService });
        }

        /// <summary>The console mode's default actions, a dialog page (its Cancel closes it), filled as it reloads itself.</summary>
        private void DefaultActionList_Click(object sender, RoutedEventArgs e)
        {
            var page = new DefaultActionListPageVm();
            page.GetDefaultActionsWithConsoleMode();
            Vm.DialogService.ShowDialog(page);
        }

        private ConsoleWindowVm Vm => (ConsoleWindowVm)DataContext;

        /// <summary>Shows a page in a DialogWindow over the console; the page is shown through its template.</summary>
        private void ShowPage(DependencyObject page)
        {
            new DialogWindow { DataContext = page, Owner = this }.ShowDialog();
        }
    }
}
