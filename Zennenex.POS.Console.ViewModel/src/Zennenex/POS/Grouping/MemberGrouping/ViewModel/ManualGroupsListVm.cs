/*
 * Keeps the list of manual member groups shown on screen and runs create, view, edit and remove
 * for them. The constructor loads every stored manual group of the مشتریان entity type into
 * ManualGroups and selects the first, or a new empty group when none exist. Create and Edit show a
 * ManualGroupingVm in an edit dialog. Only on a true dialog result do they turn it into a
 * GroupMaster with one detail per assigned member, save it through the business layer and update
 * the list. DialogService and DialogMultiViewService are set from outside and are used without
 * null checks.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business;
using Zennenex.POS.BusinessLogic.Console.Grouping.Services.IServices;
using Zennenex.POS.Console.ViewModel;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Grouping.EntityModels;
using Zennenex.POS.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Zennenex.POS.Grouping.MemberGrouping.ViewModel
{
    public class ManualGroupsListVm : DependencyObject
    {
        private ObservableCollection<ManualGroupingVm> _manualGroups = new ObservableCollection<ManualGroupingVm>();
        /// <summary>
        /// Groups are loaded before the commands are created; FillManualGroups does not use the
        /// commands.
        /// </summary>
        public ManualGroupsListVm()
        {
            FillManualGroups();
            EditCommand = new GenericAlwaysOnCommand<ManualGroupingVm>(this.Edit);
            RemoveCommand = new GenericAlwaysOnCommand<ManualGroupingVm>(this.Remove);
            ViewCommand = new GenericAlwaysOnCommand<ManualGroupingVm>(this.View);
            CreateCommand = new AlwaysOnCommand(this.Create);
        }
        
        private void FillManualGroups()
        {
            //manual
            foreach (var item in Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupMaster.GetAllGroupMaster(GroupMasterEntityType.مشتریان, new[] { ((int)GroupMasterType.ManualGroup).ToString() }))
            {
                var manualGroupingVm = new ManualGroupingVm(item);
                _manualGroups.Add(manualGroupingVm);
            }
            // When the list is empty, the selected group is a fresh model with default fields, and
            // it is not added to ManualGroups.
            Zennenex.POS.Model.Grouping.EntityModels.GroupMaster groupMaster = new Zennenex.POS.Model.Grouping.EntityModels.GroupMaster();
            if (_manualGroups.Count != 0)
                SelectedManualGroup = _manualGroups[0];
            else
                SelectedManualGroup = new ManualGroupingVm(groupMaster);
        }
        public Zennenex.POS.Console.ViewModel.Dialog.IDialogService DialogService { get; set; }
        public IDialogMultiViewService DialogMultiViewService { get; set; }
        public AlwaysOnCommand CreateCommand { get; set; }
        public GenericAlwaysOnCommand<ManualGroupingVm> EditCommand { get; set; }
        public GenericAlwaysOnCommand<ManualGroupingVm> RemoveCommand { get; set; }
        public GenericAlwaysOnCommand<ManualGroupingVm> ViewCommand { get; set; }

        public static readonly DependencyProperty SelectedManualGroupProperty =
        DependencyProperty.Register("SelectedManualGroup", typeof(ManualGroupingVm), typeof(ManualGroupingVm),
        new PropertyMetadata(null));
        public ManualGroupingVm SelectedManualGroup
        {
            get
            {
                return (ManualGroupingVm)GetValue(SelectedManualGroupProperty);
            }
            set
            {
                SetValue(SelectedManualGroupProperty, value);
            }
        }

        public ObservableCollection<ManualGroupingVm> ManualGroups
        {
            get
            {
                return _manualGroups;
            }
        }
        /// <summary>
        /// Reloads the group's assigned members from storage, which clears any earlier contents of
        /// that list, then shows the group read-only.
        /// </summary>
        private void View(ManualGroupingVm manualGroupingVm)
        {
            manualGroupingVm.ReloadGetMembersGroupMaster();
            DialogMultiViewService.ShowDialog(manualGroupingVm, Mode.Read);
        }

        /// <summary>
        /// Deletes the group from storage and then from the shown list. A failed delete leaves it
        /// listed; with nothing selected nothing happens.
        /// </summary>
        private void Remove(ManualGroupingVm manualGroupingVm)
        {
            // Only the Id is filled in the entity passed to Delete.
            if (manualGroupingVm != null && Controller.GetService<IGroupMasterService>().Delete(new Zennenex.POS.Model.Grouping.EntityModels.GroupMaster { Id = manualGroupingVm.Id }))
                _manualGroups.Remove(manualGroupingVm);
        }

        /// <summary>
        /// Edits a clone, so the listed entry keeps its values if the dialog is cancelled or saving
        /// fails. The clone loads its members from storage, and CanEdit is false when
        /// ExistsGroupMasterIdByDiscountIdInFacture reports the group id. On a true result,
        /// EditManualGroup saves and swaps the clone into the list. A failed save is shown in a
        /// message box and leaves the list unchanged.
        /// </summary>
        private void Edit(ManualGroupingVm manualGroupingVm)
        {
            var mangingEdit = manualGroupingVm.Clone() as ManualGroupingVm;
            mangingEdit.ReloadGetMembersGroupMaster();
            mangingEdit.CanEdit = !Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupMaster.ExistsGroupMasterIdByDiscountIdInFacture(manualGroupingVm.Id);
            mangingEdit.DialogService = this.DialogService;
            bool? result = DialogMultiViewService.ShowDialog(mangingEdit, Mode.Edit);
            if (result.HasValue && result.Value)
            {
                try
                {
                    EditManualGroup(mangingEdit);
                    manualGroupingVm = mangingEdit;
                }
                catch (Exception ex)
                {
                    DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton.YesNo, Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage.Error));
                }
            }
        }
        
        /// <summary>
        /// Opens an empty, active, editable group in the edit dialog and saves it only when the
        /// dialog returns true. A save error is shown through DialogService.
        /// </summary>
        private void Create()
        {
            Zennenex.POS.Model.Grouping.EntityModels.GroupMaster groupMaster = new Zennenex.POS.Model.Grouping.EntityModels.GroupMaster();
            var manualGroupingVm = new ManualGroupingVm(groupMaster);
            manualGroupingVm.IsActive = true;
            manualGroupingVm.CanEdit = true;
            manualGroupingVm.DialogService = this.DialogService;
            bool? result = DialogMultiViewService.ShowDialog(manualGroupingVm, Mode.Edit);
            if (result.HasValue && result.Value)
            {
                try
                {
                    CreateManualGroup(manualGroupingVm);
                }
                catch (Exception ex)
                {
                    MessageBoxVm messageBox = new MessageBoxVm("خطا", ex, Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton.YesNo, Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage.Error);
                    DialogService.ShowDialog(messageBox);
                }
            }
        }
        /// <summary>
        /// Builds a new GroupMaster carrying the id, the fields and one detail per assigned member,
        /// so the saved detail set is exactly the assigned list at the moment of confirming. After
        /// the save, the entry with the same Id is removed and the edited view model appended, so
        /// an edited group moves to the end of the list. If the save throws, the list is not
        /// touched.
        /// </summary>
        private void EditManualGroup(ManualGroupingVm manualGroupingVm)
        {
            Zennenex.POS.Model.Grouping.EntityModels.GroupMaster groupMaster = new Zennenex.POS.Model.Grouping.EntityModels.GroupMaster();
            groupMaster.Id = manualGroupingVm.Id;
            groupMaster.GroupName = manualGroupingVm.GroupName;
            // Group type and entity type are fixed to the same values FillManualGroups loads by,
            // so a saved group still appears in that list.
            groupMaster.GroupType = (int)GroupMasterType.ManualGroup;
            groupMaster.EntityType = (int)GroupMasterEntityType.مشتریان;
            groupMaster.GroupDescription = manualGroupingVm.GroupDescription;
            groupMaster.IsActive = manualGroupingVm.IsActive;
            groupMaster.GroupDetails = new List<GroupDetail>();
            foreach (var item in manualGroupingVm.AssignedMembers)
            {
                var groupDetail = new GroupDetail();
                // Filled from Model.Id, as CreateManualGroup does for the
                // same field.
                groupDetail.MemberId = item.Model.Id;
                groupMaster.GroupDetails.Add(groupDetail);
            }
            Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupMaster.EditManualGroup(groupMaster);
            var find = _manualGroups.Where(a=>a.Id == manualGroupingVm.Id).FirstOrDefault();
            _manualGroups.Remove(find);
            _manualGroups.Add(manualGroupingVm);
        }
        /// <summary>
        /// Saves a new group and stores the returned id on the entity. It then sets that entity as
        /// the view model's model and reruns UpdateVmFromModel, so Id and MemberIds match what was
        /// saved before the view model joins the list.
        /// </summary>
        private void CreateManualGroup(ManualGroupingVm manualGroupingVm)
        {
            Zennenex.POS.Model.Grouping.EntityModels.GroupMaster groupMaster = new Zennenex.POS.Model.Grouping.EntityModels.GroupMaster();
            groupMaster.GroupName = manualGroupingVm.GroupName;
            groupMaster.GroupType = (int)GroupMasterType.ManualGroup;
            groupMaster.EntityType = (int)GroupMasterEntityType.مشتریان;
            groupMaster.GroupDescription = manualGroupingVm.GroupDescription;
            groupMaster.IsActive = manualGroupingVm.IsActive;
            groupMaster.GroupDetails = new List<GroupDetail>();
            foreach (var item in manualGroupingVm.AssignedMembers)
            {
                var groupDetail = new GroupDetail();
                groupDetail.MemberId = item.Model.Id;
                groupMaster.GroupDetails.Add(groupDetail);
            }
            groupMaster.Id = Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupMaster.CreateManualGroup(groupMaster);
            manualGroupingVm._model = groupMaster;
            manualGroupingVm.UpdateVmFromModel();
            _manualGroups.Add(manualGroupingVm);
        }
    }
}
