/*
 * Presents one caller-ID call record as dependency properties for WPF binding: its customer, its
 * user, and invoice totals. The constructor keeps the CallWithInvoiceInfo model and copies every
 * field into the properties. The properties do not track the model, so UpdateVmFromModel must be
 * called again to refresh them after the model object changes.
 */
using Zennenex.CallerId.Model;
using Zennenex.Infrastructure.Enums;
using System;
using System.Windows;


namespace Zennenex.POS.Console.ViewModel.CallerId
{
    public class CallVm : DependencyObject
    {
        /// <summary>
        /// Set once in the constructor and read only by UpdateVmFromModel, so every refresh reads
        /// the same object.
        /// </summary>
        CallWithInvoiceInfo Model;

        public CallVm(CallWithInvoiceInfo model)
        {
            Model = model;
            UpdateVmFromModel();
        }

        public static readonly DependencyProperty IdProperty = DependencyProperty.Register(nameof(Id), typeof(int), typeof(CallVm), new PropertyMetadata(0));
        public int Id { get => (int)GetValue(IdProperty); set => SetValue(IdProperty, value); }

        public static readonly DependencyProperty LineNumberProperty = DependencyProperty.Register(" LineNumber", typeof(int), typeof(CallVm), new PropertyMetadata(0));
        public int LineNumber { get => (int)GetValue(LineNumberProperty); set => SetValue(LineNumberProperty, value); }

        public static readonly DependencyProperty PhoneNumberProperty = DependencyProperty.Register(nameof(PhoneNumber), typeof(string), typeof(CallVm), new PropertyMetadata(""));
        public string PhoneNumber { get => (string)GetValue(PhoneNumberProperty); set => SetValue(PhoneNumberProperty, value); }

        public static readonly DependencyProperty CustomerCodeProperty = DependencyProperty.Register(nameof(CustomerCode), typeof(int), typeof(CallVm), new PropertyMetadata(0));
        public int CustomerCode { get => (int)GetValue(CustomerCodeProperty); set => SetValue(CustomerCodeProperty, value); }

        public static readonly DependencyProperty CustomerNameProperty = DependencyProperty.Register(nameof(CustomerName), typeof(string), typeof(CallVm), new PropertyMetadata(""));
        public string CustomerName { get => (string)GetValue(CustomerNameProperty); set => SetValue(CustomerNameProperty, value); }

        public static readonly DependencyProperty DateTimeCallProperty = DependencyProperty.Register(nameof(DateTimeCall), typeof(DateTime), typeof(CallVm));
        public DateTime DateTimeCall { get => (DateTime)GetValue(DateTimeCallProperty); set => SetValue(DateTimeCallProperty, value); }

        /// <summary>
        /// With no metadata, the default is TimeSpan.Zero; Duration takes the model's value during
        /// construction.
        /// </summary>
        public static readonly DependencyProperty DurationProperty = DependencyProperty.Register(nameof(Duration), typeof(TimeSpan), typeof(CallVm));
        public TimeSpan Duration { get => (TimeSpan)GetValue(DurationProperty); set => SetValue(DurationProperty, value); }

        public static readonly DependencyProperty StatusProperty = DependencyProperty.Register(nameof(Status), typeof(CallerIdStatus), typeof(CallVm));
        public CallerIdStatus Status { get => (CallerIdStatus)GetValue(StatusProperty); set => SetValue(StatusProperty, value); }

        /// <summary>
        /// Nullable and registered without metadata, so UserId stays null unless the model supplies
        /// a value.
        /// </summary>
        public static readonly DependencyProperty UserIdProperty = DependencyProperty.Register(nameof(UserId), typeof(int?), typeof(CallVm));
        public int? UserId { get => (int?)GetValue(UserIdProperty); set => SetValue(UserIdProperty, value); }

        public static readonly DependencyProperty UserNameProperty = DependencyProperty.Register(nameof(UserName), typeof(string), typeof(CallVm), new PropertyMetadata(""));
        public string UserName { get => (string)GetValue(UserNameProperty); set => SetValue(UserNameProperty, value); }

        /// <summary>
        /// The default must be boxed as long. WPF rejects a metadata default whose type differs
        /// from the registered property type, and a plain 0 would box as int.
        /// </summary>
        public static readonly DependencyProperty TotalPriceProperty = DependencyProperty.Register(nameof(TotalPrice), typeof(long), typeof(CallVm), new PropertyMetadata((long)0));
        public long TotalPrice { get => (long)GetValue(TotalPriceProperty); set => SetValue(TotalPriceProperty, value); }

        public static readonly DependencyProperty InvoiceCountProperty = DependencyProperty.Register(nameof(InvoiceCount), typeof(int), typeof(CallVm), new PropertyMetadata(0));
        public int InvoiceCount { get => (int)GetValue(InvoiceCountProperty); set => SetValue(InvoiceCountProperty, value); }

        public void UpdateVmFromModel()
        {
            // Copies every model field in one pass. Each assignment goes through SetValue, so
            // bound views update field by field.
            Id = Model.Id;
            LineNumber = Model.LineNumber;
            PhoneNumber = Model.PhoneNumber;
            CustomerCode = Model.CustomerCode;
            CustomerName = Model.CustomerName;
            DateTimeCall = Model.DateTime;
            Duration = Model.Duration;
            // The cast converts Model.Status without any check, so a value with no matching
            // CallerIdStatus member passes through as it is.
            Status = (CallerIdStatus)Model.Status;
            UserId = Model.UserId;
            UserName = Model.UserName;
            TotalPrice = Model.TotalPrice;
            InvoiceCount = Model.InvoiceCount;
        }


    }
}
