/*
 * Wraps a Reservation entity as WPF dependency properties that a form can bind to.
 * UpdateVMFromModel copies values in, and UpdateModelFromVM writes them back out. The constructor
 * keeps the entity in the public Model field and copies it at once, so edits live only in the
 * properties until UpdateModelFromVM runs. UpdateModelFromVM recombines the separate date and time
 * properties into single DateTime values, fills null payment amounts, and stamps the current user.
 * TypeName and Content are read-only strings derived from the properties, and Clone builds a fresh
 * view model over the same Model reference.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Security.Business.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;

namespace Zennenex.POS.Console.ViewModel.Reservation
{
    public class ReservationVM : DependencyObject, ICloneable
    {
        #region Dependency Properties
        public static readonly DependencyProperty NameProperty =
            DependencyProperty.Register(nameof(Name), typeof(string), typeof(ReservationVM),
            new PropertyMetadata(""));
        public static readonly DependencyProperty IsAlarmActiveProperty =
            DependencyProperty.Register(nameof(IsAlarmActive), typeof(bool), typeof(ReservationVM),
            new PropertyMetadata(false));
        public static readonly DependencyProperty NationalCodeProperty =
            DependencyProperty.Register(nameof(NationalCode), typeof(string), typeof(ReservationVM),
            new PropertyMetadata(""));
        public static readonly DependencyProperty TellProperty =
            DependencyProperty.Register(nameof(Tell), typeof(string), typeof(ReservationVM),
            new PropertyMetadata(""));
        public static readonly DependencyProperty MobileProperty =
            DependencyProperty.Register(nameof(Mobile), typeof(string), typeof(ReservationVM),
            new PropertyMetadata(""));
        public static readonly DependencyProperty AddressProperty =
            DependencyProperty.Register(nameof(Address), typeof(string), typeof(ReservationVM),
            new PropertyMetadata(""));
        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register(nameof(Description), typeof(string), typeof(ReservationVM),
            new PropertyMetadata(""));
        public static readonly DependencyProperty IdProperty =
            DependencyProperty.Register(nameof(Id), typeof(int), typeof(ReservationVM),
            new PropertyMetadata(0));
        /// <summary>
        /// The DateTime.Now defaults here and in the other date properties are evaluated once, when
        /// the static fields are initialized, not per instance; UpdateVMFromModel overwrites them
        /// during construction anyway.
        /// </summary>
        public static readonly DependencyProperty FromDateProperty =
            DependencyProperty.Register(nameof(FromDate), typeof(DateTime), typeof(ReservationVM),
            new PropertyMetadata(DateTime.Now));
        public static readonly DependencyProperty FromTimeProperty =
            DependencyProperty.Register(nameof(FromTime), typeof(DateTime), typeof(ReservationVM),
            new PropertyMetadata(DateTime.Now));
        public static readonly DependencyProperty CreateDateProperty =
            DependencyProperty.Register(nameof(CreateDate), typeof(DateTime), typeof(ReservationVM),
            new PropertyMetadata(DateTime.Now));
        public static readonly DependencyProperty GuestCountProperty =
            DependencyProperty.Register(nameof(GuestCount), typeof(int), typeof(ReservationVM),
            new PropertyMetadata(0));
        public static readonly DependencyProperty ToDateProperty =
            DependencyProperty.Register(nameof(ToDate), typeof(DateTime), typeof(ReservationVM),
            new PropertyMetadata(DateTime.Now));
        public static readonly DependencyProperty EarnestMoneyProperty =
            DependencyProperty.Register(nameof(EarnestMoney), typeof(int), typeof(ReservationVM),
            new PropertyMetadata(0));
        public static readonly DependencyProperty AlarmDateProperty =
            DependencyProperty.Register(nameof(AlarmDate), typeof(DateTime), typeof(ReservationVM),
            new PropertyMetadata(DateTime.Now));
        public static readonly DependencyProperty AlarmTimeProperty =
            DependencyProperty.Register(nameof(AlarmTime), typeof(DateTime), typeof(ReservationVM),
            new PropertyMetadata(DateTime.Now));
        public static readonly DependencyProperty ExtraPercentProperty =
            DependencyProperty.Register(nameof(ExtraPercent), typeof(string), typeof(ReservationVM),
            new PropertyMetadata(""));
        public static readonly DependencyProperty IsSaloonProperty =
            DependencyProperty.Register(nameof(IsSaloon), typeof(bool), typeof(ReservationVM),
            new PropertyMetadata(false));
        /// <summary>
        /// Holds a ReservationCeremonyTypeVM, whose Id and Model are written to the entity's
        /// ceremony fields.
        /// </summary>
        public static readonly DependencyProperty ReservationCeremonyTypeProperty =
            DependencyProperty.Register(nameof(ReservationCeremonyType), typeof(ReservationCeremonyTypeVM),
            typeof(ReservationVM),
            new PropertyMetadata(null));
        /// <summary>
        /// The selected table, held as a Driver entity; only the first entry of Model.Drivers is
        /// shown.
        /// </summary>
        public static readonly DependencyProperty TableProperty =
            DependencyProperty.Register(nameof(Table), typeof(Driver), typeof(ReservationVM),
            new PropertyMetadata(null));
        /// <summary>
        /// New instances default to active until the model's value is copied in.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register(nameof(IsActive), typeof(bool), typeof(ReservationVM),
            new PropertyMetadata(true));

        #endregion
        /// <summary>
        /// The entity this view model reads from and writes into. Clones share this same reference,
        /// so UpdateModelFromVM on any of them changes one object.
        /// </summary>
        public Model.Sales.EntityModels.Reservation Model;
        public ReservationVM(Model.Sales.EntityModels.Reservation model)
        {
            Model = model;
            UpdateVMFromModel();
        }
        /// <summary>
        /// Null dates fall back to now, and a null end falls back to three hours from now. A null
        /// Mobile becomes an empty string, while the other strings are copied as they are. FromDate
        /// and FromTime receive the same DateTime, and so do AlarmDate and AlarmTime;
        /// UpdateModelFromVM later takes only the date of one and the time of the other.
        /// </summary>
        public void UpdateVMFromModel()
        {
            Name = Model.ReservationName;
            IsAlarmActive = Model.IsAlarmActive;
            NationalCode = Model.NationalCode;
            Tell = Model.Tell;
            Mobile = Model.Mobile == null ? "" : Model.Mobile;
            Address = Model.Address;
            Description = Model.Description;
            CreateDate = Model.CreatedOn ?? DateTime.Now;
            GuestCount = Model.GuestCount;
            FromDate = Model.FromDate ?? DateTime.Now;
            FromTime = Model.FromDate ?? DateTime.Now;
            ToDate = Model.ToDate ?? DateTime.Now.AddHours(3);
            EarnestMoney = Model.EarnestMoney;
            AlarmDate = Model.AlarmDate ?? DateTime.Now;
            AlarmTime = Model.AlarmDate ?? DateTime.Now;
            ExtraPercent = Model.ExtraPercent.ToString();
            IsSaloon = Model.IsSaloon;
            // Assigning null first forces a change notification even when an equal value or the
            // same instance is assigned again, so bindings refresh; the same holds for Table
            // below.
            ReservationCeremonyType = null;
            ReservationCeremonyType = new ReservationCeremonyTypeVM(Model.ReservationCermonyType);
            Table = null;
            // Table becomes null both when Drivers is null and when it is empty.
            Table = Model.Drivers?.FirstOrDefault();
            Id = Model.Id;
            IsActive = Model.IsActive;
            MemberId = Model.MemberId;
        }
        /// <summary>
        /// isEarnestChanged is decided by the caller, and this method never compares amounts. When
        /// it is true, EarnestMoneyDate and EarnestMoneyUserId are stamped with now and the current
        /// user.
        /// </summary>
        public void UpdateModelFromVM(bool isEarnestChanged)
        {
            Model.ReservationName = Name;
            Model.IsAlarmActive = IsAlarmActive;
            Model.NationalCode = NationalCode;
            Model.Tell = Tell;
            Model.Mobile = Mobile;
            Model.Address = Address;
            Model.Description = Description;
            // The check reads the entity's stored Id before Model.Id is overwritten below, so
            // CreatedOn is set only for a new entity and an edit keeps its creation time.
            if (Model.Id == 0)
            {
                Model.CreatedOn = DateTime.Now;
            }

            Model.GuestCount = GuestCount;
            // Only the time of day of FromTime and ToDate is used, and both are placed on
            // FromDate's day, with fractions of a second dropped. Example: FromDate day D,
            // FromTime 19:30 and ToDate 23:00 give 19:30 to 23:00 on day D. A ToDate picked on
            // another day still lands on day D.
            TimeSpan fromTime = new TimeSpan(FromTime.Hour, FromTime.Minute, FromTime.Second);
            TimeSpan toTime = new TimeSpan(ToDate.Hour, ToDate.Minute, ToDate.Second);
            Model.FromDate = FromDate.Date + fromTime;
            Model.ToDate = FromDate.Date + toTime;
            Model.EarnestMoney = EarnestMoney;
            TimeSpan alarmTime = new TimeSpan(AlarmTime.Hour, AlarmTime.Minute, AlarmTime.Second);
            // The alarm is rebuilt the same way, from AlarmDate's day and AlarmTime's time of day.
            Model.AlarmDate = AlarmDate.Date + alarmTime;
            // Null or empty text becomes 0. Any other text goes through Convert.ToInt32, which
            // throws FormatException for non-numeric text and OverflowException outside the int
            // range.
            Model.ExtraPercent = String.IsNullOrEmpty(ExtraPercent) ? 0 : Convert.ToInt32(ExtraPercent);
            Model.IsSaloon = IsSaloon;
            // ReservationCeremonyType must not be null here; UpdateVMFromModel always assigns one.
            Model.CeremonyTypeId = ReservationCeremonyType.Id;
            Model.ReservationCermonyType = ReservationCeremonyType.Model;
            // A table is kept only for saloon reservations. Otherwise Drivers is replaced by an
            // empty list, which drops any table attached earlier.
            if (Table != null && IsSaloon)
                Model.Drivers = new List<Driver>() { Table };
            else
                Model.Drivers = new List<Driver>();
            Model.Id = Id;
            // Null payment amounts become 0, and amounts that already have a value are left
            // unchanged.
            if (!Model.BankPosPrice.HasValue)
                Model.BankPosPrice = 0;
            if (!Model.CashPrice.HasValue)
                Model.CashPrice = 0;
            if (!Model.CompanyCardPrice.HasValue)
                Model.CompanyCardPrice = 0;
            // The security service is resolved from the container on each call; its current user
            // becomes the reservation's UserId.
            ISecurityService securityService = Controller.GetService<ISecurityService>();
            Model.UserId = securityService.CurrentUser.Id;
            Model.IsActive = IsActive;
            Model.MemberId = MemberId;
            if (isEarnestChanged)
            {
                Model.EarnestMoneyDate = DateTime.Now;
                Model.EarnestMoneyUserId = securityService.CurrentUser.Id;
            }
        }
        public string Name
        {
            get { return (string)GetValue(NameProperty); }
            set { SetValue(NameProperty, value); }
        }
        public bool IsAlarmActive
        {
            get { return (bool)GetValue(IsAlarmActiveProperty); }
            set { SetValue(IsAlarmActiveProperty, value); }
        }
        public string NationalCode
        {
            get { return (string)GetValue(NationalCodeProperty); }
            set { SetValue(NationalCodeProperty, value); }
        }
        public string Tell
        {
            get { return (string)GetValue(TellProperty); }
            set { SetValue(TellProperty, value); }
        }
        public string Mobile
        {
            get { return (string)GetValue(MobileProperty); }
            set { SetValue(MobileProperty, value); }
        }
        public string Address
        {
            get { return (string)GetValue(AddressProperty); }
            set { SetValue(AddressProperty, value); }
        }
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        public int Id
        {
            get { return (int)GetValue(IdProperty); }
            set { SetValue(IdProperty, value); }
        }

        public DateTime FromDate
        {
            get { return (DateTime)GetValue(FromDateProperty); }
            set { SetValue(FromDateProperty, value); }
        }
        public DateTime FromTime
        {
            get { return (DateTime)GetValue(FromTimeProperty); }
            set { SetValue(FromTimeProperty, value); }
        }
        public DateTime CreateDate
        {
            get { return (DateTime)GetValue(CreateDateProperty); }
            set { SetValue(CreateDateProperty, value); }
        }
        public int GuestCount
        {
            get { return (int)GetValue(GuestCountProperty); }
            set { SetValue(GuestCountProperty, value); }
        }
        public DateTime ToDate
        {
            get { return (DateTime)GetValue(ToDateProperty); }
            set { SetValue(ToDateProperty, value); }
        }
        public int EarnestMoney
        {
            get { return (int)GetValue(EarnestMoneyProperty); }
            set { SetValue(EarnestMoneyProperty, value); }
        }
        public DateTime AlarmDate
        {
            get { return (DateTime)GetValue(AlarmDateProperty); }
            set { SetValue(AlarmDateProperty, value); }
        }
        public DateTime AlarmTime
        {
            get { return (DateTime)GetValue(AlarmTimeProperty); }
            set { SetValue(AlarmTimeProperty, value); }
        }
        public string ExtraPercent
        {
            get { return (string)GetValue(ExtraPercentProperty); }
            set { SetValue(ExtraPercentProperty, value); }
        }
        public bool IsSaloon
        {
            get { return (bool)GetValue(IsSaloonProperty); }
            set { SetValue(IsSaloonProperty, value); }
        }

        public ReservationCeremonyTypeVM ReservationCeremonyType
        {
            get { return (ReservationCeremonyTypeVM)GetValue(ReservationCeremonyTypeProperty); }
            set { SetValue(ReservationCeremonyTypeProperty, value); }
        }

        public Driver Table
        {
            get { return (Driver)GetValue(TableProperty); }
            set { SetValue(TableProperty, value); }
        }

        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }
        /// <summary>
        /// A plain property rather than a dependency property, so setting it raises no change
        /// notification for bindings.
        /// </summary>
        public int? MemberId { get; set; }
        /// <summary>
        /// Returns one of two fixed labels depending on IsSaloon. As a plain getter it raises no
        /// change when IsSaloon changes.
        /// </summary>
        public string TypeName
        {
            get
            {
                if (IsSaloon)
                    return "سالن";
                else return "بیرون بر";
            }
        }
        /// <summary>
        /// The clone re-reads everything from the shared Model, so unsaved edits in this instance's
        /// properties are not carried over.
        /// </summary>
        public object Clone()
        {
            return new ReservationVM(Model);
        }
        /// <summary>
        /// Four lines separated by CR LF: Id, Name, the creation date as yyyy/MM/dd and the
        /// creation time as HH:mm. The '/' in the format is replaced by the current culture's date
        /// separator, and the current culture's calendar applies. Example: Id 12 created at 18:05
        /// gives 12, the name, the date, then 18:05.
        /// </summary>
        public string Content
        {
            get
            {
                return Id + "\r\n" + Name + "\r\n" + CreateDate.Date.ToString("yyyy/MM/dd") + "\r\n" + CreateDate.ToString("HH:mm");
            }
        }
        public bool IsEdit { get; set; }
    }
}
