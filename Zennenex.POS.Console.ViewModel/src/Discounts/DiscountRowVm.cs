/*
 * Wraps one BaseDiscountData as a row in a discount list. It exposes the DiscountMaster's name,
 * active flag, price and percent as WPF dependency properties and shows its details as selected
 * ware and member groups. The single constructor loads the full group lists from GroupMaster, maps
 * the model through UpdateVmFromModel and then builds the commands, so the row is filled once, at
 * construction. Unlike DiscountDetailsVM, it has no discount-type property and its Ok runs no
 * validation. Clone builds a new row from the same model and overwrites it with this row's values.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.Discount.Business;
using Zennenex.POS.BusinessLogic.Console.Grouping.Business;
using Zennenex.POS.Console.ViewModel.Dialog;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.ViewModel;
using Zennenex.Utility.LogManager;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Discounts
{
    public class DiscountRowVm : DependencyObject, IDialogCloseRequested,System.ComponentModel.INotifyPropertyChanged, ICloneable
    {

        #region Dependency properties

        /// <summary>
        /// Defaults to false, while the details view model defaults the same property to true. The
        /// value from the model replaces it in the constructor anyway.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty = DependencyProperty.Register("IsActive",
              typeof(bool), typeof(DiscountRowVm), new PropertyMetadata(false));

        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name",
            typeof(string), typeof(DiscountRowVm), new PropertyMetadata(""));

        public static readonly DependencyProperty PercentProperty = DependencyProperty.Register("Percent",
          typeof(int), typeof(DiscountRowVm), new PropertyMetadata(0));
        public static readonly DependencyProperty PriceProperty = DependencyProperty.Register("Price",
         typeof(int), typeof(DiscountRowVm), new PropertyMetadata(0));

        #endregion

        #region Events

        public event EventHandler<DialogCloseRequestedEventArgs> CloseRequested;
        public void RaiseCloseRequested(bool? dialogResult)
        {
            CloseRequested?.Invoke(this, new DialogCloseRequestedEventArgs(dialogResult));
        }
        #endregion

        #region Props

        Dictionary<string, object> _wareGroups;
        Dictionary<string, object> _selectedWareGroups;

        Dictionary<string, object> _memberGoups;
        Dictionary<string, object> _selectedmemberGoups;

        /// <summary>
        /// Only the constructor assigns this, and the property exposes it read-only.
        /// </summary>
        private BaseDiscountData _model;
        public BaseDiscountData Model
        {
            get { return _model; }
        }
        #endregion

        #region Ctor

        /// <summary>
        /// The group dictionaries must be built before UpdateVmFromModel runs, because the mapping
        /// looks up WareGroups and MemberGroups and adds into the selection dictionaries.
        /// </summary>
        public DiscountRowVm(BaseDiscountData model)
        {
            _model = model;
            GetWareGroups();
            GetMemberGoups();
            UpdateVmFromModel();
            ChangeStatusCommand = new GenericAlwaysOnCommand<bool>(ChangeStatus);
            OkCommand = new AlwaysOnCommand(Ok);
            CancelCommand = new AlwaysOnCommand(Cancel);
            ChangeStatusCommand = new GenericAlwaysOnCommand<bool>(ChangeStatus);
            OkDialog = DialogActionCommand.CreateOkCommand(this);
            CancelDialog = DialogActionCommand.CreateCancelCommand(this);
        }

        #endregion
        #region Props

        public IDialogService DialogService { get; set; }

        public int Id { get; set; }

        /// <summary>
        /// Reset to an empty list during mapping and never filled in this class.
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


        public int Price
        {
            get { return (int)GetValue(PriceProperty); }
            set { SetValue(PriceProperty, value); }
        }

        #endregion

        #region Operations

        /// <summary>
        /// Unlike the details version, there is no Id check, and the selections are not cleared
        /// first. It runs only from the constructor, where the selection dictionaries are still new
        /// and empty. A null DiscountMaster would throw here.
        /// </summary>
        private void UpdateVmFromModel()
        {
            Id = _model.DiscountMaster.Id;
            Name = _model.DiscountMaster.DiscountName;
            IsActive = _model.DiscountMaster.IsActive;
            // A null Price or Percent becomes 0. For example, Price null with Percent 15 maps to
            // Price 0 and Percent 15.
            Price = _model.DiscountMaster.Price != null ? _model.DiscountMaster.Price.Value : 0;
            Percent = _model.DiscountMaster.Percent != null ? _model.DiscountMaster.Percent.Value : 0;
            GroupMasterIds = new List<int>();
            if (_model.DiscountMaster.DiscountDetails != null)
            {
                foreach (var item in _model.DiscountMaster.DiscountDetails)
                {
                    //کاربری وارد
                    KeyValuePair<string, object> wareDetail = WareGroups.Where(a => Convert.ToInt32(a.Value) == item.GroupMasterId).FirstOrDefault();
                    // A detail whose GroupMasterId matches no ware group yields a default pair
                    // with a null Value and is skipped. Repeated ids make Add throw on the
                    // duplicate key.
                    if (wareDetail.Value != null)
                    {
                        _selectedWareGroups.Add(wareDetail.Key, wareDetail.Value);
                    }

                    //کاربری مشترکی
                    KeyValuePair<string, object> memberDetail = MemberGroups.Where(a => Convert.ToInt32(a.Value) == item.GroupMasterId).FirstOrDefault();
                    // Matched independently of the ware lookup, so one id can select a group in
                    // each list.
                    if (memberDetail.Value != null)
                    {
                        _selectedmemberGoups.Add(memberDetail.Key, memberDetail.Value);
                    }
                }
            }
        }

        private void Cancel()
        {
            CancelDialog.Execute();
        }

        /// <summary>
        /// Closes through OkDialog directly, with no checks on the values.
        /// </summary>
        private void Ok()
        {


            OkDialog.Execute();
        }

        /// <summary>
        /// Keys are group names, so duplicate names among the loaded groups make Add throw. The
        /// selection dictionary starts empty here.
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
        /// The copy is built from the same model object, so it is mapped again before the values
        /// below overwrite its fields. Its selected ware groups are replaced by this row's
        /// selection. Errors are logged and then rethrown.
        /// </summary>
        public object Clone()
        {
            try
            {
                DiscountRowVm result = new DiscountRowVm(_model);
                result.Id = this.Id;
                result.Name = this.Name;
                result.IsActive = this.IsActive;
                result.Price = this.Price;
                result.Percent = this.Percent;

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
                // Member groups and their selection are replaced the same way as the ware groups.
                // Clearing matters because the constructor's mapping has already filled the
                // selections, and adding the same keys again would throw.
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
                // The error is logged with this type and method and then rethrown, so callers
                // still see the failure.
                Logger.SaveError(ex, this.GetType(), MethodBase.GetCurrentMethod());
                throw ex;
            }
        }
        #endregion

    }
}
