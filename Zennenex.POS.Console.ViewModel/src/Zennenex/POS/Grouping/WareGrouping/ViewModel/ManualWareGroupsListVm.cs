/*
 * Holds the list of manually defined ware groups and opens each one in a multi-view dialog to
 * view, edit or create it. The commands take the target ManualWareGroupingVm as their parameter:
 * View and Edit show an existing group, and Remove drops one from the list. CreateManualWareGroup
 * adds a new group only after the dialog returns true and the group passes Validation.
 * DialogMultiViewService must be assigned before View, Edit or CreateManualWareGroup runs, since
 * those methods call it without a null check.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView;
using Zennenex.POS.Console.ViewModel.Order.Menu;
using Zennenex.POS.ViewModel;

namespace Zennenex.POS.Grouping.WareGrouping.ViewModel
{
    public class ManualWareGroupsListVm : DependencyObject
    {
        private ObservableCollection<ManualWareGroupingVm> _manualWareGroups = new ObservableCollection<ManualWareGroupingVm>();

        public static readonly DependencyProperty SelectedManualWareGroupProperty =
            DependencyProperty.Register(nameof(SelectedManualWareGroup),
                typeof(ManualWareGroupingVm), typeof(ManualWareGroupingVm), new PropertyMetadata(null));
        /// <summary>
        /// Seeds the list with three groups that have fixed names and empty ware lists, then wires
        /// each command to its private handler.
        /// </summary>
        public ManualWareGroupsListVm()
        {
            _manualWareGroups = new ObservableCollection<ManualWareGroupingVm>();
            _manualWareGroups.Add(new ManualWareGroupingVm() { GroupName = "11" });
            _manualWareGroups.Add(new ManualWareGroupingVm() { GroupName = "22" });
            _manualWareGroups.Add(new ManualWareGroupingVm() { GroupName = "33" });
            EditCommand = new GenericAlwaysOnCommand<ManualWareGroupingVm>(Edit);
            RemoveCommand = new GenericAlwaysOnCommand<ManualWareGroupingVm>(Remove);
            ViewCommand = new GenericAlwaysOnCommand<ManualWareGroupingVm>(View);
            CreateManualWareGroupCommand = new AlwaysOnCommand(CreateManualWareGroup);
        }
        public IDialogService DialogService { get; set; }

        public IDialogMultiViewService DialogMultiViewService { get; set; }

        public GenericAlwaysOnCommand<ManualWareGroupingVm> EditCommand { get; set; }
        public GenericAlwaysOnCommand<ManualWareGroupingVm> RemoveCommand { get; set; }
        public GenericAlwaysOnCommand<ManualWareGroupingVm> ViewCommand { get; set; }
        public AlwaysOnCommand CreateManualWareGroupCommand { get; set; }

        public ManualWareGroupingVm SelectedManualWareGroup
        {
            get { return (ManualWareGroupingVm)GetValue(SelectedManualWareGroupProperty); }
            set { SetValue(SelectedManualWareGroupProperty, value); }
        }
        public ObservableCollection<ManualWareGroupingVm> ManualWareGroups
        {
            get { return _manualWareGroups; }
        }

        #region Function


        /// <summary>
        /// Opens the group in Mode.Read and ignores the dialog result.
        /// </summary>
        private void View(ManualWareGroupingVm manualWareGroupingVm)
        {
            DialogMultiViewService.ShowDialog(manualWareGroupingVm, Mode.Read);
        }
        /// <summary>
        /// Removing a group that is not in the list, including null, leaves the list unchanged.
        /// </summary>
        private void Remove(ManualWareGroupingVm manualWareGroupingVm)
        {
            _manualWareGroups.Remove(manualWareGroupingVm);
        }


        /// <summary>
        /// A group is valid only with a non-empty GroupName and at least one assigned ware. A null
        /// or empty name fails first, so AssignedWares is checked only when a name is present.
        /// Example: GroupName "A" with zero assigned wares gives false.
        /// </summary>
        private bool Validation(ManualWareGroupingVm manualWareGroupingVm)
        {
            bool validation = true;
            if (string.IsNullOrEmpty(manualWareGroupingVm.GroupName))
            {
                validation = false;
            }
            else if (manualWareGroupingVm.AssignedWares.Count == 0)
            {
                validation = false;
            }
            return validation;
        }

        /// <summary>
        /// Shows the group in Mode.Edit; unlike creation, the result is ignored and Validation is
        /// not applied, so the group stays in the list whatever the dialog returns.
        /// </summary>
        private void Edit(ManualWareGroupingVm manualWareGroupingVm)
        {
            DialogMultiViewService.ShowDialog(manualWareGroupingVm, Mode.Edit);
        }

        /// <summary>
        /// Opens a new, empty group in edit mode. The group is added to ManualWareGroups only when the dialog is confirmed and it passes Validation.
        /// </summary>
        private void CreateManualWareGroup()
        {
            var manualWareGroupingVm = new ManualWareGroupingVm();
            bool? result = DialogMultiViewService.ShowDialog(manualWareGroupingVm, Mode.Edit);
            // A null result (HasValue false), a false result, or a failed Validation all leave the
            // new group out of the list.
            if (result.HasValue && result.Value && Validation(manualWareGroupingVm))
            {
                _manualWareGroups.Add(manualWareGroupingVm);
            }
        }
        #endregion
    }
}
