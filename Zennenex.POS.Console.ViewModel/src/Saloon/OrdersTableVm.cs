/*
 * Holds the visibility flag and the selected table for a panel, as dependency properties that a
 * view can bind to and react to. The panel starts hidden because IsVisible defaults to false.
 * CloseCommand hides it again. Nothing here sets IsVisible to true, so callers show the panel by
 * setting it themselves.
 */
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

namespace Zennenex.POS.Console.ViewModel.Saloon
{
    public class OrdersTableVm : DependencyObject
    {
        /// <summary>
        /// Only the command is set up here, so both properties start at their registered defaults:
        /// false and null.
        /// </summary>
        public OrdersTableVm()
        {
            CloseCommand = new AlwaysOnCommand(Close);
        }

        private void Close()
        {
            IsVisible = false;
        }

        public AlwaysOnCommand CloseCommand { get; set; }

        /// <summary>
        /// Bound visibility flag. Close writes false to it, and the view is expected to follow the
        /// binding.
        /// </summary>
        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        // Using a DependencyProperty as the backing store for IsVisible.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.Register("IsVisible", typeof(bool), typeof(OrdersTableVm), new PropertyMetadata(false));

        /// <summary>
        /// Backed by SelectedTableProperty with a null default. It stays null until a caller
        /// assigns a table.
        /// </summary>
        public TableVm SelectedTable
        {
            get { return (TableVm)GetValue(SelectedTableProperty); }
            set { SetValue(SelectedTableProperty, value); }
        }

        // Using a DependencyProperty as the backing store for SelectedTable.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty SelectedTableProperty =
            DependencyProperty.Register("SelectedTable", typeof(TableVm), typeof(OrdersTableVm), new PropertyMetadata(null));



    }
}
