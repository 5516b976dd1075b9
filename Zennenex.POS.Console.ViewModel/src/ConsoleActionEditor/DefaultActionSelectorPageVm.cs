/*
 * Backs a dialog for picking one default action among those whose ServiceType matches the console
 * mode captured at construction. Unlike the list page, its collection belongs to each instance and
 * stays empty until GetDefaultActions fills it from ConsoleWindowVm.Instance.DefaultActions.
 * SelectedDefaultActions holds the chosen item, and CloseCommand closes the dialog with a cancel
 * result.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Console.ViewModel.ConsoleActionPanel;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.ViewModel;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.ConsoleActionEditor
{
    public class DefaultActionSelectorPageVm : DependencyObject, IDialogCloseRequested
    {
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
        public void RaiseCloseRequested(bool? dialogResult)
        {
            if (CloseRequested != null)
                CloseRequested(this, new DialogCloseRequestedEventArgs(dialogResult));
        }
        public DefaultActionSelectorPageVm()
        {
            CurrentConsoleMode = ConsoleWindowVm.Instance.ConsoleMode;
            this.CloseCommand = DialogActionCommand.CreateCancelCommand(this);
        }
        public ConsoleMode CurrentConsoleMode { get; set; }
        public DialogActionCommand CloseCommand { get; set; }
        /// <summary>
        /// Has the same name as the list page's property, but it is registered on this type, so the
        /// two stay separate.
        /// </summary>
        public static readonly DependencyProperty SelectedDefaultActionsProperty =
                           DependencyProperty.Register("SelectedDefaultActions",
                           typeof(DefaultActionVm),
                           typeof(DefaultActionSelectorPageVm));

        public DefaultActionVm SelectedDefaultActions
        {
            get { return (DefaultActionVm)GetValue(SelectedDefaultActionsProperty); }
            set { SetValue(SelectedDefaultActionsProperty, value); }
        }

        private ObservableCollection<DefaultActionVm> defaultActions = new ObservableCollection<DefaultActionVm>();
        public ObservableCollection<DefaultActionVm> DefaultActions
        {
            get { return defaultActions; }
        }

        /// <summary>
        /// Filters by the mode stored at construction. A console mode change made later is picked
        /// up only by a new instance. The collection is cleared in place so bindings stay attached.
        /// </summary>
        public void GetDefaultActions()
        {
            defaultActions.Clear();
            var listDefaults = ConsoleWindowVm.Instance.DefaultActions.Where(a => a.ServiceType == CurrentConsoleMode).ToList();
            foreach (var item in listDefaults)
            {
                defaultActions.Add(item);
            }
        }
    }
}
