/*
 * Backs a dialog that lists the default actions for the console's current mode. The mode is read
 * from ConsoleWindowVm.Instance at construction. The list shown is a filtered copy of that
 * window's DefaultActions, held in a static collection that every instance shares. Add opens a
 * DefaultActionEditorVm over a new empty default action and, on an OK result, registers it through
 * the shared ActionManager and reloads. Edit opens the same editor on an existing item. Remove
 * asks for confirmation, deletes the item and reloads.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.ConsoleActionPanel;
using Zennenex.POS.Console.ViewModel.Company;
using Zennenex.POS.Console.ViewModel.ConsoleActionPanel;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Entity;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using MessageBoxButton = Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton;
using MessageBoxImage = Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage;
using ConsoleAction = Zennenex.POS.BusinessLogic.Console.ConsoleActionPanel.ConsoleAction;
using ConsoleDefaultAction = Zennenex.POS.Model.Sales.EntityModels.ConsoleDefaultAction;

namespace Zennenex.POS.Console.ViewModel.ConsoleActionEditor
{
    public class DefaultActionListPageVm : DependencyObject, IDialogCloseRequested
    {
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
        public void RaiseCloseRequested(bool? dialogResult)
        {
            if (CloseRequested != null)
                CloseRequested(this, new DialogCloseRequestedEventArgs(dialogResult));
        }
        /// <summary>
        /// The initializer reads the static manager when the object is built, so the console window
        /// must have set it first.
        /// </summary>
        private readonly ActionManager actionManager = ConsoleWindowVm._actionManager;

        public DefaultActionListPageVm()
        {
            CurrentConsoleMode = ConsoleWindowVm.Instance.ConsoleMode;
            this.CancelCommand = DialogActionCommand.CreateCancelCommand(this);
            // Each new instance replaces the shared static collection, which starts empty. The
            // constructor does not fill it, so GetDefaultActionsWithConsoleMode must be called
            // first.
            defaultActions = new ObservableCollection<DefaultActionVm>();

            RemoveDefaultActionCommand = new GenericAlwaysOnCommand<DefaultActionVm>(RemoveDefaultAction);
            AddDefaultActionCommand = new AlwaysOnCommand(AddDefaultAction);
            EditDefaultActionCommand = new GenericAlwaysOnCommand<DefaultActionVm>(EditDefaultAction);
        }
        public AlwaysOnCommand AddDefaultActionCommand { get; set; }
        public GenericAlwaysOnCommand<DefaultActionVm> EditDefaultActionCommand { get; set; }
        public DialogActionCommand CancelCommand { get; set; }

        public GenericAlwaysOnCommand<DefaultActionVm> RemoveDefaultActionCommand { get; set; }
        public ConsoleMode CurrentConsoleMode { get; set; }

        private static ObservableCollection<DefaultActionVm> defaultActions;
        public static ObservableCollection<DefaultActionVm> DefaultActions
        {
            get { return defaultActions; }
        }
        public static readonly DependencyProperty SelectedDefaultActionsProperty =
                            DependencyProperty.Register("SelectedDefaultActions",
                            typeof(DefaultActionVm),
                            typeof(DefaultActionListPageVm));

        public DefaultActionVm SelectedDefaultActions
        {
            get { return (DefaultActionVm)GetValue(SelectedDefaultActionsProperty); }
            set { SetValue(SelectedDefaultActionsProperty, value); }
        }

        /// <summary>
        /// The editor works on the passed item itself. No result is checked and no reload happens
        /// here.
        /// </summary>
        private void EditDefaultAction(DefaultActionVm obj)
        {
            DefaultActionEditorVm diag = new DefaultActionEditorVm(obj);
            diag.ResetDefaultActionStepByConsoleMode(obj);
            diag.IsEdit = true;
            DialogBoxHelper.ShowDialog(diag);
        }

        private void AddDefaultAction()
        {
            DefaultActionVm defaultActionVm = new DefaultActionVm(new ConsoleDefaultAction());
            DefaultActionEditorVm diag = new DefaultActionEditorVm(defaultActionVm);
            diag.ResetDefaultActionStepByConsoleMode(defaultActionVm);
            diag.IsEdit = false;
            // Only a true result adds the action. A null or false result leaves everything as it
            // was. DefaultActionId is read from the same object the editor was given.
            bool? dialogResult = DialogBoxHelper.ShowDialog(diag);
            if (dialogResult != null && dialogResult.Value)
            {
                actionManager.AddDefaultActionById(defaultActionVm.DefaultActionId);
                GetDefaultActionsWithConsoleMode();
            }
        }

        /// <summary>
        /// Clears and refills in place so bindings on the shared collection stay attached. For
        /// example, with a source of three actions where two match CurrentConsoleMode, the list
        /// ends up with those two, in source order.
        /// </summary>
        public void GetDefaultActionsWithConsoleMode()
        {
            defaultActions.Clear();
            var listDefaults = ConsoleWindowVm.Instance.DefaultActions.Where(a => a.ServiceType == CurrentConsoleMode).ToList();
            foreach (var item in listDefaults)
            {
                defaultActions.Add(item);
            }
        }

        private void RemoveDefaultAction(DefaultActionVm defaultActionVm)
        {
            // Only an explicit Yes goes on. No, or closing the box, leaves the item in place.
            bool? result = DialogBoxHelper.ShowDialog(new MessageBoxVm("هشدار", new Exception("آیا از حذف این کلید اطمینان دارید؟"), MessageBoxButton.YesNo, MessageBoxImage.Information));
            if (result != null && result.Value)
            {
                // The item is deleted through ConsoleAction and also removed from the window's
                // source list, so the rebuild below no longer shows it.
                ConsoleAction.DeleteDefaultAction(defaultActionVm.DefaultActionId);
                ConsoleWindowVm.Instance.DefaultActions.Remove(defaultActionVm);
                GetDefaultActionsWithConsoleMode();
                result = DialogBoxHelper.ShowDialog(new MessageBoxVm("توجه", new Exception("برای اعمال تغییرات کنسول را ببندید و دوباره باز کنید"), MessageBoxButton.OK, MessageBoxImage.Information));
            }
        }

    }
}
