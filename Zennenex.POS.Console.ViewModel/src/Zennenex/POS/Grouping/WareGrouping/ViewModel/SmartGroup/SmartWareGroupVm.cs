/*
 * Backs a dialog for one smart ware group: a GroupName plus FoodVm items moved between an
 * unassigned and an assigned collection, either the selected item or all items at once. Dependency
 * properties hold the name and the selection in each list. The four move commands change
 * AssignedWares and UnAssignedWares, which notify bound views of each change. Ok and Cancel
 * forward to DialogActionCommand objects created with this instance, and CloseRequested lets a
 * dialog host close the view with a result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Order.Menu;
using Zennenex.POS.ViewModel;

namespace Zennenex.POS.Grouping.WareGrouping.ViewModel.SmartGroup
{
    public class SmartWareGroupVm : DependencyObject, IDialogCloseRequested
    {
        /// <summary>
        /// GroupName defaults to an empty string, so a new group fails
        /// SmartWareGroupsListVm.Validation until a name is set.
        /// </summary>
        public static readonly DependencyProperty GroupNameProperty =
            DependencyProperty.Register(nameof(GroupName),
            typeof(string), typeof(SmartWareGroupVm), new PropertyMetadata(""));
        /// <summary>
        /// Both selections default to null, and the single-item moves check for null before acting.
        /// </summary>
        public static readonly DependencyProperty SelectedAssignedWareProperty =
            DependencyProperty.Register(nameof(SelectedAssignedWare),
                typeof(FoodVm), typeof(SmartWareGroupVm), new PropertyMetadata(null));
        public static readonly DependencyProperty SelectedUnAssignedWareProperty =
            DependencyProperty.Register(nameof(SelectedUnAssignedWare),
                typeof(FoodVm), typeof(SmartWareGroupVm), new PropertyMetadata(null));

        private readonly ObservableCollection<FoodVm> _assignedWare = new ObservableCollection<FoodVm>();
        private readonly ObservableCollection<FoodVm> _unAssignedWare = new ObservableCollection<FoodVm>();
        /// <summary>
        /// The move methods and SmartWareGroupsListVm.Validation work on these two collections,
        /// exposed as AssignedWares and UnAssignedWares; being readonly, they stay the same
        /// instances for any binding.
        /// </summary>
        private readonly ObservableCollection<FoodVm> _assignedWares = new ObservableCollection<FoodVm>();
        private readonly ObservableCollection<FoodVm> _unAssignedWares = new ObservableCollection<FoodVm>();
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
        /// <summary>
        /// With no subscriber the null-conditional invoke does nothing.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }

        /// <summary>
        /// Commands wrap private methods of this instance; OkDialog and CancelDialog are built from
        /// this, so Ok and Cancel can hand off to them.
        /// </summary>
        public SmartWareGroupVm()
        {
            OkCommand = new AlwaysOnCommand(Ok);
            CancelCommand = new AlwaysOnCommand(Cancel);
            OkDialog = DialogActionCommand.CreateOkCommand(this);
            CancelDialog = DialogActionCommand.CreateCancelCommand(this);
            SendToAssignedWaresCommand = new AlwaysOnCommand(SendToAssignedMembers);
            SendAllToUnAssignedWaresCommand = new AlwaysOnCommand(SendAllToUnAssignedWare);
            SendAllToAssignedWaresCommand = new AlwaysOnCommand(SendAllToAssignedWare);
            SendToUnAssignedWaresCommand = new AlwaysOnCommand(SendToUnAssignedWare);
        }

        public AlwaysOnCommand SendToAssignedWaresCommand { get; set; }
        public AlwaysOnCommand SendAllToUnAssignedWaresCommand { get; set; }
        public AlwaysOnCommand SendAllToAssignedWaresCommand { get; set; }
        public AlwaysOnCommand SendToUnAssignedWaresCommand { get; set; }

        public AlwaysOnCommand OkCommand { get; set; }
        public AlwaysOnCommand CancelCommand { get; set; }
        public DialogActionCommand CancelDialog { get; set; }
        public DialogActionCommand OkDialog { get; set; }
        public ObservableCollection<FoodVm> AssignedWare
        {
            get { return _assignedWare; }
        }

        public ObservableCollection<FoodVm> UnAssignedWare
        {
            get { return _unAssignedWare; }
        }


        public string GroupName
        {
            get { return (string)GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }
        public FoodVm SelectedAssignedWare
        {
            get { return (FoodVm)GetValue(SelectedAssignedWareProperty); }
            set { SetValue(SelectedAssignedWareProperty, value); }
        }
        public FoodVm SelectedUnAssignedWare
        {
            get { return (FoodVm)GetValue(SelectedUnAssignedWareProperty); }
            set { SetValue(SelectedUnAssignedWareProperty, value); }
        }
        public ObservableCollection<FoodVm> AssignedWares
        {
            get { return _assignedWares; }
        }

        public ObservableCollection<FoodVm> UnAssignedWares
        {
            get { return _unAssignedWares; }
        }

        #region Functions
        /// <summary>
        /// Appends each assigned item to the unassigned list in order and clears the source only
        /// after the loop, because changing a collection while enumerating it throws. Example:
        /// assigned [A, B] with unassigned [C] ends as assigned [] and unassigned [C, A, B]. There
        /// is no check for items already in the target.
        /// </summary>
        private void SendAllToUnAssignedWare()
        {
            foreach (FoodVm foodVm in AssignedWares)
            {
                UnAssignedWares.Add(foodVm);
            }
            AssignedWares.Clear();
        }
        /// <summary>
        /// Adds the selected item to the unassigned list before removing it from the assigned list;
        /// Remove takes only the first matching occurrence and does nothing if the item is absent.
        /// </summary>
        private void SendToUnAssignedWare()
        {
            if (SelectedAssignedWare != null)
            {
                UnAssignedWares.Add(SelectedAssignedWare);
                AssignedWares.Remove(SelectedAssignedWare);
            }
        }
        /// <summary>
        /// Mirror of SendAllToUnAssignedWare in the other direction.
        /// </summary>
        private void SendAllToAssignedWare()
        {
            foreach (FoodVm foodVm in UnAssignedWares)
            {
                AssignedWares.Add(foodVm);
            }
            UnAssignedWares.Clear();
        }
        /// <summary>
        /// Mirror of SendToUnAssignedWare; a null selection leaves both lists as they are.
        /// </summary>
        private void SendToAssignedMembers()
        {
            if (SelectedUnAssignedWare != null)
            {
                AssignedWares.Add(SelectedUnAssignedWare);
                UnAssignedWares.Remove(SelectedUnAssignedWare);
            }
        }

        /// <summary>
        /// Cancel and Ok both go through the DialogActionCommand instances rather than raising
        /// CloseRequested directly.
        /// </summary>
        private void Cancel()
        {
            CancelDialog.Execute();
        }
        private void Ok()
        {
            OkDialog.Execute();
        }
        #endregion
    }
}
