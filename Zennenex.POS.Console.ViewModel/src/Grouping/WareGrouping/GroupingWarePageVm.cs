/*
 * Loads every ware-type group master into an observable collection when the page is built, and
 * selects the first one, or an empty placeholder when there are none. Commands created in the
 * constructor drive the page. Create and edit open the group in a dialog from
 * DialogMultiViewService; view does the same read-only, and remove deletes directly. Create and
 * edit turn the dialog's view model into a GroupMaster: a manual group gets ware-id details, and a
 * smart group gets ware-category filters. That model is saved through GroupMaster business calls
 * and the collection is updated. Neither dialog service is assigned here, so both must be set
 * before any command runs.
 */
using EntityType = Zennenex.Infrastructure.Enums.GroupMasterEntityType;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupFiltering.BaseFiltering;
using Zennenex.POS.BusinessLogic.Console.Grouping.Services.IServices;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Dialog.DialogMultiView;
using Zennenex.POS.Console.ViewModel.Order.Menu;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Grouping.WareGrouping
{
	public class GroupingWarePageVm : DependencyObject
	{
		private ObservableCollection<WareGroupVm> _wareGroups;

		/// <summary>
		/// The collection is allocated before FillWareGroups because that method adds to it and
		/// sets the selection; the commands and dialog services do not exist yet at that point, and
		/// the fill does not need them.
		/// </summary>
		public GroupingWarePageVm()
		{

			_wareGroups = new ObservableCollection<WareGroupVm>();

			FillWareGroups();

			EditCommand = new GenericAlwaysOnCommand<WareGroupVm>(Edit);
			RemoveCommand = new GenericAlwaysOnCommand<WareGroupVm>(Remove);
			ViewCommand = new GenericAlwaysOnCommand<WareGroupVm>(View);

			CreateCommand = new AlwaysOnCommand(Create);
		}

		/// <summary>
		/// The new group starts active and has no Id. Only an OK result (true) saves it; false or
		/// null discards it. A failed save is shown in a message box, and the group is not listed,
		/// because Create(WareGroupVm) adds it only as its last step.
		/// </summary>
		void Create()
		{
			WareGroupVm wareGroupVm = new WareGroupVm(new Zennenex.POS.Model.Grouping.EntityModels.GroupMaster() { });
			wareGroupVm.IsActive = true;

			// Show WareGroup that created 
			bool? result = DialogMultiViewService.ShowDialog(wareGroupVm, Dialog.DialogMultiView.Mode.Edit);

			if (result == true)
			{
				try
				{
					Create(wareGroupVm);
				}
				catch (Exception ex)
				{
					MessageBoxVm messageBoxVm = new MessageBoxVm("خطا", ex, Tools.MessageBoxButton.YesNo, Tools.MessageBoxImage.Error);
					DialogService.ShowDialog(messageBoxVm);
				}
			}
		}

		/// <summary>
		/// Deletes the group from storage, then from the list. A failed delete leaves it listed; with
		/// nothing selected nothing happens.
		/// </summary>
		void Remove(WareGroupVm obj)
		{
			// Only the Id is sent to Delete. The list entry is removed by reference, so obj must
			// be the instance held in WareGroups.
			if (obj != null && Controller.GetService<IGroupMasterService>().Delete(new Zennenex.POS.Model.Grouping.EntityModels.GroupMaster() { Id = obj.Id }))
				WareGroups.Remove(obj);
		}
	
		#region private methods

		/// <summary>
		/// Builds the model from the edited copy and keeps its Id so the stored group is updated
		/// rather than a new one added. EntityType is forced to Ware. Manual groups take their
		/// details from each assigned ware's WareId. Smart groups turn each assigned category into
		/// an equality condition and are saved at once.
		/// </summary>
		void EditWareGroup(WareGroupVm wareGroupVm)
		{
			Zennenex.POS.Model.Grouping.EntityModels.GroupMaster groupMaster =
				new Zennenex.POS.Model.Grouping.EntityModels.GroupMaster() { };

			groupMaster.Id = wareGroupVm.Id;
			groupMaster.GroupName = wareGroupVm.GroupName;
			groupMaster.EntityType = (int)EntityType.Ware;// EntityType must be Ware 
			groupMaster.GroupDescription = wareGroupVm.GroupDescription;
			groupMaster.GroupDetails = new List<Zennenex.POS.Model.Grouping.EntityModels.GroupDetail>();

			// EditMode
			if (wareGroupVm.CurrentGroupType == GroupType.Manual)
			{
				groupMaster.GroupType = (int)GroupType.Manual;

				foreach (FoodVm wareModelVm in wareGroupVm.AssignedWares)
				{
					Zennenex.POS.Model.Grouping.EntityModels.GroupDetail groupDetail =
						new Zennenex.POS.Model.Grouping.EntityModels.GroupDetail() { };

					groupDetail.WareId = wareModelVm.WareId;

					groupMaster.GroupDetails.Add(groupDetail);
				}
			}

			else if (wareGroupVm.CurrentGroupType == GroupType.Smart)
			{
				groupMaster.GroupType = (int)GroupType.Smart;

				List<BaseEntityData> WareCategoryList =
					new List<BaseEntityData>();

				foreach (FoodCategoryVm wareModelVm in wareGroupVm.AssignedWareCategories)
				{
					BaseEntityData baseEntityData =
						new BaseEntityData(wareModelVm.WareCategoryId,
							QueryBuilder.Enums.Comparison.isEqual);

					WareCategoryList.Add(baseEntityData);
				}

				// Smart groups are saved here, before the list changes. Their GroupDetails stays
				// empty.
				GroupMaster.EditSmartGroup(groupMaster, WareCategoryList);
			}

			// The old entry is matched by Id rather than by reference, because the dialog edited a
			// clone. If nothing matches, Remove(null) changes nothing and the copy is simply
			// appended. The edited group moves to the end: for a list [A(1), B(2), C(3)], editing
			// B gives [A, C, B'].
			WareGroupVm _selectedWareGroupVm = _wareGroups
				.Where(a => a.Id == wareGroupVm.Id)
				.FirstOrDefault();

			// Update list 
			_wareGroups.Remove(_selectedWareGroupVm);
			_wareGroups.Add(wareGroupVm);

			// Every group type other than Smart, including one that neither branch above matched,
			// is saved through EditManualGroup, after the list has already been updated.
			if (wareGroupVm.CurrentGroupType != GroupType.Smart)
				GroupMaster.EditManualGroup(groupMaster);
		}
		/// <summary>
		/// No Id is set on the model beforehand; the create calls return the new Id.
		/// </summary>
		void Create(WareGroupVm wareGroupVm)
		{
			Zennenex.POS.Model.Grouping.EntityModels.GroupMaster groupMaster =
				new Zennenex.POS.Model.Grouping.EntityModels.GroupMaster() { };

			groupMaster.GroupName = wareGroupVm.GroupName;
			groupMaster.GroupDescription = wareGroupVm.GroupDescription;
			groupMaster.GroupDetails = new List<Zennenex.POS.Model.Grouping.EntityModels.GroupDetail>();
			groupMaster.EntityType = (int) EntityType.Ware;
			groupMaster.IsActive = wareGroupVm.IsActive;

			// Create mode
			if (wareGroupVm.CurrentGroupType == GroupType.Manual)
			{
				groupMaster.GroupType = (int)GroupType.Manual;

				foreach (FoodVm wareModelVm in wareGroupVm.AssignedWares)
				{
					Zennenex.POS.Model.Grouping.EntityModels.GroupDetail groupDetail =
						new Zennenex.POS.Model.Grouping.EntityModels.GroupDetail() { };

					// Here the ware id is read from the ware's Model.Id.
					groupDetail.WareId = wareModelVm.Model.Id;

					groupMaster.GroupDetails.Add(groupDetail);
				}
				// The returned Id is written into the model before the model is attached to the
				// view model. UpdateVmFromModel then gives the view model that Id, and later edit
				// and remove calls depend on it.
				groupMaster.Id =
					GroupMaster.CreateManualGroup(groupMaster);

				// Refresh every attribute of wareGroupVm with addition to groupMaster.Id
				wareGroupVm._model = groupMaster;
				wareGroupVm.UpdateVmFromModel();
			}
			else
			{
				groupMaster.GroupType = (int)GroupType.Smart;
				List<BaseEntityFiltering> WareCategoryFiltering = new List<BaseEntityFiltering>();

				foreach (FoodCategoryVm wareModelVm in wareGroupVm.AssignedWareCategories)
				{
					// Each assigned category becomes an equality filter joined with And. All of
					// them are wrapped in one WareCategoryFiltering for CreateWareSmartGroup.
					BaseEntityFiltering wareCategoryFiltering =
						new BaseEntityFiltering(wareModelVm.WareCategoryId,
							QueryBuilder.Enums.Comparison.isEqual,
							QueryBuilder.Enums.StatementType.And);

					WareCategoryFiltering.Add(wareCategoryFiltering);
				}

				BusinessLogic.Console.Grouping.Business.GroupFiltering.WareCategoryFiltering wareFiltering =
					new BusinessLogic.Console.Grouping.Business.GroupFiltering.WareCategoryFiltering(WareCategoryFiltering);
				groupMaster.Id =
					GroupMaster.CreateWareSmartGroup(groupMaster, wareFiltering);

				// Refresh every attribute of wareGroupVm with addition to groupMaster.Id
				wareGroupVm._model = groupMaster;
				wareGroupVm.UpdateVmFromModel();
			}
			// Reached only after the save call returned, so a failed save never lists the group.
			_wareGroups.Add(wareGroupVm);
		}

		/// <summary>
		/// The dialog edits a clone, so cancelling leaves the listed instance unchanged.
		/// GetBeforEdit loads the clone's wares and categories. On OK, EditWareGroup replaces the
		/// original in the collection with the clone.
		/// </summary>
		void Edit(WareGroupVm wareGroupVm)
		{
			// We need this for not changing wareGroupVm in case of cancelling dialog
			WareGroupVm wareGroupCopyForDialog = wareGroupVm.Clone() as WareGroupVm;
			// Get wares and wareCategories
			wareGroupCopyForDialog.GetBeforEdit();

			// Show WareGroup that has to edit
			bool? result = DialogMultiViewService.ShowDialog(wareGroupCopyForDialog, Dialog.DialogMultiView.Mode.Edit);

			if (result == true)
			{
				try
				{
					EditWareGroup(wareGroupCopyForDialog);
					wareGroupVm = wareGroupCopyForDialog;
				}
				catch (Exception ex)
				{
					MessageBoxVm messageBoxVm = new MessageBoxVm("خطا", ex, Tools.MessageBoxButton.YesNo, Tools.MessageBoxImage.Error);
					DialogService.ShowDialog(messageBoxVm);
				}
			}
		}
		/// <summary>
		/// Works on the listed instance itself, with no clone, so the wares and categories loaded
		/// for the read-only dialog stay on that instance.
		/// </summary>
		void View(WareGroupVm wareGroupVm)
		{
			// Get wares and wareCategories
			wareGroupVm.GetBeforEdit();

			// Show WareGroup that has to view
			DialogMultiViewService.ShowDialog(wareGroupVm, Dialog.DialogMultiView.Mode.Read);
		}
		#endregion
		#region public
		/// <summary>
		/// Used only to show save errors in Create and Edit.
		/// </summary>
		public IDialogService DialogService
        {
            get; set;
        }
        /// <summary>
        /// Used by Create, Edit and View; it has no value until something outside this class
        /// assigns one.
        /// </summary>
        public IDialogMultiViewService DialogMultiViewService
        {
            get; set;
        }

        public GenericAlwaysOnCommand<WareGroupVm> EditCommand
        {
            get; set;
        }
        public GenericAlwaysOnCommand<WareGroupVm> RemoveCommand
        {
            get; set;
        }
        public GenericAlwaysOnCommand<WareGroupVm> ViewCommand
        {
            get; set;
        }
        public AlwaysOnCommand CreateCommand
        {
            get; set;
        }

        /// <summary>
        /// Read-only, so the collection instance is never replaced and view bindings stay attached;
        /// only its contents change.
        /// </summary>
        public ObservableCollection<WareGroupVm> WareGroups
        {
            get
            {
                return _wareGroups;
            }
        }


        /// <summary>
        /// Backed by a dependency property so the view is notified of changes. This class sets it
        /// only in FillWareGroups.
        /// </summary>
        public WareGroupVm SelectedWareGroups
        {
            get { return (WareGroupVm)GetValue(SelectedWareGroupsProperty); }
            set { SetValue(SelectedWareGroupsProperty, value); }
        }

		/// <summary>
		/// Get all groupMasters from database and add them as WareGroupVm to _wareGroups
		/// </summary>
		void FillWareGroups()
		{
			IList<Zennenex.POS.Model.Grouping.EntityModels.GroupMaster> groupMasterList =
				Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupMaster.GetAllGroupMaster(Zennenex.Infrastructure.Enums.GroupMasterEntityType.Ware);

			foreach (var model in groupMasterList)
			{
				WareGroupVm wareGroupVm
					= new WareGroupVm(model);

				_wareGroups.Add(wareGroupVm);
			}

			// With no groups, a placeholder wrapping an empty GroupMaster is selected so the
			// selection is not null after construction. The placeholder is not added to
			// WareGroups.
			if (_wareGroups.Count > 0)
			{
				SelectedWareGroups = _wareGroups[0];
			}
			else
			{
				SelectedWareGroups = new Grouping.WareGrouping.WareGroupVm(new Zennenex.POS.Model.Grouping.EntityModels.GroupMaster() { });
			}
		}
		#endregion

		#region Dependency Properties

		/// <summary>
		/// The default is null, but construction always replaces it through FillWareGroups.
		/// </summary>
		public static readonly DependencyProperty SelectedWareGroupsProperty =
            DependencyProperty.Register("SelectedWareGroups", typeof(WareGroupVm), typeof(GroupingWarePageVm),
                new PropertyMetadata(null)
            );
        #endregion
    }
}
