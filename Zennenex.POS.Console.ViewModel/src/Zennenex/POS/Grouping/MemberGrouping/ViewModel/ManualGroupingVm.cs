/*
 * Backs a dialog for building or editing a manual member group. It holds the group's name,
 * description and active flag as dependency properties, keeps an assigned and an unassigned member
 * list, and moves members between them. The constructor copies the group model into the properties
 * and member ids through UpdateVmFromModel. AssignedMembers is filled afterwards by
 * ReloadGetMembersGroupMaster or GetBeforEdit. The search command reads the filter properties and
 * fills UnAssignedMembers, skipping members already assigned. Ok checks the name and the assigned
 * list before closing through OkDialog, and Clone gives a copy whose fields and id list can change
 * without touching the original.
 */
using Zennenex.POS.BusinessLogic.Console.Grouping.Business;
using Zennenex.POS.BusinessLogic.Console.Member;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Model.Grouping.EntityModels;
using Zennenex.POS.Model.ViewModels;
using Zennenex.POS.ViewModel;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.Model.Enums;
using Zennenex.POS.Console.ViewModel.Tools;
using System.Windows.Threading;

namespace Zennenex.POS.Grouping.MemberGrouping.ViewModel
{
    public class ManualGroupingVm : DependencyObject, IDialogCloseRequested,ICloneable
    {
        #region Filds        
        /// <summary>
        /// The group entity this view model was built from. UpdateVmFromModel reads it, and
        /// CreateManualGroup in the list view model replaces it after saving.
        /// </summary>
        public Zennenex.POS.Model.Grouping.EntityModels.GroupMaster _model;
        /// <summary>
        /// Page size for the unassigned search. ReloadSearch always passes page 0 with this size,
        /// so one search asks for up to 10000 members.
        /// </summary>
        public int _pageSize = 10000;
        public int _pageIndex;
        /// <summary>
        /// _viewPageSize and _viewPageIndex pick which page of the group's member ids
        /// GetMembersGroupMaster loads. ReloadGetMembersGroupMaster resets the index to 0, so with
        /// a size of 20 it asks for the first 20 ids.
        /// </summary>
        public int _viewPageSize = 20;
        public int _viewPageIndex;
        /// <summary>
        /// Member ids taken from the group's details. GetBeforEdit loads members from this list,
        /// and Clone copies it into a new list.
        /// </summary>
        public List<int> MemberIds = new List<int>();
        /// <summary>
        /// Built by Validation and shown by Ok. Each message added to it starts with a line break.
        /// </summary>
        private string errorMessage = "";

        #endregion

        #region Constructor        
        /// <summary>
        /// The model must be non-null, because UpdateVmFromModel reads its Id and other fields at
        /// once. Both member lists start empty, and nothing here loads members.
        /// </summary>
        public ManualGroupingVm(Zennenex.POS.Model.Grouping.EntityModels.GroupMaster model)
        {
            _model = model;
            this.SearchCommand = new AlwaysOnCommand(this.ReloadSearch);
            this.ClearFilterCommand = new AlwaysOnCommand(this.ClearFilter);
            this.SendToAssignedMembersCommand = new AlwaysOnCommand(this.SendToAssignedMembers);
            this.SendAllToUnAssignedMembersCommand = new AlwaysOnCommand(this.SendAllToUnAssignedMembers);
            this.SendAllToAssignedMembersCommand = new AlwaysOnCommand(this.SendAllToAssignedMembers);
            this.SendToUnAssignedMembersCommand = new AlwaysOnCommand(this.SendToUnAssignedMembers);
            this.OkCommand = new AlwaysOnCommand(Ok);
            this.CancelCommand = new AlwaysOnCommand(Cancel);
            // OkDialog and CancelDialog are made from this instance. Ok and Cancel go through them
            // rather than raising CloseRequested themselves.
            this.OkDialog = DialogActionCommand.CreateOkCommand(this);
            this.CancelDialog = DialogActionCommand.CreateCancelCommand(this);
            UpdateVmFromModel();
        }
        #endregion
        #region Events
        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
        /// <summary>
        /// Raises CloseRequested with the given result. With no subscriber it does nothing.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Backing lists for AssignedMembers and UnAssignedMembers. They are created once and only
        /// cleared or changed, never replaced, so bindings to the properties keep pointing at the
        /// same collections.
        /// </summary>
        private ObservableCollection<Zennenex.POS.Console.ViewModel.Member.MemberVm> _assignedMembers = new ObservableCollection<Zennenex.POS.Console.ViewModel.Member.MemberVm>();
        private ObservableCollection<Zennenex.POS.Console.ViewModel.Member.MemberVm> _unAssignedMembers = new ObservableCollection<Zennenex.POS.Console.ViewModel.Member.MemberVm>();
        #endregion

