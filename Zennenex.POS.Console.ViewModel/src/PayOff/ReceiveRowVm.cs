/*
 * Wraps a ReceiveType from InvoicePay, imported statically, as bindable id, name, pay-off type,
 * amount and member-branch properties. The constructor only stores the entity. The properties keep
 * their defaults until the caller runs UpdateVmFromModel, and rerunning it refreshes them from the
 * same entity.
 */
using System.Windows;
using static Zennenex.POS.BusinessLogic.Console.Invoice.InvoicePay;
using Zennenex.POS.Model.Sales.Enums;

namespace Zennenex.POS.Console.ViewModel.PayOff
{
    public class ReceiveRowVm : DependencyObject
    {
        private ReceiveType _model;

        public ReceiveRowVm(ReceiveType model)
        {
            _model = model;
        }

        public int Id
        {
            get => (int)GetValue(IdProperty);
            set => SetValue(IdProperty, value);
        }

        public int MemberBranchId
        {
            get => (int)GetValue(MemberBranchIdProperty);
            set => SetValue(MemberBranchIdProperty, value);
        }

        public int Amount
        {
            get => (int)GetValue(AmountProperty);
            set => SetValue(AmountProperty, value);
        }

        public string Name
        {
            get => (string)GetValue(NameProperty);
            set => SetValue(NameProperty, value);
        }

        public PayOffType Type
        {
            get => (PayOffType)GetValue(TypeProperty);
            set => SetValue(TypeProperty, value);
        }

        public static readonly DependencyProperty IdProperty = DependencyProperty.Register("Id", typeof(int), typeof(ReceiveRowVm), new PropertyMetadata(0));
        public static readonly DependencyProperty MemberBranchIdProperty = DependencyProperty.Register("MemberBranchId", typeof(int), typeof(ReceiveRowVm), new PropertyMetadata(0));
        public static readonly DependencyProperty AmountProperty = DependencyProperty.Register("Amount", typeof(int), typeof(ReceiveRowVm), new PropertyMetadata(0));
        public static readonly DependencyProperty NameProperty = DependencyProperty.Register("Name", typeof(string), typeof(ReceiveRowVm), new PropertyMetadata(""));
        /// <summary>
        /// No metadata is given, so WPF uses the enum's default value (numeric zero) until
        /// UpdateVmFromModel sets it.
        /// </summary>
        public static readonly DependencyProperty TypeProperty = DependencyProperty.Register("Type", typeof(PayOffType), typeof(ReceiveRowVm));

        public void UpdateVmFromModel()
        {
            Id = _model.Id;
            Name = _model.Name;
            // The explicit cast does not check that the value names a defined PayOffType member,
            // so an unlisted number is kept as an unnamed enum value.
            Type = (PayOffType)_model.PayOffType;
            Amount = _model.Amount;
            MemberBranchId = _model.MemberBranchId;
        }
    }
}
