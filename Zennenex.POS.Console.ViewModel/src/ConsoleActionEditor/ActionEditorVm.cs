/*
 * Drives a dialog that reorders and checks console actions. Construction wires the commands, reads
 * the sorted action list from the ActionManager held in a static field on ConsoleWindowVm, and
 * keeps every kind except View, ViewOne, DeleteOne and CallJsonService in Actions, numbered from
 * 1. The two move commands swap the selected item with a neighbour and keep IndexItem and
 * ActionIndex in step. Save checks the list, hands it to the panel and the manager, then closes
 * the dialog with an OK result.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.ConsoleActionPanel;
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

namespace Zennenex.POS.Console.ViewModel.ConsoleActionEditor {
    public class ActionEditorVm : DependencyObject, IDialogCloseRequested {
        #region Properies
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
        public void RaiseCloseRequested(bool? dialogResult) {
            if (CloseRequested != null)
                CloseRequested(this, new DialogCloseRequestedEventArgs(dialogResult));
        }
        /// <summary>
        /// Refresh replaces this instance. It runs only in the constructor, before any view can
        /// read Actions, so the bindings see the filtered collection.
        /// </summary>
        private ObservableCollection<BaseActionVm> _actions = new ObservableCollection<BaseActionVm>();
        public ObservableCollection<BaseActionVm> Actions {
            get { return _actions; }
        }

        /// <summary>
        /// Holds every action, including the filtered-out kinds that Actions leaves out.
        /// </summary>
        public List<BaseActionVm> AllActions { get; set; }

        public static readonly DependencyProperty SelectedActionProperty =
DependencyProperty.Register("SelectedAction",
typeof(BaseActionVm),
typeof(ActionEditorVm));

        public BaseActionVm SelectedAction {
            get { return (BaseActionVm)GetValue(SelectedActionProperty); }
            set { SetValue(SelectedActionProperty, value); }
        }
        public AlwaysOnCommand MovePreviousCommand { get; set; }
        public AlwaysOnCommand MoveNextCommand { get; set; }
        public AlwaysOnCommand SaveCommand { get; set; }
        public AlwaysOnCommand CancelCommand { get; set; }
        public DialogActionCommand CancelDialogCommand { get; set; }
        public DialogActionCommand OkDialogCommand { get; set; }

        private ConsoleActionPanelVm _consoleActionPanel;
        private string errorMessage = "";
        private ActionManager _actionManager;
        #endregion
        public ActionEditorVm(ConsoleActionPanelVm consoleActionPanel) {

            MovePreviousCommand = new AlwaysOnCommand(MovePrevious);
            MoveNextCommand = new AlwaysOnCommand(MoveNext);
            SaveCommand = new AlwaysOnCommand(Save);
            CancelCommand = new AlwaysOnCommand(Cancel);
            OkDialogCommand = DialogActionCommand.CreateOkCommand(this);
            CancelDialogCommand = DialogActionCommand.CreateCancelCommand(this);

            // The manager is read from a static field, so ConsoleWindowVm must have set it before
            // this dialog is built, because Refresh on the next lines uses it.
            this._actionManager = ConsoleWindowVm._actionManager;
            this.AllActions = new List<BaseActionVm>();

            Refresh();
            this._consoleActionPanel = consoleActionPanel;
        }

        private void Cancel()
        {
            CancelDialogCommand.Execute();
        }

        private void Refresh() {
            AllActions = _actionManager.GetAllActionsSorted().ToList();
            // For example, sorted actions [Sell, View, Pay, DeleteOne] leave [Sell, Pay] here, and
            // the loop below numbers them 1 and 2.
            _actions = new ObservableCollection<BaseActionVm>(AllActions.Where(
                (BaseActionVm a) => ((a.ActionKind != ConsoleActionKind.View)
                && (a.ActionKind != ConsoleActionKind.ViewOne)
                && (a.ActionKind != ConsoleActionKind.DeleteOne)
                && (a.ActionKind != ConsoleActionKind.CallJsonService)))
                );
            for (int i = 0; i < _actions.Count; i++) {
                _actions[i].IndexItem = i + 1;
            }
        }

        /// <summary>
        /// Stops at the first ask action whose message is null or empty and stores the error text.
        /// An empty list passes.
        /// </summary>
        private bool ValidateForm() {
            errorMessage = "";
            bool flag = true;

            foreach (var item in Actions) {
                if (item.IsAsk && String.IsNullOrEmpty(item.Message)) {
                    errorMessage = "لطفا متن سوال را وارد نمایید";
                    flag = false;
                    break;
                }
            }

            return flag;
        }


        /// <summary>
        /// If validation fails, an error box is shown and the dialog stays open. Otherwise the
        /// panel receives this same collection instance before the manager stores it, and only then
        /// does the OK command close the dialog.
        /// </summary>
        private void Save() {
            if (!ValidateForm()) {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception(errorMessage), MessageBoxButton.OK, MessageBoxImage.Error));
                return;
            }
            _consoleActionPanel.setActions(_actions);
            _actionManager.UpdateConsoleAction(_actions);
            OkDialogCommand.Execute();
        }
        /// <summary>
        /// Moves the selected item one place toward the start. For example, at index 2 with
        /// IndexItem 3, it swaps with index 1, so the selected item becomes 2 and the neighbour 3.
        /// At index 0 nothing happens.
        /// </summary>
        private void MoveNext() {

            if (SelectedAction != null) {
                var currentIndex = _actions.IndexOf(SelectedAction);
                var nextIndex = currentIndex - 1;
                if (nextIndex >= 0) {
                    _actions[currentIndex].IndexItem -= 1;
                    _actions[nextIndex].IndexItem += 1;
                    _actions[currentIndex].ActionIndex = _actions[currentIndex].IndexItem;
                    _actions[nextIndex].ActionIndex = _actions[nextIndex].IndexItem;
                    _actions.Move(currentIndex, nextIndex);
                }
            }
        }

        /// <summary>
        /// Moves the selected item one place toward the end, mirroring MoveNext. The last item
        /// stays put because the next index would equal Count.
        /// </summary>
        private void MovePrevious() {

            if (SelectedAction != null) {
                var currentIndex = _actions.IndexOf(SelectedAction);
                var nextIndex = currentIndex + 1;
                if (nextIndex < _actions.Count) {
                    _actions[currentIndex].IndexItem += 1;
                    _actions[nextIndex].IndexItem -= 1;
                    _actions[currentIndex].ActionIndex = _actions[currentIndex].IndexItem;
                    _actions[nextIndex].ActionIndex = _actions[nextIndex].IndexItem;
                    _actions.Move(currentIndex, nextIndex);
                }
            }
        }
    }
}