        #region Public Propertise
        public int Id { get; set; }
        public Zennenex.POS.Console.ViewModel.Dialog.IDialogService DialogService { get; set; }
        public AlwaysOnCommand SearchCommand { get; set; }
        public AlwaysOnCommand ClearFilterCommand { get; set; }
        public AlwaysOnCommand SendToAssignedMembersCommand { get; set; }
        public AlwaysOnCommand SendAllToUnAssignedMembersCommand { get; set; }
        public AlwaysOnCommand SendAllToAssignedMembersCommand { get; set; }
        public AlwaysOnCommand SendToUnAssignedMembersCommand { get; set; }
        public DialogActionCommand CancelDialog { get; set; }
        public DialogActionCommand OkDialog { get; set; }
        public AlwaysOnCommand OkCommand { get; set; }
        public AlwaysOnCommand CancelCommand { get; set; }
        /// <summary>
        /// Set by the list view model before the dialog is shown. This class itself does not read
        /// it.
        /// </summary>
        public bool CanEdit { get; set; }
        #endregion

        #region DependencyProperty Wrappers
        public static readonly DependencyProperty GroupNameProperty =
    DependencyProperty.Register("GroupName", typeof(string), typeof(ManualGroupingVm),
    new PropertyMetadata(""));
        /// <summary>
        /// Validation rejects a null or empty group name.
        /// </summary>
        public string GroupName
        {
            get
            {
                return (string)GetValue(GroupNameProperty);
            }
            set
            {
                SetValue(GroupNameProperty, value);
            }
        }

        public static readonly DependencyProperty GroupDescriptionProperty =
            DependencyProperty.Register("GroupDescription", typeof(string), typeof(ManualGroupingVm),
            new PropertyMetadata(""));
        public string GroupDescription
        {
            get
            {
                return (string)GetValue(GroupDescriptionProperty);
            }
            set
            {
                SetValue(GroupDescriptionProperty, value);
            }
        }

        /// <summary>
        /// The member code bounds are kept as text and turned into numbers only in Search, so a
        /// non-numeric entry fails only when a search runs.
        /// </summary>
        public static readonly DependencyProperty FromMemberCodeProperty =
    DependencyProperty.Register("FromMemberCode", typeof(string), typeof(ManualGroupingVm),
    new PropertyMetadata(null));
        public string FromMemberCode
        {
            get
            {
                return (string)GetValue(FromMemberCodeProperty);
            }
            set
            {
                SetValue(FromMemberCodeProperty, value);
            }
        }

        public static readonly DependencyProperty ToMemberCodeProperty =
   DependencyProperty.Register("ToMemberCode", typeof(string), typeof(ManualGroupingVm),
   new PropertyMetadata(null));
        public string ToMemberCode
        {
            get
            {
                return (string)GetValue(ToMemberCodeProperty);
            }
            set
            {
                SetValue(ToMemberCodeProperty, value);
            }
        }

