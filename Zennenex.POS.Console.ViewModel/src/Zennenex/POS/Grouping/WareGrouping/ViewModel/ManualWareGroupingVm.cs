/*
 * Backs a dialog for building one manually defined group of wares: the user names the group and
 * moves FoodVm items between an unassigned list and an assigned list, either the selected item or
 * all items at once. Dependency properties hold the bindable text fields and the current selection
 * in each list. Two observable collections hold the lists themselves and notify the view of every
 * move. Ok and Cancel forward to DialogActionCommand objects created with this instance, and
 * CloseRequested lets a dialog host close the view with a result.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Order.Menu;
using Zennenex.POS.ViewModel;

namespace Zennenex.POS.Grouping.WareGrouping.ViewModel
{
    public class ManualWareGroupingVm : DependencyObject, IDialogCloseRequested
    {
        /// <summary>
        /// Text properties default to an empty string rather than null, so a new group starts with
        /// an empty GroupName, which the list view models' Validation rejects until a name is
        /// entered.
        /// </summary>
        public static readonly DependencyProperty GroupNameProperty =
            DependencyProperty.Register("GroupName", typeof(string),
                typeof(ManualWareGroupingVm), new PropertyMetadata(""));
        public static readonly DependencyProperty FromWareCodeProperty =
            DependencyProperty.Register("FromWareCode", typeof(string),
                typeof(ManualWareGroupingVm), new PropertyMetadata(""));
        public static readonly DependencyProperty ToWareCodeProperty =
            DependencyProperty.Register("ToWareCode", typeof(string),
                typeof(ManualWareGroupingVm), new PropertyMetadata(""));
        public static readonly DependencyProperty WareNameProperty =
            DependencyProperty.Register("WareName", typeof(string),
                typeof(ManualWareGroupingVm), new PropertyMetadata(""));
        /// <summary>
        /// Tracks the item picked in the assigned list; it defaults to null, and the single-item
        /// move methods do nothing while it is null.
        /// </summary>
        public static readonly DependencyProperty SelectedAssignedWareProperty =
            DependencyProperty.Register(nameof(SelectedAssignedWare),
                typeof(FoodVm), typeof(ManualWareGroupingVm), new PropertyMetadata(null));
        public static readonly DependencyProperty SelectedUnAssignedWareProperty =
            DependencyProperty.Register(nameof(SelectedUnAssignedWare),
                typeof(FoodVm), typeof(ManualWareGroupingVm), new PropertyMetadata(null));
        public static readonly DependencyProperty StatusProperty =
        DependencyProperty.Register("Status", typeof(bool),
            typeof(ManualWareGroupingVm), new PropertyMetadata(false, (d, e) =>
            {
           
            }));
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
        /// <summary>
        /// With no subscriber the null-conditional invoke does nothing, so raising the event can
        /// never fail for lack of a listener.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }

        /// <summary>
        /// Both collections are readonly and their properties return these same instances, so
        /// bindings attached to them stay valid for the object's life and only their contents
        /// change.
        /// </summary>
        private readonly ObservableCollection<FoodVm> _assignedWares = new ObservableCollection<FoodVm>();

        private readonly ObservableCollection<FoodVm> _unAssignedWares = new ObservableCollection<FoodVm>();

        

        /// <summary>
        /// Each command wraps a private method of this class; OkDialog and CancelDialog are created
        /// with this instance, and OkCommand and CancelCommand forward to them through Ok and
        /// Cancel.
        /// </summary>
        public ManualWareGroupingVm()
        {
           
            SearchCommand = new AlwaysOnCommand(Search);
            SendToAssignedWaresCommand = new AlwaysOnCommand(SendToAssignedMembers);
            SendAllToUnAssignedWaresCommand = new AlwaysOnCommand(SendAllToUnAssignedWare);
            SendAllToAssignedWaresCommand = new AlwaysOnCommand(SendAllToAssignedWare);
            SendToUnAssignedWaresCommand = new AlwaysOnCommand(SendToUnAssignedWare);
            OkCommand = new AlwaysOnCommand(Ok);
            CancelCommand = new AlwaysOnCommand(Cancel);
            ChangeStatusCommand = new GenericAlwaysOnCommand<bool>(ChangeStatus);
            OkDialog = DialogActionCommand.CreateOkCommand(this);
            CancelDialog = DialogActionCommand.CreateCancelCommand(this);
        }
        public AlwaysOnCommand SearchCommand { get; set; }

        public AlwaysOnCommand SendToAssignedWaresCommand { get; set; }

        public AlwaysOnCommand SendAllToUnAssignedWaresCommand { get; set; }

        public AlwaysOnCommand SendAllToAssignedWaresCommand { get; set; }
        public AlwaysOnCommand SendToUnAssignedWaresCommand { get; set; }

        public GenericAlwaysOnCommand<bool> ChangeStatusCommand { get; set; }
        public DialogActionCommand CancelDialog { get; set; }
        public DialogActionCommand OkDialog { get; set; }
        public AlwaysOnCommand OkCommand { get; set; }
        public AlwaysOnCommand CancelCommand { get; set; }

        public string GroupName
        {
            get { return (string)GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }

        public string FromWareCode
        {
            get { return (string)GetValue(FromWareCodeProperty); }
            set { SetValue(FromWareCodeProperty, value); }
        }

        public string ToWareCode
        {
            get { return (string)GetValue(ToWareCodeProperty); }
            set { SetValue(ToWareCodeProperty, value); }
        }

        public string WareName
        {
            get { return (string)GetValue(WareNameProperty); }
            set { SetValue(WareNameProperty, value); }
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

        public bool Status
        {
            get { return (bool) GetValue(StatusProperty); }
            set { SetValue(StatusProperty, value); }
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
        private void Search()
        {
        }
        private void Cancel()
        {
            CancelDialog.Execute();
        }
        private void Ok()
        {
            OkDialog.Execute();
        }
        /// <summary>
        /// Copies every assigned item to the end of the unassigned list in order and clears the
        /// source only after the loop, because changing an ObservableCollection while it is
        /// enumerated throws. Example: assigned [A, B] with unassigned [C] ends as assigned [] and
        /// unassigned [C, A, B]. Add does not check whether an item is already in the target.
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
        /// The item is added to the target list before it leaves the source; Remove deletes only
        /// the first matching occurrence and returns false without error if the item is not in
        /// AssignedWares.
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
        /// Mirror of SendAllToUnAssignedWare in the other direction: unassigned [C] with assigned
        /// [A] ends as unassigned [] and assigned [A, C].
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
        /// Mirror of SendToUnAssignedWare for the unassigned list; a null SelectedUnAssignedWare
        /// leaves both lists unchanged.
        /// </summary>
        private void SendToAssignedMembers()
        {
            if (SelectedUnAssignedWare != null)
            {
                AssignedWares.Add(SelectedUnAssignedWare);
                UnAssignedWares.Remove(SelectedUnAssignedWare);
            }
        }

        private void ChangeStatus(bool selected)
        {
        }
        #endregion  
    }
}
