/*
 * Holds a DiscountGroup entity and mirrors its Id and Name into bindable properties. The two
 * Update methods copy in opposite directions, so edits made through bindings reach the entity only
 * after UpdateModelFromVm is called.
 */
using Zennenex.POS.BusinessLogic.Console.Member.BusinessClass;
using Zennenex.POS.Model.Members.EntityModels;
using System;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Member
{
    public class MemberDiscountGroupsVm : DependencyObject
    {
        #region PropreityChanged
        public static readonly DependencyProperty IdProperty = DependencyProperty.Register("Id", typeof(int), typeof(MemberDiscountGroupsVm), new PropertyMetadata(0));
        public int Id
        {
            get { return (int)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public static readonly DependencyProperty DiscountGroupNameProperty = DependencyProperty.Register("DiscountGroupName", typeof(string), typeof(MemberDiscountGroupsVm), new PropertyMetadata(""));
        public string DiscountGroupName
        {
            get { return (string)GetValue(DiscountGroupNameProperty); }
            set { SetValue(DiscountGroupNameProperty, value); }
        }
        #endregion

        public DiscountGroup model;
        /// <summary>
        /// The model is read immediately, so passing null throws inside UpdateVmFromModel.
        /// </summary>
        public MemberDiscountGroupsVm(DiscountGroup _model)
        {
            this.model = _model;
            UpdateVmFromModel();
        }
        public void UpdateVmFromModel()
        {
            DiscountGroupName = model.Name;
            Id = model.Id;
        }
        /// <summary>
        /// Id is written back as well, so changing the bound Id also changes the entity's Id.
        /// </summary>
        public void UpdateModelFromVm()
        {
            model.Id = Id;
            model.Name = DiscountGroupName;
        }
    }
}