        public static readonly DependencyProperty MemberNameProperty =
    DependencyProperty.Register("MemberName", typeof(string), typeof(ManualGroupingVm),
    new PropertyMetadata(""));
        public string MemberName
        {
            get
            {
                return (string)GetValue(MemberNameProperty);
            }
            set
            {
                SetValue(MemberNameProperty, value);
            }
        }

        public static readonly DependencyProperty RegionProperty =
   DependencyProperty.Register("Region", typeof(RegionVm), typeof(ManualGroupingVm),
   new PropertyMetadata(null));
        public Zennenex.POS.Console.ViewModel.Member.RegionVm Region
        {
            get
            {
                return (Zennenex.POS.Console.ViewModel.Member.RegionVm)GetValue(RegionProperty);
            }
            set
            {
                SetValue(RegionProperty, value);
            }
        }

        public static readonly DependencyProperty MemberPhoneProperty =
    DependencyProperty.Register("MemberPhone", typeof(string), typeof(ManualGroupingVm),
    new PropertyMetadata(""));
        public string MemberPhone
        {
            get
            {
                return (string)GetValue(MemberPhoneProperty);
            }
            set
            {
                SetValue(MemberPhoneProperty, value);
            }
        }

        /// <summary>
        /// Both creation date bounds are nullable and are passed to the search as they are, null
        /// included.
        /// </summary>
        public static readonly DependencyProperty FromCreateDateProperty =
   DependencyProperty.Register("FromCreateDate", typeof(DateTime?), typeof(ManualGroupingVm),
   new PropertyMetadata(null));
        public DateTime? FromCreateDate
        {
            get
            {
                return (DateTime?)GetValue(FromCreateDateProperty);
            }
            set
            {
                SetValue(FromCreateDateProperty, value);
            }
        }

        public static readonly DependencyProperty ToCreateDateProperty =
   DependencyProperty.Register("ToCreateDate", typeof(DateTime?), typeof(ManualGroupingVm),
   new PropertyMetadata(null));
        public DateTime? ToCreateDate
        {
            get
            {
                return (DateTime?)GetValue(ToCreateDateProperty);
            }
            set
            {
                SetValue(ToCreateDateProperty, value);
            }
        }

        /// <summary>
        /// Current row of the assigned list. SendToUnAssignedMembers moves this row and then
        /// selects a neighbouring one.
        /// </summary>
        public static readonly DependencyProperty SelectedAssignedMemberProperty =
DependencyProperty.Register("SelectedAssignedMember", typeof(Zennenex.POS.Console.ViewModel.Member.MemberVm), typeof(ManualGroupingVm),
    new PropertyMetadata(null));
        public Zennenex.POS.Console.ViewModel.Member.MemberVm SelectedAssignedMember
        {
            get
            {
                return (Zennenex.POS.Console.ViewModel.Member.MemberVm)GetValue(SelectedAssignedMemberProperty);
            }
            set
            {
                SetValue(SelectedAssignedMemberProperty, value);
            }
        }

        public static readonly DependencyProperty SelectedUnAssignedMemberProperty =
DependencyProperty.Register("SelectedUnAssignedMember", typeof(Zennenex.POS.Console.ViewModel.Member.MemberVm), typeof(ManualGroupingVm),
    new PropertyMetadata(null));
        public Zennenex.POS.Console.ViewModel.Member.MemberVm SelectedUnAssignedMember
        {
            get
            {
                return (Zennenex.POS.Console.ViewModel.Member.MemberVm)GetValue(SelectedUnAssignedMemberProperty);
            }
            set
            {
                SetValue(SelectedUnAssignedMemberProperty, value);
            }
        }

        public static readonly DependencyProperty TypeProperty =
    DependencyProperty.Register("Type", typeof(GroupType), typeof(ManualGroupingVm),
        new PropertyMetadata(GroupType.ManualGroup));
        public GroupType Type
        {
            get
            {
                return (GroupType)GetValue(TypeProperty);
            }
            set
            {
                SetValue(TypeProperty, value);
            }
        }

