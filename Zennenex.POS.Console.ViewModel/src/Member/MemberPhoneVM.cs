/*
 * Edits a member phone number through bindable properties backed by a MemberPhone entity.
 * UpdateVmFromModel copies the entity into the properties and marks the number as mobile by its
 * prefix, and UpdateModelFromVM writes the edited values back. Clone copies the current values but
 * shares the same entity, so writing back from either copy changes the same MemberPhone.
 */
using Zennenex.POS.Model.Members.EntityModels;
using System;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Member
{
    public class MemberPhoneVM : DependencyObject, ICloneable
    {

        #region Ctor

        /// <summary>
        /// This constructor leaves _model null, so both Update methods throw until _model is
        /// assigned, as Clone does.
        /// </summary>
        public MemberPhoneVM()
        { }
        public MemberPhoneVM(MemberPhone model) : this()
        {
            _model = model;
            UpdateVmFromModel();
        }

        #endregion
        #region Members
        public MemberPhone _model;
        #endregion
        #region General
        public void UpdateModelFromVM()
        {
            // A null MemberId is written to the entity as 1.
            _model.MemberId = MemberId ?? 1;
            _model.Phone = Phone;
            // IsMobile is not written back, because it is only derived when loading.
            _model.PhoneType = PhoneType;
        }
        public void UpdateVmFromModel()
        {
            MemberId = _model.MemberId;
            Phone = _model.Phone;
            PhoneType = _model.PhoneType;
            // A phone starting with "09" is marked mobile and any other prefix is not. A null
            // Phone on the entity throws here.
            IsMobile = _model.Phone.StartsWith("09") ? true : false;
        }

        #endregion
        #region Properties
        //DependencyProperty//////////////////////////////////////////////////////////////////////////////
        public static readonly DependencyProperty MemberIdProperty = DependencyProperty.Register("MemberId", typeof(int?), typeof(MemberPhoneVM), new PropertyMetadata(null));
        public int? MemberId
        {
            get { return (int?)GetValue(MemberIdProperty); }
            set { SetValue(MemberIdProperty, value); }
        }

        //DependencyProperty//////////////////////////////////////////////////////////////////////////////

        public static readonly DependencyProperty PhoneProperty = DependencyProperty.Register("Phone", typeof(string), typeof(MemberPhoneVM), new PropertyMetadata(""));
        public string Phone
        {
            get { return (string)GetValue(PhoneProperty); }
            set { SetValue(PhoneProperty, value); }
        }

        //DependencyProperty//////////////////////////////////////////////////////////////////////////////


        public static readonly DependencyProperty PhoneTypeProperty = DependencyProperty.Register("PhoneType", typeof(byte?), typeof(MemberPhoneVM), new PropertyMetadata(null));
        public byte? PhoneType
        {
            get { return (byte?)GetValue(PhoneTypeProperty); }
            set { SetValue(PhoneTypeProperty, value); }
        }

        //DependencyProperty//////////////////////////////////////////////////////////////////////////////

        public static readonly DependencyProperty IsMobileProperty = DependencyProperty.Register("IsMobile", typeof(bool), typeof(MemberPhoneVM), new PropertyMetadata(false));
        /// <summary>
        /// Setting Phone later through a binding does not recompute this value.
        /// </summary>
        public bool IsMobile
        {
            get { return (bool)GetValue(IsMobileProperty); }
            set { SetValue(IsMobileProperty, value); }
        }

        #endregion
        #region Clone
        /// <summary>
        /// This is a shallow copy: the values are copied, but _model refers to the same entity as
        /// the source.
        /// </summary>
        public object Clone()
        {
            return new MemberPhoneVM()
            {
                _model = this._model,
                IsMobile = this.IsMobile,
                Phone = this.Phone,
                MemberId = this.MemberId,
                PhoneType = this.PhoneType
            };
        }
        #endregion

    }
}
