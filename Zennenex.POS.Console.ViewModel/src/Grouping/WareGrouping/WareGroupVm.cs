/*
 * Edits one ware group for a dialog, whether it is a manual group of individual wares or a smart
 * group of ware categories. The constructor copies the group model into bindable properties and
 * into the id lists WareIds and WareCategoryIds. GetBeforEdit then turns those ids into entries in
 * the assigned collections, while Search and SearchCategories fill the unassigned collections from
 * the business layer. The Send commands move items between each assigned and unassigned pair. Ok
 * and Cancel run dialog action commands built over this instance, and Clone copies the editable
 * scalars and the id lists into a new instance over the same model.
 */
using System;
using System.Windows;
using System.Linq;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.ViewModel;
using Zennenex.Utility;
using System.Reflection;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Model.Grouping.EntityModels;
using Zennenex.POS.Console.ViewModel.Order.Menu;

using Zennenex.POS.BusinessLogic.Console.Grouping.Business;
using GroupMaster = Zennenex.POS.Model.Grouping.EntityModels.GroupMaster;
using LogManager = Zennenex.Utility.LogManager;

namespace Zennenex.POS.Console.ViewModel.Grouping.WareGrouping
{
    /// <summary>
    /// Implements IDialogCloseRequested so a dialog host can subscribe to CloseRequested, and
    /// ICloneable so a copy can be edited and then discarded.
    /// </summary>
    public class WareGroupVm : DependencyObject, IDialogCloseRequested, ICloneable
    {
        #region Constructor

        /// <summary>
        /// Construct View Model
        /// </summary>
        public WareGroupVm(GroupMaster model)
        {
            // The reference is kept as is, and Clone passes this same reference on, so all clones
            // share one GroupMaster.
            _model = model;

            SearchCommand = new AlwaysOnCommand(Search);
            // The command for moving one ware into the assigned list is wired to
            // SendToAssignedMembers, the method that adds SelectedUnAssignedWare.
            SendToAssignedWaresCommand = new AlwaysOnCommand(SendToAssignedMembers);
            SendAllToUnAssignedWaresCommand = new AlwaysOnCommand(SendAllToUnAssignedWare);
            SendAllToAssignedWaresCommand = new AlwaysOnCommand(SendAllToAssignedWare);
            SendToUnAssignedWaresCommand = new AlwaysOnCommand(SendToUnAssignedWare);
            SendToAssignedWareCategoriesCommand = new AlwaysOnCommand(SendToAssignedWareCategories);
            SendAllToUnAssignedWareCategoriesCommand = new AlwaysOnCommand(SendAllToUnAssignedWareCategories);
            SendAllToAssignedWareCategoriesCommand = new AlwaysOnCommand(SendAllToAssignedWareCategories);
            SendToUnAssignedWareCategoriesCommand = new AlwaysOnCommand(SendToUnAssignedWareCategories);
            OkCommand = new AlwaysOnCommand(Ok);
            CancelCommand = new AlwaysOnCommand(Cancel);

            // Ok and Cancel run these two commands. They must exist before any button can be
            // clicked, which is why they are created in the constructor.
            OkDialog = DialogActionCommand.CreateOkCommand(this);
            CancelDialog = DialogActionCommand.CreateCancelCommand(this);

            // This runs after the field initializers, so WareIds and WareCategoryIds already exist
            // to be filled. A null model throws here when _model.Id is read.
            UpdateVmFromModel();
        }

        #endregion

        #region Dependency Properties declarations

        public static readonly DependencyProperty GroupNameProperty =
           DependencyProperty.Register("GroupName", typeof(string),
               typeof(WareGroupVm), new PropertyMetadata(""));

        public static readonly DependencyProperty GroupDescriptionProperty =
            DependencyProperty.Register("GroupDescription", typeof(string),
                typeof(WareGroupVm), new PropertyMetadata(""));

        public static readonly DependencyProperty FromWareCodeProperty =
            DependencyProperty.Register("FromWareCode", typeof(string),
                typeof(WareGroupVm), new PropertyMetadata(""));