        /// <summary>
        /// Defaults to true. The change callback is empty, so setting the value has no side effect
        /// here.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
    DependencyProperty.Register("IsActive", typeof(bool), typeof(ManualGroupingVm),
        new PropertyMetadata(true, (d, e) =>
        {

        }));
        public bool IsActive
        {
            get
            {
                return (bool)GetValue(IsActiveProperty);
            }
            set
            {
                SetValue(IsActiveProperty, value);
            }
        }

        public ObservableCollection<Zennenex.POS.Console.ViewModel.Member.MemberVm> AssignedMembers
        {
            get
            {
                return _assignedMembers;
            }
        }
        public ObservableCollection<Zennenex.POS.Console.ViewModel.Member.MemberVm> UnAssignedMembers
        {
            get
            {
                return _unAssignedMembers;
            }
        }
        #endregion

        #region Public Methods
        /// <summary>
        /// Loads one page of the group's member ids, fetches those members and appends them to
        /// AssignedMembers without clearing it first. ReloadGetMembersGroupMaster clears the list
        /// before calling. Dispatcher.Invoke blocks until the work has run on this object's thread
        /// at background priority, so the collection is changed on the thread that owns it.
        /// </summary>
        public void GetMembersGroupMaster()
        {
            this.Dispatcher.Invoke(() =>
            {
                var members = Zennenex.POS.BusinessLogic.Console.Grouping.Business.GroupMaster.GetMembersIdGroupMaster(_model.Id, _viewPageIndex, _viewPageSize);
                foreach (var item in Zennenex.POS.BusinessLogic.Console.Member.Member.GetMembers(members))
                {
                    var memberVm = new Zennenex.POS.Console.ViewModel.Member.MemberVm(item);
                    _assignedMembers.Add(memberVm);
                }
            }, DispatcherPriority.Background);
        }
        /// <summary>
        /// Copies the model's fields into the view model. MemberIds is rebuilt only when
        /// GroupDetails is not null; otherwise the old ids stay. A detail with no MemberId adds 0,
        /// so two such details give [0, 0].
        /// </summary>
        public void UpdateVmFromModel()
        {
            this.Id = _model.Id;
            this.GroupName = _model.GroupName;
            this.GroupDescription = _model.GroupDescription;
            this.IsActive = _model.IsActive;
            if (_model.GroupDetails != null)
            {
                MemberIds.Clear();
                foreach (var item in _model.GroupDetails)
                {
                    MemberIds.Add(item.MemberId.HasValue?item.MemberId.Value:0);
                }
            }
        }

        /// <summary>
        /// Loads the members for MemberIds together with their phones and addresses, then appends
        /// them to AssignedMembers. It does not clear the list first.
        /// </summary>
        public void GetBeforEdit()
        {
            var members = Zennenex.POS.BusinessLogic.Console.Member.Member.GetMembers(MemberIds);
            foreach (var item in members)
            {
                var memberVm = new Zennenex.POS.Console.ViewModel.Member.MemberVm(item);
                memberVm.LoadPhonesAndAddresses();
                _assignedMembers.Add(memberVm);
            }
        }

        /// <summary>
        /// Returns false when the group name is empty or no member is assigned, and collects both
        /// messages in errorMessage. The first message is assigned and the second appended, so each
        /// call starts from a clean message.
        /// </summary>
        private bool Validation()
        {
            bool result = true;
            errorMessage = "";
            if (string.IsNullOrEmpty(this.GroupName))
            {
                result = false;
                errorMessage = "\r\nنام گروه را وارد کنید.";
            }
            if (AssignedMembers.Count == 0)
            {
                result = false;
                errorMessage += "\r\nلیست گروه ها خالی میباشد.";
            }
            return result;
        }

