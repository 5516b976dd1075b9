using Microsoft.Win32;
using Zennenex.POS.Business;
using Zennenex.POS.ViewModel;
using Zennenex.POS.Console.ViewModel.Order;
using Zennenex.POS.Model;
using Zennenex.POS.Model.Enums;
using Zennenex.POS.PrintController;
using Zennenex.POS.LORVIROComponents;
using Zennenex.POS.Security.Business;
using Zennenex.POS.SettingController.Business;
using System;
using System.Windows;
using System.Security.Cryptography.X509Certificates;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.Infrastructure;
using System.Windows.Controls;

namespace Zennenex.POS.Console.ViewModel.Saloon
{
    /// <summary>
    /// Closable panel for one order's details on a table; the view shows it while IsVisible is
    /// true.
    /// </summary>
    public class OrderDetailsTableVm : DependencyObject
    {

        /// <summary>
        /// The close command is always enabled, so the panel can be dismissed in any state.
        /// </summary>
        public OrderDetailsTableVm()
        {
            CloseCommand = new AlwaysOnCommand(Close);
        }

        /// <summary>
        /// Closing only hides the panel; SelectedTable and SelectedOrder keep their values for when
        /// it is shown again.
        /// </summary>
        private void Close()
        {
            IsVisible = false;
        }

        public AlwaysOnCommand CloseCommand { get; set; }

        /// <summary>
        /// Starts false, so a new panel stays hidden until the owner sets it visible.
        /// </summary>
        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsVisible.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.Register("IsVisible", typeof(bool), typeof(OrderDetailsTableVm), new PropertyMetadata(false));

        /// <summary>
        /// Defaults to false, so the back button appears only when the owner sets this.
        /// </summary>
        public bool HasBackButtom
        {
            get { return (bool)GetValue(HasBackButtomProperty); }
            set { SetValue(HasBackButtomProperty, value); }
        }

        // Using a DependencyProperty as the backing store for HasBackButtom.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty HasBackButtomProperty =
            DependencyProperty.Register("HasBackButtom", typeof(bool), typeof(OrderDetailsTableVm), new PropertyMetadata(false));


        /// <summary>
        /// Dependency properties let the view rebind when the owner swaps the table or order while
        /// the panel is open.
        /// </summary>
        public TableVm SelectedTable
        {
            get { return (TableVm)GetValue(SelectedTableProperty); }
            set { SetValue(SelectedTableProperty, value); }
        }

        // Using a DependencyProperty as the backing store for SelectedTable.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectedTableProperty =
            DependencyProperty.Register("SelectedTable", typeof(TableVm), typeof(OrderDetailsTableVm), new PropertyMetadata(null));




        public OrderVm SelectedOrder
        {
            get { return (OrderVm)GetValue(SelectedOrderProperty); }
            set { SetValue(SelectedOrderProperty, value); }
        }

        // Using a DependencyProperty as the backing store for SelectedOrder.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectedOrderProperty =
            DependencyProperty.Register("SelectedOrder", typeof(OrderVm), typeof(OrderDetailsTableVm), new PropertyMetadata(null));
    }
}