        public static readonly DependencyProperty ToWareCodeProperty =
            DependencyProperty.Register("ToWareCode", typeof(string),
                typeof(WareGroupVm), new PropertyMetadata(""));

        public static readonly DependencyProperty WareNameProperty =
            DependencyProperty.Register("WareName", typeof(string),
                typeof(WareGroupVm), new PropertyMetadata(""));

        /// <summary>
        /// Each Selected property holds the list item that a single-item Send command acts on. A
        /// null value makes that command do nothing.
        /// </summary>
        public static readonly DependencyProperty SelectedAssignedWareProperty =
            DependencyProperty.Register("SelectedAssignedWare", typeof(FoodVm), 
                typeof(WareGroupVm), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedUnAssignedWareProperty =
            DependencyProperty.Register("SelectedUnAssignedWare", typeof(FoodVm),
                typeof(WareGroupVm), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedAssignedWareCategoryProperty =
            DependencyProperty.Register("SelectedAssignedWareCategory", typeof(FoodCategoryVm), 
                typeof(WareGroupVm), new PropertyMetadata(null));

        public static readonly DependencyProperty SelectedUnAssignedWareCategoryProperty =
            DependencyProperty.Register("SelectedUnAssignedWareCategory", typeof(FoodCategoryVm),
                typeof(WareGroupVm), new PropertyMetadata(null));

        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool),
                typeof(WareGroupVm), new PropertyMetadata(true, (d, e) => { }));

        /// <summary>
        /// The default is the enum's default value; the value is set only when
        /// the model's group type is Manual or Smart.
        /// </summary>
        public static readonly DependencyProperty CurrentGroupTypeProperty =
            DependencyProperty.Register("CurrentGroupType", typeof(GroupType),
                typeof(WareGroupVm), new PropertyMetadata(default(GroupType)));

        public static readonly DependencyProperty SearchWareNameProperty =
            DependencyProperty.Register("SearchWareName", typeof(string),
                typeof(WareGroupVm), new PropertyMetadata(""));

        #endregion

        #region Private Fields

        /// <summary>
        /// These collections are never replaced, only cleared and refilled, so views bound to the
        /// getters keep watching the same instances. A clone starts with all four empty.
        /// </summary>
        private ObservableCollection<FoodVm> _assignedWares = new ObservableCollection<FoodVm>();
        private ObservableCollection<FoodVm> _unAssignedWares = new ObservableCollection<FoodVm>();

        private ObservableCollection<FoodCategoryVm> _assignedWareCategories = new ObservableCollection<FoodCategoryVm>();
        private ObservableCollection<FoodCategoryVm> _unAssignedWareCategories = new ObservableCollection<FoodCategoryVm>();
        #endregion

        #region Public Fields
        /// <summary>
        /// This is the model the view model was built from. It is read by UpdateVmFromModel and
        /// GetBeforEdit, and the edited values are never written back to it here.
        /// </summary>
        public GroupMaster _model;
        /// <summary>
        /// These are the ware ids of a manual group. UpdateVmFromModel fills them, Clone copies
        /// them, and GetBeforEdit resolves them into AssignedWares.
        /// </summary>
        public List<int> WareIds = new List<int>();
        /// <summary>
        /// These ids come from the model's query strings in a smart group, and GetBeforEdit
        /// resolves them as ware category ids.
        /// </summary>
        public List<int> WareCategoryIds = new List<int>();

        #endregion

        #region IDialogCloseRequested Members

        public event EventHandler<DialogCloseRequestedEventArgs>
                                                    CloseRequested;

        /// <summary>
        /// With no subscribers the null-conditional call raises nothing. The result, which may be
        /// null, reaches the handler inside the event arguments.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult) =>
            CloseRequested?.Invoke(this,
                    new DialogCloseRequestedEventArgs(dialogResult));

        #endregion

        #region Properties

        /// <summary>
        /// Id is a plain property copied from the model, so bindings are not notified when it
        /// changes.
        /// </summary>
        public int Id { get; set; }

        #region Commands