        /// <summary>
        /// Parses the code bounds, runs the filtered member search for the given page, and appends
        /// to UnAssignedMembers each result whose Model.Id is not already assigned. Convert.ToInt32
        /// throws FormatException for text such as letters and OverflowException for a number
        /// beyond int range; ReloadSearch catches both.
        /// </summary>
        public void Search(int index, int size)
        {
            int? fromMemberCode = null;
            int? toMemberCode = null;
            if (!string.IsNullOrEmpty(this.FromMemberCode))
                fromMemberCode = Convert.ToInt32(this.FromMemberCode);
            if (!string.IsNullOrEmpty(this.ToMemberCode))
                toMemberCode = Convert.ToInt32(this.ToMemberCode);
            foreach (var item in ManualMember.SearchMembersWithCustomFilter(fromMemberCode, toMemberCode,
                this.MemberPhone, this.MemberName, this.FromCreateDate, this.ToCreateDate, index, size))
            {
                var memberVm = new Zennenex.POS.Console.ViewModel.Member.MemberVm(item);
                // Assigned members are matched by Model.Id here, while the move methods match by
                // MemberSubscriptionCode.
                if (!AssignedMembers.Any(i => i.Model.Id == item.Id))
                {
                    this.UnAssignedMembers.Add(new Zennenex.POS.Console.ViewModel.Member.MemberVm(item));
                }
            }
        }
        /// <summary>
        /// Starts the assigned list over from page 0, so repeated calls do not duplicate members.
        /// </summary>
        public void ReloadGetMembersGroupMaster()
        {
            _viewPageIndex = 0;
            _assignedMembers.Clear();
            GetMembersGroupMaster();
        }
        
        #endregion

        #region Private Methods        
        /// <summary>
        /// Clears the unassigned list and searches from page 0. A bad code bound shows an error box
        /// when DialogService is set and leaves the list empty, because parsing happens before any
        /// member is added. Other exceptions propagate.
        /// </summary>
        private void ReloadSearch()
        {
            _pageIndex = 0;
            this.UnAssignedMembers.Clear();
            try
            {
                this.Search(_pageIndex, _pageSize);
            }
            catch (Exception ex) when (ex is FormatException || ex is OverflowException)
            {
                DialogService?.ShowDialog(new MessageBoxVm("خطا", ex, Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton.OK, Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage.Error));
            }
        }
        /// <summary>
        /// Resets each text and date filter to null. Region is left as it is.
        /// </summary>
        private void ClearFilter()
        {
            this.FromMemberCode = null;
            this.ToMemberCode = null;
            this.MemberPhone = null;
            this.MemberName = null;
            this.FromCreateDate = null;
            this.ToCreateDate = null;
        }
        private void Cancel()
        {
            CancelDialog.Execute();
        }

        /// <summary>
        /// On failure, shows the collected validation messages and keeps the dialog open. Only a
        /// group that passes Validation reaches OkDialog.
        /// </summary>
        private void Ok()
        {
            if (!Validation())
            {
                MessageBoxVm messageBoxVm = new MessageBoxVm("خطا", new Exception(errorMessage), Zennenex.POS.Console.ViewModel.Tools.MessageBoxButton.OK, Zennenex.POS.Console.ViewModel.Tools.MessageBoxImage.Error);
                DialogService.ShowDialog(messageBoxVm);
                return;
            }
            OkDialog.Execute();
        }

        /// <summary>
        /// Copies every assigned member to the unassigned list, skipping any whose
        /// MemberSubscriptionCode is already there, then empties the assigned list. Clearing after
        /// the loop rather than removing inside it avoids changing the collection while it is being
        /// enumerated, which would throw.
        /// </summary>
        private void SendAllToUnAssignedMembers()
        {
            foreach (var item in this.AssignedMembers)
            {
                var find = UnAssignedMembers.FirstOrDefault(a => a.MemberSubscriptionCode == item.MemberSubscriptionCode);
                if (find == null)
                    this.UnAssignedMembers.Add(item);
            }
            this.AssignedMembers.Clear();
        }

