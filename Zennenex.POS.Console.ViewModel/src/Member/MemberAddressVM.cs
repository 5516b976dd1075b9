/*
 * Wraps a member address entity as bindable properties. The constructor copies its four fields
 * into dependency properties, and edits stay on the view model. UpdateModelFromVM writes all four
 * back onto the same entity instance that was passed in.
 */
using System.Windows;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.Console.ViewModel.Member
{
    public class MemberAddressVM : DependencyObject
    {
        /// <summary>
        /// Holds the entity for write-back; nothing is copied to it until UpdateModelFromVM runs.
        /// </summary>
        public MemberAddress _model;

        /// <summary>
        /// A null model throws NullReferenceException at the first field copy.
        /// </summary>
        public MemberAddressVM(MemberAddress model)
        {
            _model = model;
            MemberId = model.MemberId;
            Address = model.Address;
            RegionId = model.RegionId;
            AddressType = model.AddressType;

        }

        /// <summary>
        /// Overwrites every field, MemberId included, with the current bound values; fields the
        /// view never changed are written back unchanged.
        /// </summary>
        public void UpdateModelFromVM()
        {
            _model.MemberId = MemberId;
            _model.Address = Address;
            _model.RegionId = RegionId;
            _model.AddressType = AddressType;
        }

        public static readonly DependencyProperty MemberIdProperty =
            DependencyProperty.Register(nameof(MemberId), typeof(int), typeof(MemberAddressVM),
                new PropertyMetadata(0));

        public int MemberId
        {
            get { return (int)GetValue(MemberIdProperty); }
            set { SetValue(MemberIdProperty, value); }
        }

        public static readonly DependencyProperty AddressProperty =
            DependencyProperty.Register(nameof(Address), typeof(string), typeof(MemberAddressVM),
                new PropertyMetadata(""));

        public string Address
        {
            get { return (string)GetValue(AddressProperty); }
            set { SetValue(AddressProperty, value); }
        }

        /// <summary>
        /// RegionId and AddressType are nullable and default to null, so an address with no region
        /// or type round-trips as null.
        /// </summary>
        public static readonly DependencyProperty RegionIdProperty =
            DependencyProperty.Register(nameof(RegionId), typeof(int?), typeof(MemberAddressVM),
                new PropertyMetadata(null));

        public int? RegionId
        {
            get { return (int?)GetValue(RegionIdProperty); }
            set { SetValue(RegionIdProperty, value); }
        }

        public static readonly DependencyProperty AddressTypeProperty =
            DependencyProperty.Register(nameof(AddressType), typeof(byte?), typeof(MemberAddressVM),
                new PropertyMetadata(null));

        public byte? AddressType
        {
            get { return (byte?)GetValue(AddressTypeProperty); }
            set { SetValue(AddressTypeProperty, value); }
        }
    }
}
