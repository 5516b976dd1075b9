/*
 * View model for one member address that WPF can bind to. AddressType, AddressName and Region are
 * dependency properties, so their changes reach bindings, while Id is a plain property. Clone
 * builds a copy whose Region is looked up again in the shared MemberEditorVm.Regions list.
 */
using System;
using System.Linq;
using System.Windows;
using PermissionMember = Zennenex.POS.BusinessLogic.Console.Permissions.Member;
using Zennenex.POS.Console.ViewModel.Member;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Address
{
    public class AddressVm : DependencyObject, ICloneable
    {
        public MemberAddress _model;

        public AddressVm()
        {

        }

        public int Id { get; set; }

        public static readonly DependencyProperty AddressTypeProperty =
            DependencyProperty.Register(nameof(AddressType), typeof(byte?), typeof(AddressVm));
        public byte? AddressType
        {
            get => (byte?)GetValue(AddressTypeProperty);
            set => SetValue(AddressTypeProperty, value);
        }

        public static readonly DependencyProperty AddressNameProperty =
            DependencyProperty.Register(nameof(AddressName), typeof(string), typeof(AddressVm),new PropertyMetadata(""));
        public string AddressName
        {
            get => (string)GetValue(AddressNameProperty);
            set => SetValue(AddressNameProperty, value);
        }

        public static readonly DependencyProperty RegionProperty =
            DependencyProperty.Register(nameof(Region), typeof(RegionVm), typeof(AddressVm));
        public RegionVm Region
        {
            get => (RegionVm)GetValue(RegionProperty);
            set => SetValue(RegionProperty, value);
        }

        /// <summary>
        /// Computed on every read as the negation of the permission check. Because it is a plain
        /// property, it raises no change notification.
        /// </summary>
        public bool CanEditDeliveryPricePermission => !PermissionMember.CanEditDeliveryPrice();

        /// <summary>
        /// Copies Id and AddressName. Region becomes the first MemberEditorVm.Regions entry with
        /// the same RegionID, so the copy holds that list's instance, and Region is null when no
        /// entry matches. Example: a Region with RegionID 5 is replaced by the list item whose
        /// RegionID is 5.
        /// </summary>
        public object Clone()
        {
            return new AddressVm
            {
                Id = this.Id,
                Region = this.Region == null ? null : MemberEditorVm.Regions.Where(a=>a.RegionID==Region.RegionID).FirstOrDefault(),
                AddressName = this.AddressName,
            };
        }
    }
}