        /// <summary>
        /// Adds the selected assigned member to the unassigned list unless one with the same
        /// MemberSubscriptionCode is already there. It removes the member from the assigned list
        /// either way.
        /// </summary>
        private void SendToUnAssignedMembers()
        {
            if (SelectedAssignedMember != null)
            {
                var find = UnAssignedMembers.FirstOrDefault(a => a.MemberSubscriptionCode == SelectedAssignedMember.MemberSubscriptionCode);
                if (find == null)
                    this.UnAssignedMembers.Add(SelectedAssignedMember);
                // The index is read before removal so the selection can move to the row that took
                // the removed row's place.
                var index = AssignedMembers.IndexOf(SelectedAssignedMember);
                AssignedMembers.Remove(SelectedAssignedMember);
                // count is the last valid index after removal, and the loop lowers index to it
                // when the removed row was the last one. With five rows, removing index 4 leaves
                // count 3 and selects index 3, while removing index 2 selects the row that moved
                // into index 2. When no rows are left, the selection is not changed.
                int count = AssignedMembers.Count - 1;
                if (index >= 0 && AssignedMembers.Any())
                {
                    while (count < index)
                    {
                        index--;
                    }
                    SelectedAssignedMember = AssignedMembers[index];
                }
            }
        }

        /// <summary>
        /// Mirror of SendAllToUnAssignedMembers: copies the unassigned members across by
        /// MemberSubscriptionCode, then clears the unassigned list.
        /// </summary>
        private void SendAllToAssignedMembers()
        {
            foreach (var item in this.UnAssignedMembers)
            {
                var find = AssignedMembers.FirstOrDefault(a => a.MemberSubscriptionCode == item.MemberSubscriptionCode);
                if (find == null)
                    this.AssignedMembers.Add(item);
            }
            this.UnAssignedMembers.Clear();
        }
        /// <summary>
        /// Mirror of SendToUnAssignedMembers, working on the unassigned list and its selection with
        /// the same index rule.
        /// </summary>
        private void SendToAssignedMembers()
        {
            if (SelectedUnAssignedMember != null)
            {
                var find = AssignedMembers.FirstOrDefault(a => a.MemberSubscriptionCode == SelectedUnAssignedMember.MemberSubscriptionCode);
                if (find == null)
                    this.AssignedMembers.Add(SelectedUnAssignedMember);
                var index = UnAssignedMembers.IndexOf(SelectedUnAssignedMember);
                UnAssignedMembers.Remove(SelectedUnAssignedMember);
                int count = UnAssignedMembers.Count - 1;
                if (index >= 0 && UnAssignedMembers.Any())
                {
                    while (count < index)
                    {
                        index--;
                    }
                    SelectedUnAssignedMember = UnAssignedMembers[index];
                }
            }
        }

        #endregion
        /// <summary>
        /// Builds a new instance from the same model, then copies the name, description, active
        /// flag and a fresh MemberIds list, so the copy can change these without touching this
        /// instance. The model object itself is shared. The member collections, CanEdit and
        /// DialogService are not copied. Failures are logged and then rethrown.
        /// </summary>
        public object Clone()
        {
            try
            {
                ManualGroupingVm manualGroupingVm = new ManualGroupingVm(this._model);
                manualGroupingVm.GroupName = this.GroupName;
                manualGroupingVm.GroupDescription = this.GroupDescription;
                manualGroupingVm.IsActive = this.IsActive;
                manualGroupingVm.MemberIds = new List<int>();
                foreach (var item in this.MemberIds)
                {
                    manualGroupingVm.MemberIds.Add(item);
                }
                return manualGroupingVm;
            }
            catch (Exception ex)
            {
                Zennenex.Utility.LogManager.Logger.SaveError(ex, GetType(), System.Reflection.MethodBase.GetCurrentMethod());
                throw ex;
            }
        }
    }
}
