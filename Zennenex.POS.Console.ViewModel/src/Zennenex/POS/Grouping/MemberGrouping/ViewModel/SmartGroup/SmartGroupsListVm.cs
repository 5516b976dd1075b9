/*
 * Lists the member smart groups and runs their view, edit, remove and create actions. The groups
 * are loaded once, in the constructor, from the group master logic and wrapped as SmartGroupVm
 * objects in an observable collection. Edit and create open a SmartGroupVm in
 * DialogMultiViewService. On a true result they turn its selected filters into filtering models,
 * save them through the group master logic and then update the collection. DialogService and
 * DialogMultiViewService are set from outside after construction and must be assigned before any
 * command runs.
 */
namespace Zennenex.POS.Grouping.MemberGrouping.ViewModel.SmartGroup
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows;
    using Console.ViewModel.Dialog;
    using Console.ViewModel.Member;
    using Console.ViewModel.Tools;
    using Infrastructure.DependencyInjection;
    using Infrastructure.Enums;
    using Model.Grouping.EntityModels;
    using POS.BusinessLogic.Console.Grouping.Business.GroupFiltering;
    using POS.BusinessLogic.Console.Grouping.Business.GroupFiltering.BaseFiltering;
    using POS.BusinessLogic.Console.Grouping.Services.IServices;
    using POS.BusinessLogic.Console.Member;
    using POS.Console.ViewModel.Dialog.DialogMultiView;
    using POS.ViewModel;
    using GroupMasterLogic = POS.BusinessLogic.Console.Grouping.Business.GroupMaster;
    using MessageBoxButton = Console.ViewModel.Tools.MessageBoxButton;
    using MessageBoxImage = Console.ViewModel.Tools.MessageBoxImage;

    public class SmartGroupsListVm : DependencyObject
    {
        ObservableCollection<SmartGroupVm> _smartGroups = new ObservableCollection<SmartGroupVm>();

        public SmartGroupsListVm()
        {
            // Groups are loaded synchronously before the commands exist, so construction waits on
            // the storage query.
            FillSmartGroups();

            EditCommand = new GenericAlwaysOnCommand<SmartGroupVm>(Edit);
            RemoveCommand = new GenericAlwaysOnCommand<SmartGroupVm>(Remove);
            ViewCommand = new GenericAlwaysOnCommand<SmartGroupVm>(View);

            CreateSmartGroupCommand = new AlwaysOnCommand(CreateSmartGroup);
        }

        void FillSmartGroups()
        {
            // The group type is passed as its integer value in string form, so only smart groups
            // of members are returned.
            foreach (var groupingMasterModel in GroupMasterLogic.GetAllGroupMaster(GroupMasterEntityType.Member, new[] { ((int)GroupMasterType.SmartGroup).ToString() }))
            {
                var smartGroup = new SmartGroupVm(groupingMasterModel);
                _smartGroups.Add(smartGroup);
            }

            // With no groups, a blank view model becomes the selection; it is not added to
            // SmartGroups.
            if (_smartGroups.Count != 0)
                SelectedSmartGroup = _smartGroups.First();
            else
                SelectedSmartGroup = new SmartGroupVm(new GroupMaster());
        }

        public static readonly DependencyProperty SelectedSmartGroupProperty = DependencyProperty.Register(
            "SelectedSmartGroup", typeof(SmartGroupVm), typeof(SmartGroupsListVm), new PropertyMetadata(null));

        public IDialogMultiViewService DialogMultiViewService { get; set; }

        public GenericAlwaysOnCommand<SmartGroupVm> EditCommand { get; set; }

        public GenericAlwaysOnCommand<SmartGroupVm> RemoveCommand { get; set; }

        public GenericAlwaysOnCommand<SmartGroupVm> ViewCommand { get; set; }

        public IDialogService DialogService { get; set; }

        public AlwaysOnCommand CreateSmartGroupCommand { get; set; }

        public SmartGroupVm SelectedSmartGroup
        {
            get { return (SmartGroupVm)GetValue(SelectedSmartGroupProperty); }
            set { SetValue(SelectedSmartGroupProperty, value); }
        }

        public ObservableCollection<SmartGroupVm> SmartGroups
        {
            get { return _smartGroups; }
        }

        void View(SmartGroupVm smartGroupingVm)
        {
            // Starts again from the first page of members, so the read dialog does not carry
            // members over from an earlier view.
            smartGroupingVm.ReloadGetMembersGroupMaster();
            DialogMultiViewService.ShowDialog(smartGroupingVm, Mode.Read);
        }

        /// <summary>
        /// Deletes the group from storage, then takes it out of the list. A failed delete leaves it
        /// listed; with nothing selected nothing happens.
        /// </summary>
        void Remove(SmartGroupVm smartGroupingVm)
        {
            // Only the Id is set on the GroupMaster sent to Delete, and the service is resolved
            // from Controller on every call.
            if (smartGroupingVm != null && Controller.GetService<IGroupMasterService>().Delete(new GroupMaster { Id = smartGroupingVm.Id }))
                _smartGroups.Remove(smartGroupingVm);
        }

        void Edit(SmartGroupVm smartGroupingVm)
        {
            // Edits happen on a clone, so a cancelled dialog leaves the listed group unchanged.
            var clone = smartGroupingVm.Clone() as SmartGroupVm;
            // Editing is allowed only when the facture check reports no use of this group's id.
            clone.CanEdit = !GroupMasterLogic.ExistsGroupMasterIdByDiscountIdInFacture(clone.Id);
            // Loads the saved filters into the clone, since Clone starts it with empty ones.
            clone.fillValues();
            clone.DialogService = DialogService;

            var dialogResult = DialogMultiViewService.ShowDialog(clone, Mode.Edit);

            // A null or false dialog result discards the clone.
            if (dialogResult.HasValue && dialogResult.Value)
            {
                try
                {
                    // If the save throws, the error is shown in a Yes/No message box whose answer
                    // is not read.
                    EditSmartGroup(clone);
                    smartGroupingVm = clone;
                }
                catch (Exception e)
                {
                    var dialogVm = new MessageBoxVm("خطا", e, MessageBoxButton.YesNo, MessageBoxImage.Error);
                    DialogService.ShowDialog(dialogVm);
                }
            }
        }

        /// <summary>
        /// Builds the GroupMaster and filter list from the dialog values, saves them, then swaps
        /// the edited view model into the collection. Each selected filter becomes three
        /// conditions: the period count compared with Equal in the MemberFacture statement, and the
        /// lower and upper bounds compared with GreaterThanOrEqual and LessThanOrEqual in the
        /// Having statement, so both bounds are inclusive. For example, FromPrice 100, ToPrice 500
        /// and PeriodCount 3 give period = 3, value &gt;= 100 and value &lt;= 500.
        /// </summary>
        void EditSmartGroup(SmartGroupVm smartGroupVm)
        {
            var groupMaster = new GroupMaster
            {
                Id = smartGroupVm.Id,
                GroupName = smartGroupVm.GroupName,
                GroupType = (int)GroupMasterType.SmartGroup,
                EntityType = (int)GroupMasterEntityType.Member,
                GroupDescription = smartGroupVm.GroupDescription
            };

            var filteringItems = new List<BaseEntityData>();
            if (smartGroupVm.CountOfBuyingInPeriodFiltering.IsSelected)
            {
                var equalReferenceValue = new BaseEntityFiltering(smartGroupVm.CountOfBuyingInPeriodFiltering.PeriodCount, global::QueryBuilder.Enums.Comparison.Equal, global::QueryBuilder.Enums.StatementType.MemberFacture);
                var greaterReferenceValue = new BaseEntityFiltering(smartGroupVm.CountOfBuyingInPeriodFiltering.FromCount, global::QueryBuilder.Enums.Comparison.GreaterThanOrEqual, global::QueryBuilder.Enums.StatementType.Having);
                var lessReferenceValue = new BaseEntityFiltering(smartGroupVm.CountOfBuyingInPeriodFiltering.ToCount, global::QueryBuilder.Enums.Comparison.LessThanOrEqual, global::QueryBuilder.Enums.StatementType.Having);
                // The count filter takes its conditions as equal, greater, less, while the price
                // filter below takes greater, less, equal; keep each order when changing either
                // call.
                var model = new CountOfBuyingInPeriodFiltering(equalReferenceValue, greaterReferenceValue,
                    lessReferenceValue);

                filteringItems.Add(new BaseEntityData(model, model.QueryStringType));
            }
            if (smartGroupVm.PriceOfBuyingInPeriodFiltering.IsSelected)
            {
                var equalReferenceValue = new BaseEntityFiltering(smartGroupVm.PriceOfBuyingInPeriodFiltering.PeriodCount, global::QueryBuilder.Enums.Comparison.Equal, global::QueryBuilder.Enums.StatementType.MemberFacture);
                var greaterReferenceValue = new BaseEntityFiltering(smartGroupVm.PriceOfBuyingInPeriodFiltering.FromPrice, global::QueryBuilder.Enums.Comparison.GreaterThanOrEqual, global::QueryBuilder.Enums.StatementType.Having);
                var lessReferenceValue = new BaseEntityFiltering(smartGroupVm.PriceOfBuyingInPeriodFiltering.ToPrice, global::QueryBuilder.Enums.Comparison.LessThanOrEqual, global::QueryBuilder.Enums.StatementType.Having);
                var model = new PriceOfBuyingInPeriodFiltering(greaterReferenceValue, lessReferenceValue,
                    equalReferenceValue);

                filteringItems.Add(new BaseEntityData(model, model.QueryStringType));
            }

            // If this save throws, the collection is left as it was.
            GroupMasterLogic.EditSmartGroup(groupMaster, filteringItems);

            // The listed instance with the same Id is removed and the edited clone appended, so an
            // edited group moves to the end of the list; if none matches, Remove receives null and
            // returns false.
            var smartGroupToRemove = _smartGroups
                .Where(a => a.Id == smartGroupVm.Id)
                .FirstOrDefault();
            _smartGroups.Remove(smartGroupToRemove);
            _smartGroups.Add(smartGroupVm);
        }

        /// <summary>
        /// Builds the filters the same way as EditSmartGroup, but sends no Id and includes
        /// IsActive; the new Id comes back from CreateSmartGroup.
        /// </summary>
        void Create(SmartGroupVm smartGroupVm)
        {
            var groupMaster = new GroupMaster
            {
                GroupName = smartGroupVm.GroupName,
                GroupType = (int)GroupMasterType.SmartGroup,
                EntityType = (int)GroupMasterEntityType.Member,
                GroupDescription = smartGroupVm.GroupDescription,
                IsActive = smartGroupVm.IsActive
            };

            var filteringItems = new List<BaseEntityData>();
            if (smartGroupVm.CountOfBuyingInPeriodFiltering.IsSelected)
            {
                var equalReferenceValue = new BaseEntityFiltering(smartGroupVm.CountOfBuyingInPeriodFiltering.PeriodCount, global::QueryBuilder.Enums.Comparison.Equal, global::QueryBuilder.Enums.StatementType.MemberFacture);
                var greaterReferenceValue = new BaseEntityFiltering(smartGroupVm.CountOfBuyingInPeriodFiltering.FromCount, global::QueryBuilder.Enums.Comparison.GreaterThanOrEqual, global::QueryBuilder.Enums.StatementType.Having);
                var lessReferenceValue = new BaseEntityFiltering(smartGroupVm.CountOfBuyingInPeriodFiltering.ToCount, global::QueryBuilder.Enums.Comparison.LessThanOrEqual, global::QueryBuilder.Enums.StatementType.Having);
                var model = new CountOfBuyingInPeriodFiltering(equalReferenceValue, greaterReferenceValue,
                    lessReferenceValue);

                filteringItems.Add(new BaseEntityData(model, model.QueryStringType));
            }
            if (smartGroupVm.PriceOfBuyingInPeriodFiltering.IsSelected)
            {
                var equalReferenceValue = new BaseEntityFiltering(smartGroupVm.PriceOfBuyingInPeriodFiltering.PeriodCount, global::QueryBuilder.Enums.Comparison.Equal, global::QueryBuilder.Enums.StatementType.MemberFacture);
                var greaterReferenceValue = new BaseEntityFiltering(smartGroupVm.PriceOfBuyingInPeriodFiltering.FromPrice, global::QueryBuilder.Enums.Comparison.GreaterThanOrEqual, global::QueryBuilder.Enums.StatementType.Having);
                var lessReferenceValue = new BaseEntityFiltering(smartGroupVm.PriceOfBuyingInPeriodFiltering.ToPrice, global::QueryBuilder.Enums.Comparison.LessThanOrEqual, global::QueryBuilder.Enums.StatementType.Having);
                var model = new PriceOfBuyingInPeriodFiltering(greaterReferenceValue, lessReferenceValue,
                    equalReferenceValue);

                filteringItems.Add(new BaseEntityData(model, model.QueryStringType));
            }

            groupMaster.Id = GroupMasterLogic.CreateSmartGroup(groupMaster, filteringItems);

            // Pointing the view model at the saved model and re-reading it gives the view model
            // its new Id, so later edits and deletes target the stored group.
            smartGroupVm._model = groupMaster;
            smartGroupVm.UpdateVmFromModel();
            _smartGroups.Add(smartGroupVm);
        }

        void CreateSmartGroup()
        {
            // Starts from a blank model, then turns IsActive and CanEdit on; a cancelled dialog
            // simply drops this instance.
            var smartGroup = new SmartGroupVm(new GroupMaster())
            {
                IsActive = true,
                CanEdit = true,
                DialogService = DialogService,
            };

            var dialogResult = DialogMultiViewService.ShowDialog(smartGroup, Mode.Edit);

            if (dialogResult.HasValue && dialogResult.Value)
            {
                try
                {
                    // An exception from CreateSmartGroup leaves the new group out of the list and
                    // is reported in a message box.
                    Create(smartGroup);
                }
                catch (Exception e)
                {
                    var dialogVm = new MessageBoxVm("خطا", e, MessageBoxButton.YesNo, MessageBoxImage.Error);
                    DialogService.ShowDialog(dialogVm);
                }
            }
        }
    }
}