        public AlwaysOnCommand SearchCommand { get; set; }
        public AlwaysOnCommand SendToAssignedWaresCommand { get; set; }
        public AlwaysOnCommand SendAllToUnAssignedWaresCommand { get; set; }
        public AlwaysOnCommand SendAllToAssignedWaresCommand { get; set; }
        public AlwaysOnCommand SendToUnAssignedWaresCommand { get; set; }
        public AlwaysOnCommand SendToAssignedWareCategoriesCommand { get; set; }
        public AlwaysOnCommand SendAllToUnAssignedWareCategoriesCommand { get; set; }
        public AlwaysOnCommand SendAllToAssignedWareCategoriesCommand { get; set; }
        public AlwaysOnCommand SendToUnAssignedWareCategoriesCommand { get; set; }
        public DialogActionCommand CancelDialog { get; set; }

        public DialogActionCommand OkDialog { get; set; }
        /// <summary>
        /// OK command performs <see cref="Ok"/> method to confirm
        /// the edited group in <see cref="WareGroupVm"/> class.
        /// </summary>
        public AlwaysOnCommand OkCommand { get; set; }

        /// <summary>
        /// Cancel command performs <see cref="Cancel"/> method to cancel
        /// the edited group in <see cref="WareGroupVm"/> class.
        /// </summary>
        public AlwaysOnCommand CancelCommand { get; set; }

        #endregion

        public string GroupName
        {
            get { return (string)GetValue(GroupNameProperty); }
            set { SetValue(GroupNameProperty, value); }
        }

