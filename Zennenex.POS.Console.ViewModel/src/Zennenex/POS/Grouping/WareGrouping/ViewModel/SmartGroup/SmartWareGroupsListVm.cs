/*
 * Holds the list of smart ware groups, which starts empty, and opens each group in a multi-view
 * dialog to view, edit or create it. View and Edit accept a null parameter by showing a fresh
 * SmartWareGroupVm that is never stored. Remove drops a group from the list. CreateSmartWareGroup
 * adds a new group only when the dialog returns true and Validation passes. DialogMultiViewService
 * must be set before View, Edit or CreateSmartWareGroup runs.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView;
using Zennenex.POS.Console.ViewModel.Order.Menu;
using Zennenex.POS.ViewModel;

namespace Zennenex.POS.Grouping.WareGrouping.ViewModel.SmartGroup
{
    public class SmartWareGroupsListVm : DependencyObject
    {
        public static readonly DependencyProperty SelectedSmartWareGroupProperty =
            DependencyProperty.Register(nameof(SelectedSmartWareGroup),
                typeof(SmartWareGroupVm), typeof(ManualWareGroupingVm), new PropertyMetadata(null));
        private ObservableCollection<SmartWareGroupVm> _smartWareGroups = new ObservableCollection<SmartWareGroupVm>();
        public SmartWareGroupsListVm()
        {
            EditCommand = new GenericAlwaysOnCommand<SmartWareGroupVm>(Edit);
            RemoveCommand = new GenericAlwaysOnCommand<SmartWareGroupVm>(Remove);
            ViewCommand = new GenericAlwaysOnCommand<SmartWareGroupVm>(View);
            CreateSmartWareGroupCommand = new AlwaysOnCommand(CreateSmartWareGroup);
        }

        public IDialogMultiViewService DialogMultiViewService { get; set; }

        public GenericAlwaysOnCommand<SmartWareGroupVm> EditCommand { get; set; }
        public GenericAlwaysOnCommand<SmartWareGroupVm> RemoveCommand { get; set; }
        public GenericAlwaysOnCommand<SmartWareGroupVm> ViewCommand { get; set; }
        public IDialogService DialogService { get; set; }
        public AlwaysOnCommand CreateSmartWareGroupCommand { get; set; }
        public SmartWareGroupVm SelectedSmartWareGroup
        {
            get { return (SmartWareGroupVm)GetValue(SelectedSmartWareGroupProperty); }
            set { SetValue(SelectedSmartWareGroupProperty, value); }
        }
        public ObservableCollection<SmartWareGroupVm> SmartWareGroups
        {
            get { return _smartWareGroups; }
        }


        #region Function


        /// <summary>
        /// A null group shows a new empty SmartWareGroupVm in Mode.Read; the result is ignored.
        /// </summary>
        private void View(SmartWareGroupVm smartWareGroupingVm)
        {
            DialogMultiViewService.ShowDialog(smartWareGroupingVm ?? new SmartWareGroupVm(), Mode.Read);
        }
        /// <summary>
        /// A group that is not in the list, or null, leaves the list unchanged.
        /// </summary>
        private void Remove(SmartWareGroupVm smartWareGroupingVm)
        {
            _smartWareGroups.Remove(smartWareGroupingVm);
        }


        /// <summary>
        /// Requires a non-empty GroupName and at least one item in AssignedWares, with the name
        /// checked first. Example: GroupName "A" with two assigned wares gives true, while an empty
        /// name gives false regardless of wares.
        /// </summary>
        private bool Validation(SmartWareGroupVm smartWareGroupVm)
        {
            bool validation = true;
            if (string.IsNullOrEmpty(smartWareGroupVm.GroupName))
            {
                validation = false;
            }
            else if (smartWareGroupVm.AssignedWares.Count == 0)
            {
                validation = false;
            }
            return validation;
        }

        /// <summary>
        /// Changes made to the fresh group shown for a null parameter are lost, because that
        /// instance is never added to SmartWareGroups; no Validation runs on edit and the result is
        /// ignored.
        /// </summary>
        private void Edit(SmartWareGroupVm smartWareGroupingVm)
        {
            DialogMultiViewService.ShowDialog(smartWareGroupingVm ?? new SmartWareGroupVm(), Mode.Edit);
        }

        /// <summary>
        /// The new group is shown and added to SmartWareGroups when the dialog is confirmed and it passes Validation.
        /// </summary>
        private void CreateSmartWareGroup()
        {
            var smartWareGroupingVm = new SmartWareGroupVm();
            bool? result = DialogMultiViewService.ShowDialog(smartWareGroupingVm, Mode.Edit);
            // HasValue guards against a null result; null, false or a failed Validation discard
            // the new group.
            if (result.HasValue && result.Value && Validation(smartWareGroupingVm))
            {
                _smartWareGroups.Add(smartWareGroupingVm);
            }
        }
        #endregion
    }
}
