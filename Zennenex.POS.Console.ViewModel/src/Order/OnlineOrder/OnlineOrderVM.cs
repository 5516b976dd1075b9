/*
 * Builds the bindable view of one online order. The constructor stores the order entity, copies it
 * into dependency properties through UpdateVmFromModel, and then sets the elapsed-time text with
 * RefreshEntryTime. UpdateVmFromModel reads the ordering interface, the member's contact data and
 * a summary of the member's invoice history. It also reads the linked invoice's Persian-calendar
 * date, time and user, builds one OnlineOrderItemVm per distinct detail line, and takes the price
 * breakdown from GetInvoicePrice. It stops early when the interface or member is missing, and
 * RefreshEntryTime is public and recomputes OnlineTimer against the current clock on each call.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.BusinessLogic.Console.Online;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Online.Lorviro.Models;
using Zennenex.POS.SettingController.Business;
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using Services = Zennenex.POS.SettingController.Business.Services;
using OnlineOrderCoupon = Zennenex.POS.Online.Lorviro.Models.OnlineOrderCoupon;

namespace Zennenex.POS.Console.ViewModel.Order.OnlineOrder
{
    public class OnlineOrderVm : DependencyObject
    {
        #region member

        /// <summary>
        /// Fully qualified because inside this namespace the bare name OnlineOrder resolves to the
        /// namespace, not the model type. The field is public and keeps the entity the view model
        /// was built from.
        /// </summary>
        public Zennenex.POS.Online.Lorviro.Models.OnlineOrder _model;

        #endregion member

        #region constructors

        public OnlineOrderVm(Zennenex.POS.Online.Lorviro.Models.OnlineOrder model)
        {
            _model = model;
            UpdateVmFromModel();
            // RefreshEntryTime reads only _model.DateCreated, so it does not depend on anything
            // UpdateVmFromModel sets.
            RefreshEntryTime();
        }

        #endregion constructors

        #region dependency propterty

        public static readonly DependencyProperty OnlineInterfaceIdProperty =
            DependencyProperty.Register(nameof(OnlineInterfaceId), typeof(int), typeof(OnlineOrderVm),
                new PropertyMetadata(0));

        public static readonly DependencyProperty OnlineInterfaceTypeProperty =
            DependencyProperty.Register(nameof(OnlineInterfaceType), typeof(OnlineInterfaceName), typeof(OnlineOrderVm),
                new PropertyMetadata((OnlineInterfaceName)(0)));

        public static readonly DependencyProperty OnlineInterfaceNameProperty =
            DependencyProperty.Register(nameof(OnlineInterfaceName), typeof(string), typeof(OnlineOrderVm),
                new PropertyMetadata(""));

        public static readonly DependencyProperty MemberNameProperty =
            DependencyProperty.Register(nameof(MemberName), typeof(string), typeof(OnlineOrderVm),
                new PropertyMetadata(""));

        public static readonly DependencyProperty MemberSubscriptionCodeProperty =
            DependencyProperty.Register(nameof(MemberSubscriptionCode), typeof(int), typeof(OnlineOrderVm),
                new PropertyMetadata(0));

        public static readonly DependencyProperty MemberPhoneProperty =
            DependencyProperty.Register(nameof(MemberPhone), typeof(string), typeof(OnlineOrderVm),
                new PropertyMetadata(""));

        public static readonly DependencyProperty MemberMobileProperty =
            DependencyProperty.Register(nameof(MemberMobile), typeof(string), typeof(OnlineOrderVm),
                new PropertyMetadata(""));

        public static readonly DependencyProperty MemberRegionProperty =
            DependencyProperty.Register(nameof(MemberRegion), typeof(string), typeof(OnlineOrderVm),
                new PropertyMetadata(""));

        public static readonly DependencyProperty MemberAddressProperty =
            DependencyProperty.Register(nameof(MemberAddress), typeof(string), typeof(OnlineOrderVm),
                new PropertyMetadata(""));

        /// <summary>
        /// SumPriceOrders and NumberOrders summarise the member's invoices returned by
        /// GetMemberHistory.
        /// </summary>
        public static readonly DependencyProperty SumPriceOrdersProperty =
            DependencyProperty.Register(nameof(SumPriceOrders), typeof(int), typeof(OnlineOrderVm),
                new PropertyMetadata(0));

        public static readonly DependencyProperty NumberOrdersProperty =
            DependencyProperty.Register(nameof(NumberOrders), typeof(int), typeof(OnlineOrderVm),
                new PropertyMetadata(0));

        public static readonly DependencyProperty OnlineOrderDateProperty =
            DependencyProperty.Register(nameof(OnlineOrderDate), typeof(DateTime), typeof(OnlineOrderVm),
                new PropertyMetadata(default(DateTime)));

        /// <summary>
        /// Holds text of the form hours:minutes, written by RefreshEntryTime.
        /// </summary>
        public static readonly DependencyProperty OnlineTimerProperty =
            DependencyProperty.Register(nameof(OnlineTimer), typeof(string), typeof(OnlineOrderVm),
                new PropertyMetadata(""));

        public static readonly DependencyProperty LastFactureIdProperty =
            DependencyProperty.Register(nameof(LastFactureId), typeof(int), typeof(OnlineOrderVm),
                new PropertyMetadata(0));

        public static readonly DependencyProperty OrderIdProperty =
            DependencyProperty.Register(nameof(OrderId), typeof(int), typeof(OnlineOrderVm),
                new PropertyMetadata(0));

        public static readonly DependencyProperty FactureIdProperty =
            DependencyProperty.Register(nameof(FactureId), typeof(int), typeof(OnlineOrderVm),
                new PropertyMetadata(0));

        public static readonly DependencyProperty FactureNumberProperty =
            DependencyProperty.Register(nameof(FactureNumber), typeof(int), typeof(OnlineOrderVm),
                new PropertyMetadata(0));

        /// <summary>
        /// AcceptedDate, AcceptedTime and AcceptedUser are filled only when the order has a linked
        /// FACTURE entity; otherwise they stay empty strings.
        /// </summary>
        public static readonly DependencyProperty AcceptedDateProperty =
            DependencyProperty.Register(nameof(AcceptedDate), typeof(string), typeof(OnlineOrderVm),
                new PropertyMetadata(""));

        public static readonly DependencyProperty AcceptedTimeProperty =
            DependencyProperty.Register(nameof(AcceptedTime), typeof(string), typeof(OnlineOrderVm),
                new PropertyMetadata(""));

        public static readonly DependencyProperty AcceptedUserProperty =
            DependencyProperty.Register(nameof(AcceptedUser), typeof(string), typeof(OnlineOrderVm),
                new PropertyMetadata(""));

        public static readonly DependencyProperty OrderDateProperty =
            DependencyProperty.Register(nameof(OrderDate), typeof(DateTime), typeof(OnlineOrderVm), new PropertyMetadata(default(DateTime)));

        public static readonly DependencyProperty WareTotalPriceProperty =
         DependencyProperty.Register(nameof(WareTotalPrice), typeof(int), typeof(OnlineOrderVm),
             new PropertyMetadata(0));

        public static readonly DependencyProperty FactureDescriptionProperty =
           DependencyProperty.Register(nameof(FactureDescription), typeof(int), typeof(OnlineOrderVm),
               new PropertyMetadata(0));

        public static readonly DependencyProperty DiscountPriceProperty =
        DependencyProperty.Register(nameof(DiscountPrice), typeof(int), typeof(OnlineOrderVm),
            new PropertyMetadata(0));

        public static readonly DependencyProperty DeliveryPriceProperty =
         DependencyProperty.Register(nameof(DeliveryPrice), typeof(int), typeof(OnlineOrderVm),
             new PropertyMetadata(0));

        public static readonly DependencyProperty TotalPriceProperty =
         DependencyProperty.Register(nameof(TotalPrice), typeof(int), typeof(OnlineOrderVm),
             new PropertyMetadata(0));

        /// <summary>
        /// Registered under the name PaymentMethod and backs the PaymentMethod property.
        /// </summary>
        public static readonly DependencyProperty PaymentStatusProperty =
    DependencyProperty.Register(nameof(PaymentMethod), typeof(int), typeof(OnlineOrderVm),
        new PropertyMetadata(0));

        public static readonly DependencyProperty CouponIdProperty =
            DependencyProperty.Register(nameof(CouponId), typeof(int?), typeof(OnlineOrderVm),
                new PropertyMetadata(null));


        /// <summary>
        /// OnlineOrderCoupon here is the Lorviro model type, through the using alias at the top of
        /// the file.
        /// </summary>
        public static readonly DependencyProperty CouponProperty =
           DependencyProperty.Register(nameof(Coupon), typeof(OnlineOrderCoupon), typeof(OnlineOrderVm),
               new PropertyMetadata(null));

        #endregion dependency propterty

        #region property

        /// <summary>
        /// Rebuilt by each UpdateVmFromModel call that gets past the early returns. OrderItems
        /// returns this instance and has no setter.
        /// </summary>
        private ObservableCollection<OnlineOrderItemVm>
       _orderItems = new ObservableCollection<OnlineOrderItemVm>();

        public int OnlineInterfaceId
        {
            get { return (int)GetValue(OnlineInterfaceIdProperty); }
            set { SetValue(OnlineInterfaceIdProperty, value); }
        }

        public OnlineInterfaceName OnlineInterfaceType
        {
            get { return (OnlineInterfaceName)GetValue(OnlineInterfaceTypeProperty); }
            set { SetValue(OnlineInterfaceTypeProperty, value); }
        }

        public string OnlineInterfaceName
        {
            get { return (string)GetValue(OnlineInterfaceNameProperty); }
            set { SetValue(OnlineInterfaceNameProperty, value); }
        }

        public string MemberName
        {
            get { return (string)GetValue(MemberNameProperty); }
            set { SetValue(MemberNameProperty, value); }
        }

        public int MemberSubscriptionCode
        {
            get { return (int)GetValue(MemberSubscriptionCodeProperty); }
            set { SetValue(MemberSubscriptionCodeProperty, value); }
        }

        public string MemberPhone
        {
            get { return (string)GetValue(MemberPhoneProperty); }
            set { SetValue(MemberPhoneProperty, value); }
        }

        public string MemberMobile
        {
            get { return (string)GetValue(MemberMobileProperty); }
            set { SetValue(MemberMobileProperty, value); }
        }

        public string MemberRegion
        {
            get { return (string)GetValue(MemberRegionProperty); }
            set { SetValue(MemberRegionProperty, value); }
        }
        public string MemberAddress
        {
            get { return (string)GetValue(MemberAddressProperty); }
            set { SetValue(MemberAddressProperty, value); }
        }

        public int SumPriceOrders
        {
            get { return (int)GetValue(SumPriceOrdersProperty); }
            set { SetValue(SumPriceOrdersProperty, value); }
        }

        public int NumberOrders
        {
            get { return (int)GetValue(NumberOrdersProperty); }
            set { SetValue(NumberOrdersProperty, value); }
        }

        public DateTime OnlineOrderDate
        {
            get { return (DateTime)GetValue(OnlineOrderDateProperty); }
            set { SetValue(OnlineOrderDateProperty, value); }
        }

        public string OnlineTimer
        {
            get { return (string)GetValue(OnlineTimerProperty); }
            set { SetValue(OnlineTimerProperty, value); }
        }

        public int LastFactureId
        {
            get { return (int)GetValue(LastFactureIdProperty); }
            set { SetValue(LastFactureIdProperty, value); }
        }

        public int OrderId
        {
            get { return (int)GetValue(OrderIdProperty); }
            set { SetValue(OrderIdProperty, value); }
        }

        public int FactureId
        {
            get { return (int)GetValue(FactureIdProperty); }
            set { SetValue(FactureIdProperty, value); }
        }

        public int FactureNumber
        {
            get { return (int)GetValue(FactureNumberProperty); }
            set { SetValue(FactureNumberProperty, value); }
        }

        public string AcceptedDate
        {
            get { return (string)GetValue(AcceptedDateProperty); }
            set { SetValue(AcceptedDateProperty, value); }
        }

        public string AcceptedTime
        {
            get { return (string)GetValue(AcceptedTimeProperty); }
            set { SetValue(AcceptedTimeProperty, value); }
        }

        public string AcceptedUser
        {
            get { return (string)GetValue(AcceptedUserProperty); }
            set { SetValue(AcceptedUserProperty, value); }
        }
        public DateTime OrderDate
        {
            get { return (DateTime)GetValue(OrderDateProperty); }
            set { SetValue(OrderDateProperty, value); }
        }

        public ObservableCollection<OnlineOrderItemVm> OrderItems
        {
            get { return _orderItems; }
        }

        public int WareTotalPrice
        {
            get { return (int)GetValue(WareTotalPriceProperty); }
            set { SetValue(WareTotalPriceProperty, value); }
        }

        public int FactureDescription
        {
            get { return (int)GetValue(FactureDescriptionProperty); }
            set { SetValue(FactureDescriptionProperty, value); }
        }

        public int DiscountPrice
        {
            get { return (int)GetValue(DiscountPriceProperty); }
            set { SetValue(DiscountPriceProperty, value); }
        }

        /// <summary>
        /// Not a dependency property. It reads the current settings on each get and returns the
        /// configured tax percent, or 0 when tax is disabled, with no change notification when
        /// settings change.
        /// </summary>
        public int TaxPrice
        {
            get
            {
                if (!Services.CurrentSettings.IsTaxEnabled) return 0;
                return Services.CurrentSettings.TaxPercent;
            }
        }

        public int DeliveryPrice
        {
            get { return (int)GetValue(DeliveryPriceProperty); }
            set { SetValue(DeliveryPriceProperty, value); }
        }


        public int TotalPrice
        {
            get { return (int)GetValue(TotalPriceProperty); }
            set { SetValue(TotalPriceProperty, value); }
        }
        public int PaymentMethod
        {
            get { return (int)GetValue(PaymentStatusProperty); }
            set { SetValue(PaymentStatusProperty, value); }
        }

        public int? CouponId
        {
            get { return (int?)GetValue(CouponIdProperty); }
            set { SetValue(CouponIdProperty, value); }
        }
        public OnlineOrderCoupon Coupon
        {
            get { return (OnlineOrderCoupon)GetValue(CouponProperty); }
            set { SetValue(CouponProperty, value); }
        }

        #endregion property

        #region method

        /// <summary>
        /// Measures from DateCreated to now, using whole hours (which may exceed 24) and the
        /// unpadded minute component: 26 hours 5 minutes gives "26:5". A null DateCreated measures
        /// from the current time, so the text reads "0:0".
        /// </summary>
        public void RefreshEntryTime()
        {
            var now = DateTime.Now;
            var allTime = now.Subtract(_model.DateCreated == null ? DateTime.Now : _model.DateCreated.Value);

            OnlineTimer = (int)allTime.TotalHours + ":" + allTime.Minutes;
        }

        public void UpdateVmFromModel()
        {
            // Without both an interface id and a loaded interface entity nothing is copied, so
            // every property, the item list and the prices keep their defaults.
            if (_model.OnlineInterfaceId == null || _model.OnlineInterface == null)
                return;

            OnlineInterfaceId = _model.OnlineInterfaceId != null ? _model.OnlineInterfaceId.Value : 0;

            // The cast assumes interface id values line up with OnlineInterfaceName enum values.
            OnlineInterfaceType = (OnlineInterfaceName)OnlineInterfaceId;

            OnlineInterfaceName = _model.OnlineInterface.Name;

            // An order without a member stops here: the interface fields are set, but member data,
            // history, invoice data, items and prices keep their defaults.
            if (_model.MemberId == null)
                return;


            // MEMBER is dereferenced directly, so a MemberId without a loaded MEMBER entity throws
            // here.
            MemberName = _model.MEMBER.MEMBER_NAME_VC;

            // The subscription code shown is the member's MEMBER_ID.
            MemberSubscriptionCode = _model.MEMBER.MEMBER_ID;

            // The phone shown is the last entry in the member's phone collection; with no phones
            // MemberPhone stays empty.
            if (_model.MEMBER.MemberPhones.Count != 0)
                MemberPhone = _model.MEMBER.MemberPhones.Last().Phone;

            MemberMobile = _model.MEMBER.MEMBER_MOBILE_VC;

            // MemberRegion stays empty when the member has no region entity.
            if (!(_model.MEMBER.REGION == null))
                MemberRegion = _model.MEMBER.REGION.REGION_NAME_VC;

            MemberAddress = _model.MEMBER.MEMBER_ADDRESS_VC;

            // A null DateCreated falls back to the current time, as it does in RefreshEntryTime.
            OnlineOrderDate = _model.DateCreated != null ? _model.DateCreated.Value : DateTime.Now;

            // Without a payment method value the property keeps its previous value, which is 0 on
            // the first call.
            if (_model.PaymentMethod.HasValue)
            {
                PaymentMethod = _model.PaymentMethod.Value;
            }

            // Loads the member's invoice history through the business layer on every run of this
            // method.
            var facturs = Zennenex.POS.BusinessLogic.Console.Online.Online.GetMemberHistory(_model.MemberId.Value);

            // With no history, NumberOrders, SumPriceOrders, LastFactureId and OrderDate keep
            // their existing values.
            if (facturs.Any())
            {
                NumberOrders = facturs.Count();

                // Summing nullable totals skips nulls and yields 0 for all-null input, so Value
                // does not throw. For example, totals 100, null and 50 sum to 150.
                SumPriceOrders = facturs.Sum(p => p.TotalPrice).Value;

                // Sorting ascending by Date and taking the first selects the history invoice with
                // the earliest Date. Its Id becomes LastFactureId and its Date becomes OrderDate.
                var factur = facturs.OrderBy(a => a.Date).FirstOrDefault();

                LastFactureId = factur != null ? factur.Id : 0;

                OrderDate = factur?.Date ?? DateTime.Now;
            }

            OrderId = _model.Id;

            if (!(_model.FACTURE == null))
            {
                // A missing invoice timestamp falls back to now, so the date and time then show
                // the moment of loading.
                var time = _model.FACTURE.FACTURE_TIMEDATE_DT != null
                    ? _model.FACTURE.FACTURE_TIMEDATE_DT.Value
                    : DateTime.Now;

                // The date is shown in the Persian calendar as year/month/day, with month and day
                // padded to two digits and the year unpadded. The time uses 24-hour HH:mm from the
                // same DateTime.
                PersianCalendar pcal = new PersianCalendar();

                AcceptedDate = pcal.GetYear(time)+ "/"+ pcal.GetMonth(time).ToString("00") + "/"+ pcal.GetDayOfMonth(time).ToString("00") ; 
                 
                AcceptedTime = time.ToString("HH:mm");
                // USER is dereferenced directly, so an invoice without a loaded user throws here.
                AcceptedUser = _model.FACTURE.USER.USERS_NAME_VC;
                // FactureId comes from the order's own key and FactureNumber from the invoice;
                // each becomes 0 when null.
                FactureId = _model.FactureId == null ? 0 : _model.FactureId.GetValueOrDefault();
                FactureNumber = _model.FACTURE.FactureNumber == null ? 0 : _model.FACTURE.FactureNumber.GetValueOrDefault();
            }

            #region Order Items

            // Clearing first lets a repeated call rebuild the list instead of appending to it.
            var i = 0;
            _orderItems.Clear();
            foreach (var it in _model.OnlineOrderDetails)
            {
                // Details whose Id is already listed are skipped, and i grows only for added
                // items, so indices are 1-based and consecutive. Details with Ids 5, 5 and 7 give
                // two items numbered 1 and 2.
                if (_orderItems.Select(p => p.OnlineOrderItemId).Contains(it.Id)) continue;
                i++;
                var vm = new OnlineOrderItemVm(it, i);
                _orderItems.Add(vm);
            }

            // The business layer computes all five price values from the whole order entity. They
            // are assigned to the properties below after the items are rebuilt.
            Zennenex.POS.BusinessLogic.Console.Online.Online.GetInvoicePrice(_model, out int delivery, out int warePrice, out int discountPrice,
                out int totalPrice, out int factureDescription);

            // CouponId stays null when the order has no coupon id.
            CouponId = _model.CouponId;
            Coupon = _model.OnlineOrderCoupon;

            DeliveryPrice = delivery;
            WareTotalPrice = warePrice;
            DiscountPrice = discountPrice;
            TotalPrice = totalPrice;
            FactureDescription = factureDescription;

            #endregion Order Items
        }

        #endregion method
    }
}