        public string GroupDescription
        {
            get { return (string)GetValue(GroupDescriptionProperty); }
            set { SetValue(GroupDescriptionProperty, value); }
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

        public FoodCategoryVm SelectedAssignedWareCategory
        {
            get { return (FoodCategoryVm)GetValue(SelectedAssignedWareCategoryProperty); }
            set { SetValue(SelectedAssignedWareCategoryProperty, value); }
        }

        public FoodCategoryVm SelectedUnAssignedWareCategory
        {
            get { return (FoodCategoryVm)GetValue(SelectedUnAssignedWareCategoryProperty); }
            set { SetValue(SelectedUnAssignedWareCategoryProperty, value); }
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        /// <summary>
        /// The collection is exposed read-only so callers change its contents through the Send
        /// methods instead of replacing it.
        /// </summary>
        public ObservableCollection<FoodVm> AssignedWares
        {
            get { return _assignedWares; }
        }

        public ObservableCollection<FoodVm> UnAssignedWares
        {
            get { return _unAssignedWares; }
        }
        public ObservableCollection<FoodCategoryVm> AssignedWareCategories
        {
            get { return _assignedWareCategories; }
        }

        public ObservableCollection<FoodCategoryVm> UnAssignedWareCategories
        {
            get { return _unAssignedWareCategories; }
        }

        public GroupType CurrentGroupType
        {
            get { return (GroupType)GetValue(CurrentGroupTypeProperty); }
            set { SetValue(CurrentGroupTypeProperty, value); }
        }

        public string SearchWareName {
            get { return (string)GetValue(SearchWareNameProperty); }
            set { SetValue(SearchWareNameProperty, value); }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Update view model from the group model
        /// </summary>
        public void UpdateVmFromModel()
        {
            // The scalar values are copied first, so they are set even when the group type matches
            // neither case below.
            Id = _model.Id;
            GroupName = _model.GroupName;
            GroupDescription = _model.GroupDescription;
            IsActive = _model.IsActive;

            // A null GroupType becomes 0, and any value other than Manual or Smart falls through
            // without a match. In that case CurrentGroupType keeps its default and both id lists
            // stay empty.
            switch (_model.GroupType.HasValue ? _model.GroupType.Value : 0)
            {
                case (int)GroupType.Manual:
                    CurrentGroupType = GroupType.Manual;
                    // The list is cleared only when details exist. With null details, any ids
                    // already in WareIds are kept.
                    if (_model.GroupDetails != null)
                    {
                        WareIds.Clear();
                        foreach (GroupDetail groupDetail in _model.GroupDetails)
                        {
                            // A detail with no WareId contributes 0 rather than being skipped.
                            WareIds.Add(groupDetail.WareId.GetValueOrDefault());
                        }
                    }
                    break;
                case (int)GroupType.Smart:
                    CurrentGroupType = GroupType.Smart;

                    // The same rule applies here: a null QueryStrings collection leaves
                    // WareCategoryIds untouched.
                    if (_model.QueryStrings != null)
                    {
                        WareCategoryIds.Clear();
                        foreach (QueryString queryString in _model.QueryStrings)
                        {
                            WareCategoryIds.Add(queryString.Id);
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Search unassignd ware
        /// </summary>
        private void Search()
        {
            // The unassigned list is replaced, not merged. Results are not checked against
            // AssignedWares, so a ware can show up in both lists.
            UnAssignedWares.Clear();

            foreach (Ware ware in Zennenex.POS.BusinessLogic.Console.Grouping.Business.ManualWare.SearchWareWithCustomFilter(SearchWareName))
            {
                UnAssignedWares.Add(new FoodVm(ware));
            }
        }
        /// <summary>
        /// Search ware categories
        /// </summary>
        public void SearchCategories()
        {
            UnAssignedWareCategories.Clear();
            // Every category is loaded with no filter, and none is excluded for already being
            // assigned.
            foreach (WareCategory wareCategory in Zennenex.POS.BusinessLogic.Console.Grouping.Business.ManualWare.GetAllWareCategory())
            {
                UnAssignedWareCategories.Add(new FoodCategoryVm(wareCategory));
            }
        }

        /// <summary>
        /// Closes the dialog window with cancel
        /// </summary>
        private void Cancel()
        {
            CancelDialog.Execute();
        }

        /// <summary>
        /// Ok defines the OK button action 
        /// </summary>
        private void Ok()
        {
            OkDialog.Execute();
        }

        /// <summary>
        /// Remove all assigned wares
        /// </summary>
        private void SendAllToUnAssignedWare()
        {
            // Each assigned ware is copied across unless a ware with the same WareId is already
            // unassigned. For example, assigned {1,2} and unassigned {2,3} end as unassigned
            // {2,3,1} and assigned empty, and the assigned copy of 2 is dropped.
            foreach (var item in AssignedWares)
            {
                if (UnAssignedWares.Where(a => a.WareId == item.WareId).FirstOrDefault() == null)
                {
                    UnAssignedWares.Add(item);
                }
            }
            // The clear happens after the loop, because changing AssignedWares during its own
            // foreach would throw.
            AssignedWares.Clear();
        }

        /// <summary>
        /// Remove selected ware
        /// </summary>
        private void SendToUnAssignedWare()
        {
            // Unlike the send-all version, this path does no WareId check, so the item is added
            // even if an equal ware is already unassigned.
            if (SelectedAssignedWare != null)
            {
                // The item is added before it is removed, so it never leaves both lists at once.
                // The same selected reference is used for both calls.
                UnAssignedWares.Add(SelectedAssignedWare);
                AssignedWares.Remove(SelectedAssignedWare);
            }
        }

        /// <summary>
        /// Add all Wares to assigned list
        /// </summary>
        private void SendAllToAssignedWare()
        {
            // This mirrors SendAllToUnAssignedWare in the other direction. For example, unassigned
            // {4,5} and assigned {5} end as assigned {5,4} and unassigned empty.
            foreach (var item in UnAssignedWares)
            {
                if (AssignedWares.Where(a => a.WareId == item.WareId).FirstOrDefault() == null)
                {
                    AssignedWares.Add(item);
                }
            }
            UnAssignedWares.Clear();
        }

        /// <summary>
        /// Add selected ware to assigned list
        /// </summary>
        private void SendToAssignedMembers()
        {
            // Adding a single ware has no duplicate check either.
            if (SelectedUnAssignedWare != null)
            {
                AssignedWares.Add(SelectedUnAssignedWare);
                UnAssignedWares.Remove(SelectedUnAssignedWare);
            }
        }

        /// <summary>
        /// Remove all assigned ware categories
        /// </summary>
        private void SendAllToUnAssignedWareCategories()
        {
            foreach (var item in AssignedWareCategories)
            {
                // Categories are matched on WareCategoryId, the same way wares are matched on
                // WareId.
                if (UnAssignedWareCategories.Where(a => a.WareCategoryId == item.WareCategoryId).FirstOrDefault() == null)
                {
                    UnAssignedWareCategories.Add(item);
                }
            }
            AssignedWareCategories.Clear();
        }

        /// <summary>
        /// Remove selected ware category
        /// </summary>
        private void SendToUnAssignedWareCategories()
        {
            // There is no duplicate check here, just as with single wares.
            if (SelectedAssignedWareCategory != null)
            {
                UnAssignedWareCategories.Add(SelectedAssignedWareCategory);
                AssignedWareCategories.Remove(SelectedAssignedWareCategory);
            }
        }

        /// <summary>
        /// Add all ware categories to assigned list
        /// </summary>
        private void SendAllToAssignedWareCategories()
        {
            // Clearing after the loop avoids changing the collection that is being enumerated.
            foreach (var item in UnAssignedWareCategories)
            {
                if (AssignedWareCategories.Where(a => a.WareCategoryId == item.WareCategoryId).FirstOrDefault() == null)
                {
                    AssignedWareCategories.Add(item);
                }
            }
            UnAssignedWareCategories.Clear();
        }

        /// <summary>
        /// Add selected ware category to assigned list
        /// </summary>
        private void SendToAssignedWareCategories()
        {
            if (SelectedUnAssignedWareCategory != null)
            {
                AssignedWareCategories.Add(SelectedUnAssignedWareCategory);
                UnAssignedWareCategories.Remove(SelectedUnAssignedWareCategory);
            }
        }

        /// <summary>
        /// Get edit list Befor Editing in ware grouping page
        /// </summary>
        public void GetBeforEdit()
        {
            // A null GroupType matches neither branch, so nothing is loaded. The assigned
            // collections are not cleared first, so calling this twice adds every entry twice.
            if (_model.GroupType == (int)GroupType.Smart)
            {
                // The ids come from UpdateVmFromModel, or from Clone when this is a copy, so this
                // must run after those have filled the list.
                List<WareCategory> wareCategories = Zennenex.POS.BusinessLogic.Console.Order.Menu.FoodCategory.GetWareCategory(WareCategoryIds);
                foreach (WareCategory item in wareCategories)
                {
                    // Each entry is built over an empty WareCategory, and only its id and name are
                    // then set from the loaded category.
                    _assignedWareCategories.Add(new FoodCategoryVm(new WareCategory()) { WareCategoryId = item.Id, FoodCategoryName = item.Name });
                }
            }
            else if (_model.GroupType == (int)GroupType.Manual)
            {
                List<WareInfo> wares = Zennenex.POS.BusinessLogic.Console.Order.Menu.Food.GetFoods(WareIds);
                foreach (WareInfo item in wares)
                {
                    // Likewise, each ware entry wraps an empty Ware and takes only its id and name
                    // from the loaded WareInfo.
                    _assignedWares.Add(new FoodVm(new Ware()) { WareId = item.Id, FoodName = item.Name });
                }
            }

        }

        public object Clone()
        {
            try
            {
                // The constructor reloads every value from the shared model, and the lines below
                // then overwrite those values with this instance's edited ones.
                WareGroupVm clonedObject = new WareGroupVm(_model);
                clonedObject.GroupName = this.GroupName;
                clonedObject.GroupDescription = this.GroupDescription;
                clonedObject.IsActive = this.IsActive;
                // New lists are made so that editing the clone's ids leaves this instance's lists
                // unchanged.
                clonedObject.WareIds = new List<int>();
                foreach (var item in this.WareIds)
                {
                    clonedObject.WareIds.Add(item);
                }
                clonedObject.WareCategoryIds = new List<int>();
                foreach (var item in this.WareCategoryIds)
                {
                    clonedObject.WareCategoryIds.Add(item);
                }
                // The assigned, unassigned and selected items and CurrentGroupType are not copied.
                // The clone keeps what its constructor derived from the model, with empty
                // collections.
                return clonedObject;
            }
            catch (Exception ex)
            {
                // The failure is logged with this type and method, then thrown again to the
                // caller.
                LogManager.Logger.SaveError(ex, this.GetType(), MethodBase.GetCurrentMethod());
                throw ex;
            }
        }
        #endregion
    }
}
