/*
 * Backs a dialog for editing one discount. WPF dependency properties hold its name, active flag,
 * price, percent and discount type, while four string-to-object dictionaries list the ware and
 * member groups and the subset of each that is selected. The constructor loads both group lists
 * through GroupMaster and wires the commands, and the model constructor then maps a DiscountMaster
 * in, turning each detail's GroupMasterId back into a selected group by matching dictionary
 * values. Ok runs Validation and either shows an error box through DialogService or executes
 * OkDialog. Clone produces a copy of the editable values and dictionaries.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Model.Discount.EntityModels;
using Zennenex.POS.ViewModel;
using Zennenex.Utility.LogManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Discounts
{
    /// <summary>
    /// Scalar values notify bindings through the dependency property system, while the four group
    /// dictionaries notify through PropertyChanged, and only when a whole dictionary is replaced
    /// through its property setter.
    /// </summary>
    public class DiscountDetailsVM : DependencyObject, IDialogCloseRequested,System.ComponentModel.INotifyPropertyChanged, ICloneable
    {
        #region Dependency properties

        /// <summary>
        /// Defaults to true, so a discount created here starts active; the row view model registers
        /// the same name with a default of false.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive",
               typeof(bool), typeof(DiscountDetailsVM), new PropertyMetadata(true));

        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name",
            typeof(string), typeof(DiscountDetailsVM), new PropertyMetadata(""));

        public static readonly DependencyProperty PercentProperty = DependencyProperty.Register("Percent",
          typeof(int), typeof(DiscountDetailsVM), new PropertyMetadata(0));

        /// <summary>
        /// Registered with no change callback. A change of type is handled by
        /// SelectionChangedDiscountTypeCommand instead.
        /// </summary>
        public static readonly DependencyProperty CurrentDiscountTypeProperty = DependencyProperty.Register("CurrentDiscountType",
          typeof(DiscountType), typeof(DiscountDetailsVM), new PropertyMetadata((PropertyChangedCallback)null));
        public static readonly DependencyProperty PriceProperty = DependencyProperty.Register("Price",
         typeof(int), typeof(DiscountDetailsVM), new PropertyMetadata(0));

        #endregion

        #region Events

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
        /// <summary>
        /// The null-conditional call makes this a no-op when nothing has subscribed.
        /// </summary>
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }
        #endregion

        #region Props

        /// <summary>
        /// Keys are group names and values are group ids stored as object. The selected
        /// dictionaries hold a subset of these same pairs. Edits made through these fields, as
        /// UpdateVmFromModel and Clone do, raise no PropertyChanged.
        /// </summary>
        Dictionary<string, object> _wareGroups;
        Dictionary<string, object> _selectedWareGroups;

        Dictionary<string, object> _memberGoups;
        Dictionary<string, object> _selectedmemberGoups;

        #endregion

        #region Fields

        /// <summary>
        /// Rebuilt from empty on each Validation call and read by Ok when it builds the error box.
        /// </summary>
        private string errorMessage = "";

        #endregion

        #region Ctor

        /// <summary>
        /// The group dictionaries are created first because UpdateVmFromModel and Clone both read
        /// and clear them. DialogService is not set here and must be assigned before Ok can report
        /// a validation error.
        /// </summary>
        public DiscountDetailsVM()
        {
            GetWareGroups();
            GetMemberGoups();
            ChangeStatusCommand = new GenericAlwaysOnCommand<bool>(ChangeStatus);
            OkCommand = new AlwaysOnCommand(Ok);
            CancelCommand = new AlwaysOnCommand(Cancel);
            ChangeStatusCommand = new GenericAlwaysOnCommand<bool>(ChangeStatus);
            SelectionChangedDiscountTypeCommand = new AlwaysOnCommand(SelectionChangedDiscountType);
            OkDialog = DialogActionCommand.CreateOkCommand(this);
            CancelDialog = DialogActionCommand.CreateCancelCommand(this);
        }

        /// <summary>
        /// Chains to the parameterless constructor, so the group lists already exist when the model
        /// is mapped.
        /// </summary>
        public DiscountDetailsVM(DiscountMaster model) : this()
        {
            _model = model;
            UpdateVmFromModel();
        }

        #endregion

        #region Commands

        public AlwaysOnCommand SelectionChangedDiscountTypeCommand { get; set; }

        #endregion

        #region Props

        public bool CanEdit { get; set; }
        public IDialogService DialogService { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// UpdateVmFromModel resets this to an empty list and this class never adds to it.
        /// </summary>
        public List<int> GroupMasterIds { get; set; }

        public DialogActionCommand CancelDialog { get; set; }

        public DialogActionCommand OkDialog { get; set; }

        public AlwaysOnCommand OkCommand { get; set; }

        public AlwaysOnCommand CancelCommand { get; set; }

        public GenericAlwaysOnCommand<bool> ChangeStatusCommand { get; set; }

        #endregion

        #region GroupProperty

        public Dictionary<string, object> MemberGroups
        {
            get
            {
                return _memberGoups;
            }
            set
            {
                _memberGoups = value;
                NotifyPropertyChanged("MemberGroups");
            }
        }

        public Dictionary<string, object> SelectedMemberGroups
        {
            get
            {
                return _selectedmemberGoups;
            }
            set
            {
                _selectedmemberGoups = value;
                NotifyPropertyChanged("SelectedMemberGroups");
            }
        }

        public Dictionary<string, object> WareGroups
        {
            get
            {

                return _wareGroups;
            }
            set
            {
                _wareGroups = value;
                NotifyPropertyChanged("WareGroups");
            }
        }

        public Dictionary<string, object> SelectedWareGroups
        {
            get
            {

                return _selectedWareGroups;
            }
            set
            {
                _selectedWareGroups = value;
                NotifyPropertyChanged("SelectedWareGroups");
            }
        }

        #endregion

        #region Dependency Properties

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }

        public int Percent
        {
            get { return (int)GetValue(PercentProperty); }
            set { SetValue(PercentProperty, value); }
        }

        public DiscountType CurrentDiscountType
        {
            get { return (DiscountType)GetValue(CurrentDiscountTypeProperty); }
            set { SetValue(CurrentDiscountTypeProperty, value); }
        }

        public int Price
        {
            get { return (int)GetValue(PriceProperty); }
            set { SetValue(PriceProperty, value); }
        }

        #endregion

        #region Operations

        /// <summary>
        /// Clears both amounts whenever the type changes. For example, with Price 5000 and a switch
        /// to ByPercent, both become 0 and Validation fails until one of them is entered again.
        /// </summary>
        private void SelectionChangedDiscountType()
        {
            Price = 0;
            Percent = 0;
        }

        public void UpdateVmFromModel()
        {


            // A model whose Id is 0 is not mapped at all, so the defaults stay: IsActive true, an
            // empty Name and zero amounts.
            if (_model.Id != 0)
            {
                Id = _model.Id;
                Name = _model.DiscountName;
                IsActive = _model.IsActive;
                // A null Price or Percent on the model becomes 0 here.
                Price = _model.Price != null ? _model.Price.Value : 0;
                Percent = _model.Percent != null ? _model.Percent.Value : 0;
                // The type is inferred from the mapped price. Price 5000 with Percent 10 gives
                // ByPrice, and Price 0 with Percent 10 gives ByPercent.
                CurrentDiscountType = Price != 0 ? DiscountType.ByPrice : DiscountType.ByPercent;
                GroupMasterIds = new List<int>();

                if (_model.DiscountDetails != null)
                {
                    // This method is public and can run again. Clearing first keeps the Add calls
                    // below from hitting keys that are already present. When DiscountDetails is
                    // null, earlier selections are left untouched.
                    _selectedmemberGoups.Clear();
                    _selectedWareGroups.Clear();
                    foreach (var item in _model.DiscountDetails)
                    {
                        //کاربری وارد
                        KeyValuePair<string, object> wareDetail = WareGroups.Where(a => Convert.ToInt32(a.Value) == item.GroupMasterId).FirstOrDefault();
                        // FirstOrDefault on KeyValuePair yields a pair with a null Key and Value
                        // when no group has this id, and that pair is skipped. Two details with
                        // the same GroupMasterId make the second Add throw, because the key
                        // already exists.
                        if (wareDetail.Value != null)
                        {
                            _selectedWareGroups.Add(wareDetail.Key, wareDetail.Value);
                        }

                        //کاربری مشترکی
                        KeyValuePair<string, object> memberDetail = MemberGroups.Where(a => Convert.ToInt32(a.Value) == item.GroupMasterId).FirstOrDefault();
                        // An id is matched against ware and member groups separately, so an id
                        // that appears in both lists is selected in both.
                        if (memberDetail.Value != null)
                        {
                            _selectedmemberGoups.Add(memberDetail.Key, memberDetail.Value);
                        }
                    }
                }
            }

        }

        private void Cancel()
        {
            CancelDialog.Execute();
        }

        /// <summary>
        /// Returns false if any check fails, and the messages for every failed rule are collected,
        /// each on its own line. Only member groups are required; an empty ware selection passes.
        /// </summary>
        private bool Validation()
        {
            bool isvalid = true;
            errorMessage = "";
            if (string.IsNullOrEmpty(Name))
            {
                isvalid = false;
                errorMessage += "\r\nنام گروه را وارد کنید.";
            }
            // Only both amounts being zero fails. A negative value counts as filled.
            if (Price == 0 && Percent == 0)
            {
                isvalid = false;
                errorMessage += "\r\nحداقل یکی از فیلد های قیمت و تخفیف باید پر باشد.";
            }

            if (_selectedmemberGoups.Count() == 0)
            {
                isvalid = false;
                errorMessage += "\r\nحداقل یک گروه مشترک انتخاب کنید.";
            }
            return isvalid;
        }

        private void Ok()
        {


            // On failure the dialog stays open and shows the collected messages. Otherwise the
            // dialog is closed through OkDialog.
            if (Validation() == false)
            {
                MessageBoxVm messageBoxVm = new MessageBoxVm("خطا",
                        new Exception(errorMessage), Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error);
                DialogService.ShowDialog(messageBoxVm);
                return;
            }
            OkDialog.Execute();
        }

        /// <summary>
        /// Groups are keyed by GroupName, so two groups with the same name make Add throw. The
        /// matching selection dictionary is reset to empty at the same time.
        /// </summary>
        private void GetWareGroups()
        {
            var groupMasters = GroupMaster.GetAllGroupMaster(GroupMasterEntityType.Wares);
            _selectedWareGroups = new Dictionary<string, object>();
            _wareGroups = new Dictionary<string, object>();
            foreach (var group in groupMasters)
            {
                _wareGroups.Add(group.GroupName, group.Id);
            }
        }

        private void GetMemberGoups()
        {
            var memberGroups = GroupMaster.GetAllGroupMaster(GroupMasterEntityType.Member);
            _selectedmemberGoups = new Dictionary<string, object>();
            _memberGoups = new Dictionary<string, object>();
            foreach (var group in memberGroups)
            {
                _memberGoups.Add(group.GroupName, group.Id);
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        private void ChangeStatus(bool selected)
        {

        }

        /// <summary>
        /// The copy gets Id, Name, IsActive, Price, Percent, CurrentDiscountType and all four
        /// dictionaries. _model, GroupMasterIds, CanEdit and DialogService keep the defaults of a
        /// new instance.
        /// </summary>
        public object Clone()
        {
            try
            {
                DiscountDetailsVM result = new DiscountDetailsVM();
                result.Id = this.Id;
                result.Name = this.Name;
                result.IsActive = this.IsActive;
                result.Price = this.Price;
                result.Percent = this.Percent;
                result.CurrentDiscountType = this.CurrentDiscountType;

                // The new instance already loaded group lists in its constructor. Each dictionary
                // is cleared before copying so that the Add calls do not meet existing keys.
                result._wareGroups.Clear();
                foreach (var item in this._wareGroups)
                {
                    result._wareGroups.Add(item.Key, item.Value);
                }
                result._selectedWareGroups.Clear();
                foreach (var item in this._selectedWareGroups)
                {
                    result._selectedWareGroups.Add(item.Key, item.Value);
                }
                result._memberGoups.Clear();
                foreach (var item in this._memberGoups)
                {
                    result._memberGoups.Add(item.Key, item.Value);
                }

                result._selectedmemberGoups.Clear();
                foreach (var item in this._selectedmemberGoups)
                {
                    result._selectedmemberGoups.Add(item.Key, item.Value);
                }
                return result;
            }
            catch (Exception ex)
            {
                // The error is logged with this type and method before it is rethrown to the
                // caller.
                Logger.SaveError(ex, this.GetType(), MethodBase.GetCurrentMethod());
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// Set only by the model constructor, so it is null on instances made with the
        /// parameterless constructor, including clones. UpdateVmFromModel reads it without a null
        /// check.
        /// </summary>
        public DiscountMaster _model;
    }
}
