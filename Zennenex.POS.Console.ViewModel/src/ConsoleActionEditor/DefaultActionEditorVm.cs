/*
 * Provides the view model behind a dialog that edits one default action's ordered list of steps,
 * which it shows next to a list of actions not yet in it. Actions move between the two lists
 * through commands. Each move re-sorts the steps by action priority and renumbers them from 1, and
 * the up and down commands refuse any swap that would break that priority order. Save checks that
 * the step list holds a Save or ForceSave action and that the title is not blank, stamps the
 * console mode on every step, and passes the result to the shared action manager as a new or
 * edited entry. The dialog is closed through the Ok and Cancel dialog commands.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.ConsoleActionPanel;
using Zennenex.POS.Console.ViewModel.ConsoleActionPanel;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Tools;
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

namespace Zennenex.POS.Console.ViewModel.ConsoleActionEditor
{
    public class DefaultActionEditorVm : DependencyObject, IDialogCloseRequested
    {
        #region ctor
        /// <summary>
        /// Taken from the static manager on ConsoleWindowVm, so that manager must be set before
        /// this dialog is built.
        /// </summary>
        private ActionManager _actionManager;

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;

        /// <summary>
        /// The null check lets this run when no handler is attached; the event then simply does not
        /// fire.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            if (CloseRequested != null)
            {
                CloseRequested(this, new DialogCloseRequestedEventArgs(dialogResult));
            }
        }

        public GenericAlwaysOnCommand<BaseActionVm> MoveActionToDefaultCommand { get; set; }
        public GenericAlwaysOnCommand<DefaultActionStepVm> MoveActionToDisableActionsCommand { get; set; }
        public AlwaysOnCommand IncreaceIndexCommand { get; set; }
        public AlwaysOnCommand DecreaceIndexCommand { get; set; }
        public AlwaysOnCommand SaveCommand { get; set; }
        public AlwaysOnCommand CancelCommand { get; set; }


        public DialogActionCommand CancelDialogCommand { get; set; }
        public DialogActionCommand OkDialogCommand { get; set; }

        /// <summary>
        /// Exposed as AllActions; nothing in this class adds to it.
        /// </summary>
        ObservableCollection<BaseActionVm> _allActions = new ObservableCollection<BaseActionVm>();
        /// <summary>
        /// The constructor and the reset method replace or refill this list, so its initial empty
        /// value only lasts until construction finishes.
        /// </summary>
        ObservableCollection<BaseActionVm> _disableActions = new ObservableCollection<BaseActionVm>();

        /// <summary>
        /// DefultAction must be set before the disabled list is loaded, because the manager builds
        /// that list from it.
        /// </summary>
        public DefaultActionEditorVm(DefaultActionVm defultAction)
        {
            _actionManager = ConsoleWindowVm._actionManager;
            DefultAction = defultAction;
            MoveActionToDefaultCommand = new GenericAlwaysOnCommand<BaseActionVm>(MoveActionToDefault);
            MoveActionToDisableActionsCommand = new GenericAlwaysOnCommand<DefaultActionStepVm>(MoveActionToDisableActions);
            IncreaceIndexCommand = new AlwaysOnCommand(IncreaceIndex);
            DecreaceIndexCommand = new AlwaysOnCommand(DecreaceIndex);
            SaveCommand = new AlwaysOnCommand(Save);
            CancelCommand = new AlwaysOnCommand(Cancel);
            OkDialogCommand = DialogActionCommand.CreateOkCommand(this);
            CancelDialogCommand = DialogActionCommand.CreateCancelCommand(this);


            _disableActions = new ObservableCollection<BaseActionVm>(_actionManager.GetDisabledActionsSorted(this.DefultAction));
        }

        /// <summary>
        /// Rebuilds the step list from stored data for the current DefultAction id. Each stored
        /// ActionID is cast to ConsoleActionKind to look up the shared action instance. Steps get
        /// the passed view model's ServiceType as their mode, while the disabled-list filter below
        /// uses the current order's mode.
        /// </summary>
        public void ResetDefaultActionStepByConsoleMode(DefaultActionVm defaultActionVm)
        {

            _disableActions.Clear();
            var model = ConsoleAction.GetActionStepsByDefaultActionID(DefultAction.DefaultActionId);
            // Cleared before refilling so old steps are not mixed with the reloaded ones.
            DefultAction.DefaultActionStep.Clear();
            foreach (var item in model)
            {
                var param = new DefaultActionStepVm()
                {
                    StepId = item.StepID,
                    Index = item.ActionIndex,
                    IsAsk = item.IsAsk,
                    DefaultActionId = item.DefaultActionID,
                    DefaultActionConsoleMode = (int)defaultActionVm.ServiceType
                };
                var action = (ConsoleActionKind)item.ActionID;
                param.Action = ConsoleWindowVm._actionManager.Actions[action];
                DefultAction.DefaultActionStep.Add(param);
            }

            // Each order mode hides two action kinds from the disabled list. For example, in
            // Service mode CafeMenu and ChangePriceLack are hidden. A mode that is not listed
            // leaves the list unfiltered.
            var disabledActionList = _actionManager.GetDisabledActionsSorted(this.DefultAction);
            if (ConsoleWindowVm.Instance.OrderPage.CurrentOrder.OrderMode == ConsoleMode.Service)
            {
                disabledActionList = disabledActionList.Where(a => a.ActionKind != ConsoleActionKind.CafeMenu && !(a.ActionKind == ConsoleActionKind.ChangePriceLack));
            }
            else if (ConsoleWindowVm.Instance.OrderPage.CurrentOrder.OrderMode == ConsoleMode.Restaurant)
            {
                disabledActionList = disabledActionList.Where(a => a.ActionKind != ConsoleActionKind.CafeMenu && !(a.ActionKind == ConsoleActionKind.ChangeCount));
            }
            else if (ConsoleWindowVm.Instance.OrderPage.CurrentOrder.OrderMode == ConsoleMode.Cafe)
            {
                disabledActionList = disabledActionList.Where(a => a.ActionKind != ConsoleActionKind.ChangePriceLack && !(a.ActionKind == ConsoleActionKind.ChangeCount));
            }
            foreach (var item in disabledActionList)
            {
                _disableActions.Add(item);
            }
        }

        /// <summary>
        /// Both checks always run, so a user with no save step and a blank title sees two dialogs
        /// in a row.
        /// </summary>
        private bool CheckValidations()
        {
            var valid = true;
            // The step list passes only if at least one step's action is Save or ForceSave. An
            // empty step list fails.
            valid = DefultAction.DefaultActionStep.Any(a => a.Action.ActionKind == ConsoleActionKind.Save || a.Action.ActionKind == ConsoleActionKind.ForceSave);
            if (!valid)
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("توجه", new Exception("در لیست کلید جادوگر باید ثبت فاکتور یا تسویه فاکتور وجود داشته باشد"),
                    MessageBoxButton.OK, MessageBoxImage.Error));
            }
            if (string.IsNullOrWhiteSpace(DefultAction.DefaultActionTitle))
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("توجه", new Exception("لطفا نام کلید جادوگر وارد کنید"),
                    MessageBoxButton.OK, MessageBoxImage.Error));
                valid = false;
            }

            return valid;
        }

        private void Cancel()
        {
            this.CancelDialogCommand.Execute();
        }

        /// <summary>
        /// Stops early, without closing the dialog, when validation fails.
        /// </summary>
        private void Save()
        {
            if (!CheckValidations())
            {
                return;
            }
            var currentConsoleMode = new List<DefaultActionStepVm>();
            // Steps added in this editor carry OrderMode + 1 as their mode, so this picks out the
            // steps touched in the current session.
            foreach (var item in DefultAction.DefaultActionStep.Where(d => d.DefaultActionConsoleMode == (int)ConsoleWindowVm.Instance.OrderPage.CurrentOrder.OrderMode + 1))
            {
                currentConsoleMode.Add(item);
            }

            foreach (var item in currentConsoleMode)
            {
                // The steps are copied into a separate list first, so that items can be removed
                // from DefaultActionStep without changing the collection being looped over.
                if (!DefultAction.DefaultActionStep.Any(d => d.Action.ActionId == item.Action.ActionId))
                {
                    DefultAction.DefaultActionStep.Remove(item);
                }
            }
            foreach (var item in DefultAction.DefaultActionStep)
            {
                var itemEdit = DefultAction.DefaultActionStep.Where(d => d.Action.ActionId == item.Action.ActionId
                    && d.DefaultActionConsoleMode == item.DefaultActionConsoleMode).FirstOrDefault();
                if (itemEdit != null)
                {
                    itemEdit.Action = item.Action;
                    // The mode written here is the window's ConsoleMode cast to int, with no + 1.
                    // This replaces the OrderMode + 1 value given while editing.
                    itemEdit.DefaultActionConsoleMode = (int)ConsoleWindowVm.Instance.ConsoleMode;
                    itemEdit.Index = item.Index;
                    itemEdit.IsAsk = item.IsAsk;
                    itemEdit.StepId = item.StepId;
                }
                else
                {
                    item.DefaultActionConsoleMode = (int)ConsoleWindowVm.Instance.ConsoleMode;
                    DefultAction.DefaultActionStep.Add(item);
                }
            }
            DefultAction.ServiceType = ConsoleWindowVm.Instance.ConsoleMode;
            // IsEdit is set by the caller and decides whether the manager inserts a new entry or
            // updates the existing one.
            if (!IsEdit)
            {
                this._actionManager.NewConsoleActionStep(DefultAction);
            }
            else
            {
                this._actionManager.EditConsoleActionStep(DefultAction);
            }
            DialogBoxHelper.ShowDialog(new MessageBoxVm("توجه", new Exception("برای اعمال تغییرات کنسول را ببندید و دوباره باز کنید"),
                MessageBoxButton.OK, MessageBoxImage.Information));
            // Runs only after persisting and after the user dismisses the info dialog.
            this.OkDialogCommand.Execute();
        }

        /// <summary>
        /// Moves the selected step one place down the list, raising its Index by one and lowering
        /// the next step's Index by one.
        /// </summary>
        private void DecreaceIndex()
        {
            if (DefultAction.SelectedActionStep == null)
            {
                return;
            }
            var currentIndex = DefultAction.DefaultActionStep.IndexOf(DefultAction.SelectedActionStep);
            // The last step cannot move further down.
            if (currentIndex == DefultAction.DefaultActionStep.Count - 1)
            {
                return;
            }
            var selectedItemIndex = DefultAction.DefaultActionStep[currentIndex];
            var nextItemIndex = DefultAction.DefaultActionStep[currentIndex + 1];
            // Blocked when the step below has a higher ActionPriority. For example, with
            // priorities 2 then 3, moving the 2 below the 3 is refused.
            if (nextItemIndex.Action.ActionPriority > selectedItemIndex.Action.ActionPriority)
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("هشدار", new Exception("با توجه به اولویت عملگرها این عمل انجام پذیر نمی باشد"),
                   MessageBoxButton.OK, MessageBoxImage.Information));
                return;
            }
            DefultAction.DefaultActionStep[currentIndex].Index += 1;
            DefultAction.DefaultActionStep[currentIndex + 1].Index -= 1;
            // Index values are changed before Move, so the numbers already match the new positions
            // when the collection signals the change.
            DefultAction.DefaultActionStep.Move(currentIndex, currentIndex + 1);
        }

        /// <summary>
        /// Moves the selected step one place up. This mirrors DecreaceIndex, with the first
        /// position as the boundary.
        /// </summary>
        private void IncreaceIndex()
        {
            if (DefultAction.SelectedActionStep == null)
            {
                return;
            }
            var currentIndex = DefultAction.DefaultActionStep.IndexOf(DefultAction.SelectedActionStep);
            if (currentIndex == 0)
            {
                return;
            }
            var selectedItemIndex = DefultAction.DefaultActionStep[currentIndex];
            var nextItemIndex = DefultAction.DefaultActionStep[currentIndex - 1];
            // Refused when the selected step has a higher ActionPriority than the step above it.
            // Steps with equal priority may swap freely.
            if (selectedItemIndex.Action.ActionPriority > nextItemIndex.Action.ActionPriority)
            {
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception("با توجه به اولویت عملگرها این عمل انجام پذیر نمی باشد"),
                  MessageBoxButton.OK, MessageBoxImage.Information));
                return;
            }
            DefultAction.DefaultActionStep[currentIndex].Index -= 1;
            DefultAction.DefaultActionStep[currentIndex - 1].Index += 1;
            DefultAction.DefaultActionStep.Move(currentIndex, currentIndex - 1);
        }

        /// <summary>
        /// Removes a step, gives its action back to the disabled list, and renumbers the remaining
        /// steps 1..n before the priority sort rebuilds them.
        /// </summary>
        private void MoveActionToDisableActions(DefaultActionStepVm selectedAction)
        {
            if (selectedAction == null)
            {
                return;
            }
            DefultAction.DefaultActionStep.Remove(selectedAction);
            for (int i = 0; i < DefultAction.DefaultActionStep.Count; i++)
            {
                DefultAction.DefaultActionStep[i].Index = i + 1;
            }
            // The action is appended to the end of the disabled list; the sort below touches only
            // the steps, not this list.
            _disableActions.Add(selectedAction.Action);
            SortActionByPriority();
        }

        /// <summary>
        /// Adds an action as a new last step and then re-sorts by priority, so the step can end up
        /// anywhere in the list.
        /// </summary>
        private void MoveActionToDefault(BaseActionVm selectedAction)
        {
            if (selectedAction == null)
            {
                return;
            }
            // Save and ForceSave are mutually exclusive. If either one is already a step, adding
            // either is refused.
            if (selectedAction.ActionKind == ConsoleActionKind.Save || selectedAction.ActionKind == ConsoleActionKind.ForceSave)
            {
                if (DefultAction.DefaultActionStep.Any(a => a.Action.ActionKind == ConsoleActionKind.Save) ||
                     DefultAction.DefaultActionStep.Any(a => a.Action.ActionKind == ConsoleActionKind.ForceSave))
                {
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", new Exception(@"کلید جادوگر فقط شامل کلید ثبت یا تسویه می تواند باشد.(بعد از تسویه فاکتور ثبت خواهد شد)"),
                       MessageBoxButton.OK, MessageBoxImage.Information));
                    return;
                }
            }
            _disableActions.Remove(selectedAction);
            // Index is read before Add, so with three steps present the new one gets 4.
            DefultAction.DefaultActionStep.Add(new DefaultActionStepVm()
            {
                Index = DefultAction.DefaultActionStep.Count + 1,
                IsAsk = selectedAction.IsAsk,
                Action = selectedAction,
                DefaultActionConsoleMode = (int)ConsoleWindowVm.Instance.OrderPage.CurrentOrder.OrderMode + 1
            });

            SortActionByPriority();
        }

        /// <summary>
        /// Replaces every step with a new DefaultActionStepVm ordered by ActionPriority and
        /// numbered from 1. Only IsAsk and Action are copied over, so StepId and DefaultActionId
        /// are not kept on the rebuilt steps.
        /// </summary>
        private void SortActionByPriority()
        {
            // ToList takes a snapshot before Clear; a deferred OrderBy on the live collection
            // would otherwise see an empty list. OrderBy is stable, so steps with equal priority
            // keep their current order.
            var sorted = DefultAction.DefaultActionStep.ToList().OrderBy(a => a.Action.ActionPriority);
            DefultAction.DefaultActionStep.Clear();
            var i = 1;
            foreach (var item in sorted)
            {
                DefultAction.DefaultActionStep.Add(new DefaultActionStepVm()
                {
                    Index = i,
                    IsAsk = item.IsAsk,
                    Action = item.Action,
                    DefaultActionConsoleMode = (int)ConsoleWindowVm.Instance.OrderPage.CurrentOrder.OrderMode + 1
                });
                i++;
            }
        }
        #endregion ctor

        /// <summary>
        /// Read only by Save, to choose between the manager's New and Edit calls.
        /// </summary>
        public bool IsEdit { get; set; }
        
        public static readonly DependencyProperty IsVisibleProperty =
           DependencyProperty.Register("IsVisible", typeof(bool), typeof(DefaultActionEditorVm),
           new PropertyMetadata(false));

        public bool IsVisible
        {
            get { return (bool)GetValue(IsVisibleProperty); }
            set { SetValue(IsVisibleProperty, value); }
        }

        /// <summary>
        /// The default action being edited. Every command works on its DefaultActionStep collection
        /// and its SelectedActionStep.
        /// </summary>
        public static readonly DependencyProperty DefultActionProperty =
            DependencyProperty.Register("DefultAction", typeof(DefaultActionVm), typeof(DefaultActionEditorVm),
            new PropertyMetadata(null));

        public DefaultActionVm DefultAction
        {
            get { return (DefaultActionVm)GetValue(DefultActionProperty); }
            set { SetValue(DefultActionProperty, value); }
        }

        /// <summary>
        /// A dependency property bound to the view; no command in this class reads it.
        /// </summary>
        public static readonly DependencyProperty SelectedDisableActoinProperty =
           DependencyProperty.Register("SelectedDisableActoin", typeof(BaseActionVm), typeof(DefaultActionEditorVm),
           new PropertyMetadata(null));

        public BaseActionVm SelectedDisableActoin
        {
            get { return (BaseActionVm)GetValue(SelectedDisableActoinProperty); }
            set { SetValue(SelectedDisableActoinProperty, value); }
        }

        /// <summary>
        /// Declared as BaseActionVm like the property above, and also not read by the commands
        /// here.
        /// </summary>
        public static readonly DependencyProperty SelectedDisableActionStepProperty =
           DependencyProperty.Register("SelectedDisableActionStep", typeof(BaseActionVm), typeof(DefaultActionEditorVm),
           new PropertyMetadata(null));

        public BaseActionVm SelectedDisableActionStep
        {
            get { return (BaseActionVm)GetValue(SelectedDisableActionStepProperty); }
            set { SetValue(SelectedDisableActionStepProperty, value); }
        }
        public ObservableCollection<BaseActionVm> AllActions
        {
            get
            {
                return _allActions;
            }
        }

        /// <summary>
        /// Returns the same instance that the commands change, so changes show through collection
        /// notifications. The constructor replaces the instance once, before any binding can read
        /// it.
        /// </summary>
        public ObservableCollection<BaseActionVm> DisableActions
        {
            get
            {
                return _disableActions;
            }
        }
    }


}
