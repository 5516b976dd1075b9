/*
 * Wraps a member entity in a WPF dependency-object view model that the console binds to for
 * showing and editing a member. The constructor and UpdateVmFromModel copy the core fields; the
 * Load methods fill the rest from the entity, from lookup lists held on ConsoleWindowVm and from
 * business-layer queries keyed by MemberSubscriptionCode. UpdateModelFromVm writes everything back
 * and rebuilds the entity's phone and address lists. The list loaders (LoadDefaultMenus,
 * LoadMemberKinds, LoadMemberIntroductionMethods) must run before the matching selection loaders.
 * Phone numbers beginning with "09" fill the selected-mobile role and all others the telephone
 * role. OpenMemberEditor edits a clone in a dialog and hands it back only when the dialog is
 * confirmed.
 */
using Zennenex.Infrastructure.Helpers;
using Zennenex.POS.BusinessLogic.Console.Account;
using Zennenex.POS.BusinessLogic.Console.Member;
using Zennenex.POS.BusinessLogic.Console.Permissions;
using Zennenex.POS.Console.ViewModel.Address;
using Zennenex.POS.Console.ViewModel.ConsoleWindow;
using Zennenex.POS.Console.ViewModel.Order.Menu;
using Zennenex.POS.Console.ViewModel.Tools;
using Zennenex.POS.Console.ViewModel.Validations.Validatable;
using Zennenex.POS.Model.Members.EntityModels;
using Zennenex.POS.SettingController.Business;
using Zennenex.POS.ViewModel;
using Zennenex.Utility.LogManager;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;
using System.Windows;
using Services = Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.Console.ViewModel.Member
{
    /// <summary>
    /// Holds a member entity in Model and mirrors its fields as dependency properties so that WPF
    /// bindings get change notification. The entity is kept in step only when UpdateVmFromModel,
    /// the Load methods or UpdateModelFromVm are called.
    /// </summary>
    public class MemberVm : DependencyObject, ICloneable, IValidatable<MemberVm>
    {
        /// <summary>
        /// Working list of the member's phones. UpdateModelFromVm turns it into the entity's phone
        /// rows, so it is the list that gets saved.
        /// </summary>
        private ObservableCollection<MemberPhoneVM> memberPhones;
        private ObservableCollection<MemberDiscountGroupsVm> discountGroup;
        private ObservableCollection<MemberAcquaintanceVm> memberAcquaintances;
        /// <summary>
        /// Titles and introduction methods stay null until LoadMemberKinds and
        /// LoadMemberIntroductionMethods copy them from ConsoleWindowVm, and LoadMemberKind and
        /// LoadMemberIntroductionMethod query them with LINQ.
        /// </summary>
        private ObservableCollection<MemberTitleVm> memberTitles;

        /// <summary>
        /// The entity being edited. It is replaced by UpdateVmFromModel and Clone, and
        /// UpdateModelFromVm writes into it in place.
        /// </summary>
        public Model.Members.EntityModels.Member Model { get; private set; }


        private ObservableCollection<AddressVm> _addressContainer = new ObservableCollection<AddressVm>();
        private ObservableCollection<MenuVm> menus = new ObservableCollection<MenuVm>();

        /// <summary>
        /// Starts with a blank entity and a blank, non-null SelectedMobileNumber. Because that
        /// phone has an empty Phone, UpdateModelFromVm writes a null Mobile until a real number is
        /// selected.
        /// </summary>
        public MemberVm()
        {
            SelectedMobileNumber = new MemberPhoneVM();
            memberPhones = new ObservableCollection<MemberPhoneVM>();
            Model = new Model.Members.EntityModels.Member();
            RemoveMemberPhonesCommand = new GenericAlwaysOnCommand<MemberPhoneVM>(RemoveMemberPhones);
            memberPhones = new ObservableCollection<MemberPhoneVM>();
            _addressContainer = new ObservableCollection<AddressVm>();
        }

        /// <summary>
        /// Stores the given entity even when it is null, which replaces the blank one made by the
        /// chained constructor. Fields are copied only for a non-null entity with a non-zero Id, so
        /// a new member (Id 0) keeps the view-model defaults.
        /// </summary>
        public MemberVm(Model.Members.EntityModels.Member model) : this()
        {
            Model = model;

            if (model != null && model.Id != 0)
            {
                UpdateVmFromModel(model);
            }
        }

        /// <summary>
        /// Bound to RemoveMemberPhones, which takes the phone to drop as its command parameter.
        /// </summary>
        public GenericAlwaysOnCommand<MemberPhoneVM> RemoveMemberPhonesCommand { get; set; }

        public GenericAlwaysOnCommand<MemberPhoneVM> RemoveMemberPhoneCommand { get; set; }

        /// <summary>
        /// These flags read the current settings on every access. They are plain properties, not
        /// dependency properties, so bindings are not told when a setting changes.
        /// </summary>
        public bool IsMemberFavoriteActive => Services.CurrentSettings.MemberDescriptionBoardIsActive;

        public bool ShowFavoritesOfMember => Services.CurrentSettings.ShowFavoritesOfMember;

        public bool ShowLastOrderOfMember => Services.CurrentSettings.ShowLastOrderOfMember;

        public bool IsDiscountGroupActive => Services.CurrentSettings.MemberDescriptionBoardShowDiscountGroupRemainingShares;

        public bool ShowDebitPriceOfMember => Services.CurrentSettings.ShowDebitFacturePriceOfMember;

        /// <summary>
        /// The member's main phone that does not begin with "09". Set by LoadPhonesAndAddresses and
        /// LoadDefaultPhonesAndAddresses, and used by SetMemberPhonesInModel to mark that number as
        /// a main phone.
        /// </summary>
        public static readonly DependencyProperty DefaultTellProperty =
            DependencyProperty.Register("DefaultTell", typeof(MemberPhoneVM), typeof(MemberVm),
            new PropertyMetadata(null));
        public MemberPhoneVM DefaultTell
        {
            get { return (MemberPhoneVM)GetValue(DefaultTellProperty); }
            set { SetValue(DefaultTellProperty, value); }
        }

        /// <summary>
        /// Carried over by Clone; nothing else in this class reads or sets it.
        /// </summary>
        public static readonly DependencyProperty RowIndexProperty =
            DependencyProperty.Register("RowIndex", typeof(int), typeof(MemberVm),
            new PropertyMetadata(0));
        public int RowIndex
        {
            get { return (int)GetValue(RowIndexProperty); }
            set { SetValue(RowIndexProperty, value); }
        }

        /// <summary>
        /// Mirrors Model.Id. UpdateModelFromVm copies it back into Model.Id, and the business-layer
        /// lookups for favourites, phones and addresses are keyed by it.
        /// </summary>
        public static readonly DependencyProperty MemberSubscriptionCodeProperty =
            DependencyProperty.Register("MemberSubscriptionCode", typeof(int), typeof(MemberVm),
            new PropertyMetadata(0));
        public int MemberSubscriptionCode
        {
            get { return (int)GetValue(MemberSubscriptionCodeProperty); }
            set { SetValue(MemberSubscriptionCodeProperty, value); }
        }

        public static readonly DependencyProperty MemberTitleProperty =
            DependencyProperty.Register("MemberTitle", typeof(MemberTitleVm), typeof(MemberVm),
            new PropertyMetadata(null));
        public MemberTitleVm MemberTitle
        {
            get { return (MemberTitleVm)GetValue(MemberTitleProperty); }
            set { SetValue(MemberTitleProperty, value); }
        }

        /// <summary>
        /// Read from the entity, so it changes only after UpdateModelFromVm writes a region from
        /// DefaultAddress, and it is null when Model is null.
        /// </summary>
        public int? RegionId
            => Model?.RegionId;

        public static readonly DependencyProperty MenuProperty =
           DependencyProperty.Register("Menu", typeof(MenuVm), typeof(MemberVm),
           new PropertyMetadata(null));
        public MenuVm Menu
        {
            get { return (MenuVm)GetValue(MenuProperty); }
            set { SetValue(MenuProperty, value); }
        }

        /// <summary>
        /// Defaults to true. LoadDetails overwrites it from the entity, reading a null IsActive as
        /// false.
        /// </summary>
        public static readonly DependencyProperty IsActiveProperty =
            DependencyProperty.Register("IsActive", typeof(bool), typeof(MemberVm),
            new PropertyMetadata(true));
        public bool IsActive
        {
            get { return (bool)GetValue(IsActiveProperty); }
            set { SetValue(IsActiveProperty, value); }
        }

        public static readonly DependencyProperty MemberNameProperty =
            DependencyProperty.Register("MemberName", typeof(string), typeof(MemberVm),
            new PropertyMetadata(""));
        public string MemberName
        {
            get { return (string)GetValue(MemberNameProperty); }
            set { SetValue(MemberNameProperty, value); }
        }

        public static readonly DependencyProperty CreatedOnProperty =
            DependencyProperty.Register("CreatedOn", typeof(DateTime?), typeof(MemberVm),
            new PropertyMetadata(null));
        public DateTime? CreatedOn
        {
            get { return (DateTime?)GetValue(CreatedOnProperty); }
            set { SetValue(CreatedOnProperty, value); }
        }

        public static readonly DependencyProperty DiscountGroupsProperty =
            DependencyProperty.Register("DiscountGroups", typeof(MemberDiscountGroupsVm), typeof(MemberVm),
            new PropertyMetadata(null));
        public MemberDiscountGroupsVm DiscountGroups
        {
            get { return (MemberDiscountGroupsVm)GetValue(DiscountGroupsProperty); }
            set { SetValue(DiscountGroupsProperty, value); }
        }

        public static readonly DependencyProperty DescriptionProperty =
            DependencyProperty.Register("Description", typeof(string), typeof(MemberVm),
            new PropertyMetadata(""));
        public string Description
        {
            get { return (string)GetValue(DescriptionProperty); }
            set { SetValue(DescriptionProperty, value); }
        }

        /// <summary>
        /// The default is computed once, when the dependency property is registered, so each new
        /// instance starts with a date thirty years before that moment, not before its own
        /// creation.
        /// </summary>
        public static readonly DependencyProperty BirthdayProperty =
            DependencyProperty.Register("Birthday", typeof(DateTime?), typeof(MemberVm),
            new PropertyMetadata(DateTime.Now.AddYears(-30)));
        public DateTime? Birthday
        {
            get { return (DateTime?)GetValue(BirthdayProperty); }
            set { SetValue(BirthdayProperty, value); }
        }

        public static readonly DependencyProperty ImportantDateProperty =
            DependencyProperty.Register("ImportantDate", typeof(DateTime?), typeof(MemberVm),
            new PropertyMetadata(null));
        public DateTime? ImportantDate
        {
            get { return (DateTime?)GetValue(ImportantDateProperty); }
            set { SetValue(ImportantDateProperty, value); }
        }

        public static readonly DependencyProperty ImportantDateDescriptionProperty =
            DependencyProperty.Register("ImportantDateDescription", typeof(string), typeof(MemberVm),
            new PropertyMetadata(""));
        public string ImportantDateDescription
        {
            get { return (string)GetValue(ImportantDateDescriptionProperty); }
            set { SetValue(ImportantDateDescriptionProperty, value); }
        }

        /// <summary>
        /// Unlike most string properties here, which default to "", this one and EconomicCode
        /// default to null.
        /// </summary>
        public static readonly DependencyProperty NationalCodeProperty =
            DependencyProperty.Register("NationalCode", typeof(string), typeof(MemberVm),
            new PropertyMetadata(null));
        public string NationalCode
        {
            get { return (string)GetValue(NationalCodeProperty); }
            set { SetValue(NationalCodeProperty, value); }
        }
        public static readonly DependencyProperty EconomicCodeProperty =
          DependencyProperty.Register("EconomicCode", typeof(string), typeof(MemberVm),
          new PropertyMetadata(null));
        public string EconomicCode
        {
            get { return (string)GetValue(EconomicCodeProperty); }
            set { SetValue(EconomicCodeProperty, value); }
        }

        public static readonly DependencyProperty MemberFavouritesProperty =
            DependencyProperty.Register("MemberFavourites", typeof(MemberFavouriteVM), typeof(MemberVm),
            new PropertyMetadata(null));
        public MemberFavouriteVM MemberFavourites
        {
            get { return (MemberFavouriteVM)GetValue(MemberFavouritesProperty); }
            set { SetValue(MemberFavouritesProperty, value); }
        }

        public static readonly DependencyProperty PostalCodeProperty =
            DependencyProperty.Register("PostalCode", typeof(string), typeof(MemberVm),
            new PropertyMetadata(""));
        public string PostalCode
        {
            get { return (string)GetValue(PostalCodeProperty); }
            set { SetValue(PostalCodeProperty, value); }
        }

        public static readonly DependencyProperty AcquaintanceProperty =
            DependencyProperty.Register("Acquaintance", typeof(MemberAcquaintanceVm), typeof(MemberVm),
            new PropertyMetadata(null));
        public MemberAcquaintanceVm Acquaintance
        {
            get { return (MemberAcquaintanceVm)GetValue(AcquaintanceProperty); }
            set { SetValue(AcquaintanceProperty, value); }
        }

        /// <summary>
        /// Normally one of the entries in AddressContainer. SetMemberAddressesInModel finds it by
        /// reference to mark it as the main address, and UpdateModelFromVm writes its region and
        /// delivery prices only when the container is non-empty.
        /// </summary>
        public static readonly DependencyProperty DefaultAddressProperty =
            DependencyProperty.Register("DefaultAddress", typeof(AddressVm), typeof(MemberVm),
       new PropertyMetadata(null, (DependencyObject d, DependencyPropertyChangedEventArgs e) =>
        {
        }));
        public AddressVm DefaultAddress
        {
            get { return (AddressVm)GetValue(DefaultAddressProperty); }
            set { SetValue(DefaultAddressProperty, value); }
        }

        /// <summary>
        /// The member's addresses. LoadPhonesAndAddresses clears and refills this same collection
        /// instance instead of replacing it.
        /// </summary>
        public ObservableCollection<AddressVm> AddressContainer => _addressContainer;

        public static readonly DependencyProperty DefaultDiscountProperty =
            DependencyProperty.Register("DefaultDiscount", typeof(int), typeof(MemberVm),
            new PropertyMetadata(0));
        public int DefaultDiscount
        {
            get { return (int)GetValue(DefaultDiscountProperty); }
            set { SetValue(DefaultDiscountProperty, value); }
        }

        public static readonly DependencyProperty NumberOfDiscountShareProperty =
            DependencyProperty.Register("NumberOfDiscountShare", typeof(int), typeof(MemberVm),
            new PropertyMetadata(0));
        public int NumberOfDiscountShare
        {
            get { return (int)GetValue(NumberOfDiscountShareProperty); }
            set { SetValue(NumberOfDiscountShareProperty, value); }
        }

        public static readonly DependencyProperty MaxNoncashProperty =
         DependencyProperty.Register("MaxNoncash", typeof(int), typeof(MemberVm),
         new PropertyMetadata(0));
        public int MaxNoncash
        {
            get { return (int)GetValue(MaxNoncashProperty); }
            set { SetValue(MaxNoncashProperty, value); }
        }

        public static readonly DependencyProperty AccountCodeProperty =
            DependencyProperty.Register("AccountCode", typeof(int?), typeof(MemberVm),
            new PropertyMetadata(null));
        public int? AccountCode
        {
            get { return (int?)GetValue(AccountCodeProperty); }
            set { SetValue(AccountCodeProperty, value); }
        }

        public static readonly DependencyProperty AccountNameProperty =
            DependencyProperty.Register("AccountName", typeof(string), typeof(MemberVm),
            new PropertyMetadata(""));
        public string AccountName
        {
            get { return (string)GetValue(AccountNameProperty); }
            set { SetValue(AccountNameProperty, value); }
        }

        public static readonly DependencyProperty MixedDiscountProperty =
            DependencyProperty.Register("MixedDiscount", typeof(bool), typeof(MemberVm),
            new PropertyMetadata(false));
        public bool MixedDiscount
        {
            get { return (bool)GetValue(MixedDiscountProperty); }
            set { SetValue(MixedDiscountProperty, value); }
        }

        public static readonly DependencyProperty MixedDiscountBuyPriceProperty =
            DependencyProperty.Register("MixedDiscountBuyPrice", typeof(int), typeof(MemberVm),
            new PropertyMetadata(0));
        public int MixedDiscountBuyPrice
        {
            get { return (int)GetValue(MixedDiscountBuyPriceProperty); }
            set { SetValue(MixedDiscountBuyPriceProperty, value); }
        }

        public static readonly DependencyProperty MixedDiscountDaysLimitProperty =
           DependencyProperty.Register("MixedDiscountDaysLimit", typeof(int), typeof(MemberVm),
           new PropertyMetadata(0));
        public int MixedDiscountDaysLimit
        {
            get { return (int)GetValue(MixedDiscountDaysLimitProperty); }
            set { SetValue(MixedDiscountDaysLimitProperty, value); }
        }

        public static readonly DependencyProperty MixedDiscountPercentageProperty =
            DependencyProperty.Register("MixedDiscountPercentage", typeof(int), typeof(MemberVm),
            new PropertyMetadata(0));
        public int MixedDiscountPercentage
        {
            get { return (int)GetValue(MixedDiscountPercentageProperty); }
            set { SetValue(MixedDiscountPercentageProperty, value); }
        }

        public ObservableCollection<MemberPhoneVM> MemberPhones => memberPhones;

        public static readonly DependencyProperty SelectedMobileNumberProperty =
            DependencyProperty.Register("SelectedMobileNumber", typeof(MemberPhoneVM), typeof(MemberVm),
            new PropertyMetadata(null));
        /// <summary>
        /// The phone used as the member's mobile. It is normally one of MemberPhones beginning with
        /// "09", and UpdateModelFromVm copies its number into Model.Mobile when it is not empty.
        /// </summary>
        public MemberPhoneVM SelectedMobileNumber
        {
            get { return (MemberPhoneVM)GetValue(SelectedMobileNumberProperty); }
            set { SetValue(SelectedMobileNumberProperty, value); }
        }

        public static readonly DependencyProperty DefaultDeliveryPaymentPriceProperty =
            DependencyProperty.Register("DefaultDeliveryPaymentPrice", typeof(int), typeof(MemberVm),
            new PropertyMetadata(0));
        public int DefaultDeliveryPaymentPrice
        {
            get { return (int)GetValue(DefaultDeliveryPaymentPriceProperty); }
            set { SetValue(DefaultDeliveryPaymentPriceProperty, value); }
        }

        /// <summary>
        /// Returns the negation of the permission check, so it is true when the current user may
        /// not edit the default discount.
        /// </summary>
        public bool CanEditDefaultDiscountPermission
        {
            get
            {
                return !(BusinessLogic.Console.Permissions.Member.CanEditDefaultDiscount());
            }
        }

        public ObservableCollection<MemberDiscountGroupsVm> DiscountGroup => discountGroup;

        public ObservableCollection<MemberAcquaintanceVm> MemberAcquaintances => memberAcquaintances;

        public ObservableCollection<MemberTitleVm> MemberTitles => memberTitles;

        public ObservableCollection<MenuVm> Menus => menus;

        /// <summary>
        /// Appends a MenuVm for each menu in the shared console menu list and does not clear first,
        /// so calling it twice lists every menu twice. Nothing is added when the shared menu or its
        /// list is null.
        /// </summary>
        public void LoadDefaultMenus()
        {
            if (ConsoleWindowVm.Instance.Menu != null && ConsoleWindowVm.Instance.Menu.AllMenus != null)
            {
                foreach (var item in ConsoleWindowVm.Instance.Menu.AllMenus)
                {
                    menus.Add(new MenuVm
                    {
                        MenuID = item.Id,
                        MenuName = item.Name
                    });
                }
            }
        }

        /// <summary>
        /// Replaces the titles field with a new collection copied from the shared list, or leaves
        /// it unchanged when that list is null. MemberTitles is a plain property, so a binding that
        /// read it earlier is not told about the new collection.
        /// </summary>
        public void LoadMemberKinds()
        {
            if (ConsoleWindowVm.MemberKinds != null)
            {
                memberTitles = new ObservableCollection<MemberTitleVm>(ConsoleWindowVm.MemberKinds);

            }
        }

        /// <summary>
        /// Works like LoadMemberKinds, copying the shared introduction-method list into a new
        /// collection or leaving the field unchanged when that list is null.
        /// </summary>
        public void LoadMemberIntroductionMethods()
        {
            if (ConsoleWindowVm.MemberIntroductionMethods != null)
            {
                memberAcquaintances = new ObservableCollection<MemberAcquaintanceVm>(ConsoleWindowVm.MemberIntroductionMethods);
            }
        }

        /// <summary>
        /// Queries favourites by MemberSubscriptionCode, so the code must already be set (0 for a
        /// new member) before this call.
        /// </summary>
        public void GetMemberFavourites()
        {
            MemberFavourites = new MemberFavouriteVM(BusinessLogic.Console.Member.Member.GetMemberFavourites(MemberSubscriptionCode));
        }

        /// <summary>
        /// Sets both copies of the member id together. UpdateModelFromVm copies
        /// MemberSubscriptionCode back into Model.Id, so setting only one would be overwritten or
        /// lost.
        /// </summary>
        public void UpdateMemberSubscriptionCode(int id)
        {
            Model.Id = id;
            MemberSubscriptionCode = id;
        }

        /// <summary>
        /// The phone is removed first, and any remaining "09" numbers are counted after that. When
        /// the removed number began with "09", no mobile is selected, and at least one "09" number
        /// remains, the last phone in the list becomes the selection. A phone whose Phone is null
        /// throws at StartsWith.
        /// </summary>
        private void RemoveMemberPhones(MemberPhoneVM memberPhone)
        {
            memberPhones.Remove(memberPhone);
            if (memberPhone.Phone.StartsWith("09"))
            {
                if (SelectedMobileNumber == null)
                {
                    if (memberPhones.Where(a => a.Phone.StartsWith("09")).ToList().Count != 0)
                    {
                        SelectedMobileNumber = memberPhones.Last();
                    }
                }
            }
        }

        /// <summary>
        /// Copies only the name, id, default delivery price, description and title. The rest comes
        /// from the separate Load methods. model must not be null. A null delivery price becomes 0,
        /// and the title is left unchanged when the entity has no member kind.
        /// </summary>
        public void UpdateVmFromModel(Model.Members.EntityModels.Member model)
        {
            this.Model = model;
            MemberName = model.Name;
            MemberSubscriptionCode = model.Id;
            DefaultDeliveryPaymentPrice = Model.DefaultDeliveryPaymentPrice ?? default(int);
            Description = Model.Descriptions;
            if (model.MemberKind != null) MemberTitle = new MemberTitleVm(model.MemberKind);
        }

        /// <summary>
        /// Fills the remaining scalar fields from Model. AccountName is looked up only when an
        /// account id exists; otherwise it keeps its previous value. Birthday comes from the stored
        /// year, month and day parts.
        /// </summary>
        public void LoadDetails()
        {
            IsActive = Model.IsActive ?? false;
            AccountCode = Model.AccountId;
            if (Model.AccountId != null)
            {
                AccountName = Account.GetAccountNameById(Model.AccountId);
            }
            CreatedOn = Model.JoinDate;
            NationalCode = Model.NationalCode;
            PostalCode = Model.ZipCode;
            ImportantDateDescription = Model.EventName;
            EconomicCode = Model.EconomicalNumber;
            Birthday = DateTimeHelper.GetSafeDateTime(this.Model.BirthdateYear, this.Model.BirthdateMonth, this.Model.BirthdateDay) ?? null;
            // A null EventDate and the two placeholder strings count as no date, so ImportantDate
            // keeps its current value, which is null unless it was set earlier.
            if (Model.EventDate != null && Model.EventDate != "  /" && Model.EventDate != "/")
            {
                // EventDate is read as "MM/DD": characters 0–1 give the month and 3–4 the day, and
                // the year is the current one. For example, "03/07" becomes 7 March of this year;
                // "02/29" takes the next leap year, so a save writes "02/29" back. Any other string
                // besides the two skipped above must keep this layout, or Substring or Convert throws.
                var eventMonth = Convert.ToInt32(Model.EventDate.Substring(0, 2));
                var eventDay = Convert.ToInt32(Model.EventDate.Substring(3, 2));
                var eventYear = DateTime.Now.Year;
                while (eventMonth == 2 && eventDay == 29 && !DateTime.IsLeapYear(eventYear))
                    eventYear++;
                ImportantDate = new DateTime(eventYear, eventMonth, eventDay);
            }
        }

        /// <summary>
        /// Fetches only the main address, mobile and telephone. The address built here is not added
        /// to AddressContainer and the phones are not added to MemberPhones, so a later
        /// UpdateModelFromVm writes neither the region nor the address from them. A null RegionId
        /// becomes 0, and the region's custom prices come from the entity.
        /// </summary>
        public void LoadDefaultPhonesAndAddresses()
        {
            var defaultPhonesAndAddresses = BusinessLogic.Console.Member.Member.LoadDefaultPhonesAndAddresses(MemberSubscriptionCode);
            if (defaultPhonesAndAddresses != null)
            {
                if (defaultPhonesAndAddresses.MainAddress != null)
                {
                    DefaultAddress = new AddressVm
                    {
                        AddressName = defaultPhonesAndAddresses.MainAddress.Address,
                        Region = new RegionVm
                        {
                            RegionID = defaultPhonesAndAddresses.MainAddress.RegionId ?? default(int),
                            RegionName = defaultPhonesAndAddresses.RegionName,
                            CustomDeliveryPrice = Model.DefaultDeliveryPaymentPrice ?? default(int),
                            CustomDriverSharePrice = Model.DefaultDriverSharePrice ?? default(int),
                        }

                    };
                }

                if (defaultPhonesAndAddresses.MainMobile != null)
                {
                    SelectedMobileNumber = new MemberPhoneVM
                    {
                        Phone = defaultPhonesAndAddresses.MainMobile.Phone,
                        PhoneType = defaultPhonesAndAddresses.MainMobile.PhoneType,
                        IsMobile = true
                    };
                }

                if (defaultPhonesAndAddresses.MainTell != null)
                {
                    DefaultTell = new MemberPhoneVM
                    {
                        Phone = defaultPhonesAndAddresses.MainTell.Phone,
                        PhoneType = defaultPhonesAndAddresses.MainTell.PhoneType,
                        IsMobile = false
                    };
                }
            }
        }

        /// <summary>
        /// Resets the collections and both phone selections, then reloads all addresses and phones
        /// from the business layer. If the result has no phone list, the two selections stay as
        /// fresh blank phones. If there is a phone list, each selection becomes the first matching
        /// main phone or null when none matches.
        /// </summary>
        public void LoadPhonesAndAddresses()
        {
            AddressContainer.Clear();
            memberPhones.Clear();
            SelectedMobileNumber = new MemberPhoneVM();
            DefaultTell = new MemberPhoneVM();
            var memberEntityInfo = BusinessLogic.Console.Member.Member.GetMemberRelatedEntities(MemberSubscriptionCode);
            if (memberEntityInfo != null)
            {
                if (memberEntityInfo.Addresses != null)
                {
                    foreach (var item in memberEntityInfo.Addresses)
                    {
                        var addressVm = new AddressVm { AddressName = item.Address, AddressType = item.AddressType };
                        // Regions are resolved from the editor's shared region list by id, so an
                        // address whose region is not in that list gets a null Region, and
                        // SetMemberAddressesInModel would then throw on it.
                        addressVm.Region = MemberEditorVm.Regions.Where(a => a.RegionID == item.RegionId).FirstOrDefault();
                        AddressContainer.Add(addressVm);
                    }
                    if (AddressContainer.Count != 0)
                    {
                        // The first address typed as main becomes the default, or null when there
                        // is none. The entity's stored delivery and driver prices then replace the
                        // region's own values for that address.
                        DefaultAddress = AddressContainer.Where(a => a.AddressType == (byte)AddressTypes.MainAddress).FirstOrDefault();

                        if (DefaultAddress != null && DefaultAddress.Region != null)
                        {
                            DefaultAddress.Region.CustomDeliveryPrice = Model.DefaultDeliveryPaymentPrice ?? default(int);
                            DefaultAddress.Region.CustomDriverSharePrice = Model.DefaultDriverSharePrice ?? default(int);
                        }
                    }
                }
                if (memberEntityInfo.Phones != null)
                {
                    foreach (var item in memberEntityInfo.Phones)
                    {
                        memberPhones.Add(new MemberPhoneVM(item));
                    }

                    // The selected mobile is the first main phone beginning with "09", and the
                    // default telephone is the first main phone that does not. For example, with
                    // main phones "0211" and "0912", DefaultTell is "0211" and
                    // SelectedMobileNumber is "0912".
                    SelectedMobileNumber = memberPhones.Where(a => a.PhoneType ==
                     (byte)PhoneType.MainPhone && a.Phone.StartsWith("09")).FirstOrDefault();

                    DefaultTell = memberPhones.Where(a => a.PhoneType ==
                       (byte)PhoneType.MainPhone && !a.Phone.StartsWith("09")).FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Appends the entity's phones without clearing MemberPhones first, so it is meant for an
        /// empty list.
        /// </summary>
        public void LoadPhones()
        {
            foreach (var item in Model.MemberPhones)
            {
                memberPhones.Add(new MemberPhoneVM(item));
            }
        }

        /// <summary>
        /// Maps nullable entity values to plain ones: a null or false CompoundDiscountIsActive
        /// gives false, and each null number gives 0.
        /// </summary>
        public void LoadDiscountDetails()
        {
            MixedDiscount = Model.CompoundDiscountIsActive == true;
            MixedDiscountBuyPrice = Model.CompoundDiscountPrice ?? 0;
            MixedDiscountDaysLimit = Model.CompoundDiscountDaysCount ?? 0;
            MixedDiscountPercentage = Model.CompoundDiscountNextPurchaseDiscountPercent ?? 0;
            DefaultDiscount = Model.DefaultDiscountPercent ?? 0;
            NumberOfDiscountShare = Model.FamilyMembersCount ?? 0;
        }

        /// <summary>
        /// Checks that the stored menu id exists in the shared menu list and then selects the
        /// matching entry from Menus. LoadDefaultMenus must have run first, or Menu ends up null.
        /// </summary>
        public void LoadDefaultMenuMember()
        {
            if (Model.DefaultMenuId != null && ConsoleWindowVm.Instance.Menu != null && ConsoleWindowVm.Instance.Menu.AllMenus != null)
            {
                var menu = ConsoleWindowVm.Instance.Menu.AllMenus.Where(m => m.Id == Model.DefaultMenuId).FirstOrDefault();
                if (menu != null)
                {
                    Menu = menus.Where(a => a.MenuID == menu.Id).FirstOrDefault();
                }
            }
        }

        /// <summary>
        /// Picks the title matching the stored kind id, or the first title when there is no id or
        /// no shared list. The null check is on the shared list, not on memberTitles, so
        /// LoadMemberKinds must have run; otherwise the LINQ calls get a null source and throw.
        /// </summary>
        public void LoadMemberKind()
        {

            if (Model.MemberKindId != null && ConsoleWindowVm.MemberKinds != null)
            {
                MemberTitle = memberTitles.Where(a => a.TitleID == Model.MemberKindId).FirstOrDefault();
            }
            else
            {
                MemberTitle = memberTitles.FirstOrDefault();
            }
        }

        /// <summary>
        /// Needs LoadMemberIntroductionMethods to have run first. When the entity has no
        /// introduction method id, Acquaintance is left unchanged.
        /// </summary>
        public void LoadMemberIntroductionMethod()
        {
            if (Model.IntroductionMethodId != null && ConsoleWindowVm.MemberIntroductionMethods != null)
            {
                Acquaintance = memberAcquaintances.Where(a => a.AcquaintanceID == Model.IntroductionMethodId).
                    FirstOrDefault();
            }
        }

        /// <summary>
        /// Writes the view model back into Model and rebuilds its address and phone lists.
        /// MemberAddresses is replaced with a new list first, so repeated calls do not pile up
        /// addresses.
        /// </summary>
        public void UpdateModelFromVm()
        {
            Model.MemberAddresses = new List<MemberAddress>();
            // Whether the member is new is decided by the entity's Id before
            // MemberSubscriptionCode is copied over it below. The IsActive set here is then
            // replaced by the view model's own IsActive.
            if (Model.Id == 0)
            {
                Model.JoinDate = DateTime.Now;
                Model.IsActive = true;
                Model.IsDefinedOnServer = false;
                Model.IsPresentMember = false;

            }
            Model.MemberTypeId = (int)Members.MemberType.Client;
            Model.AccountId = AccountCode;
            Model.IsActive = IsActive;
            Model.Name = MemberName;
            Model.Id = MemberSubscriptionCode;
            Model.CompoundDiscountIsActive = MixedDiscount;
            Model.CompoundDiscountPrice = MixedDiscountBuyPrice;
            Model.CompoundDiscountDaysCount = MixedDiscountDaysLimit;
            Model.CompoundDiscountNextPurchaseDiscountPercent = MixedDiscountPercentage;
            Model.DefaultDiscountPercent = DefaultDiscount;
            Model.FamilyMembersCount = NumberOfDiscountShare;

            if (DiscountGroups != null) Model.DiscountGroupId = DiscountGroups.Id;
            else Model.DiscountGroupId = null;

            // Tell is the first phone in list order that does not begin with "09", whichever phone
            // DefaultTell refers to. For example, phones "0912", "0211", "0261" give Tell "0211".
            // It is null when every phone begins with "09".
            if (memberPhones.Where(a => !a.Phone.StartsWith("09")).ToList().Count != 0)
            {
                Model.Tell = memberPhones.Where(a => !a.Phone.StartsWith("09")).FirstOrDefault().Phone;
            }
            else
            {
                Model.Tell = null;
            }

            if (SelectedMobileNumber != null && !string.IsNullOrEmpty(SelectedMobileNumber.Phone)) Model.Mobile = SelectedMobileNumber.Phone;
            else Model.Mobile = null;


            if (MemberTitle != null) Model.MemberKindId = MemberTitle.TitleID;
            else Model.MemberKindId = null;

            if (Menu != null) Model.DefaultMenuId = Menu.MenuID;
            else Model.DefaultMenuId = null;

            // When there is no default address with a region, or the container is empty, the
            // entity keeps its previous region and delivery prices.
            if (DefaultAddress != null && DefaultAddress.Region != null && AddressContainer.Count != 0)
            {
                Model.RegionId = DefaultAddress.Region.RegionID;
                Model.DefaultDeliveryPaymentPrice = DefaultAddress.Region.CustomDeliveryPrice;
                Model.DefaultDriverSharePrice = DefaultAddress.Region.CustomDriverSharePrice;
            }

            Model.Descriptions = Description;

            if (Birthday == null)
            {
                Model.BirthdateDay = null;
                Model.BirthdateMonth = null;
                Model.BirthdateYear = null;
            }
            else
            {
                Model.BirthdateDay = Birthday.Value.Day;
                Model.BirthdateMonth = Birthday.Value.Month;
                Model.BirthdateYear = Birthday.Value.Year;
            }

            // Writes the same "MM/DD" layout that LoadDetails parses. For example, 7 March gives
            // "03/07". EventName is written only when a date exists, so clearing the date leaves
            // the old name in the entity.
            if (ImportantDate == null)
            {
                Model.EventDate = null;
            }
            else
            {
                Model.EventDate = ImportantDate.Value.Month.ToString("D2") + "/" + ImportantDate.Value.Day.ToString("D2");
                Model.EventName = ImportantDateDescription;
            }

            Model.NationalCode = NationalCode;
            Model.EconomicalNumber = EconomicCode;
            Model.ZipCode = PostalCode;

            if (Acquaintance == null) Model.IntroductionMethodId = null;
            else Model.IntroductionMethodId = Acquaintance.AcquaintanceID;

            // The main address text is updated only when a default address exists among loaded
            // addresses; otherwise the entity's previous Address stays.
            if (AddressContainer.Count != 0 && DefaultAddress != null)
            {
                Model.Address = DefaultAddress.AddressName;
            }
            SetMemberAddressesInModel();
            SetMemberPhonesInModel();
        }

        /// <summary>
        /// Rebuilds the entity's phone rows from MemberPhones. &amp;&amp; binds tighter than ||, so
        /// a phone becomes a main phone when its number equals the selected mobile's or the default
        /// telephone's. Numbers are compared as strings, so every duplicate of a matching number is
        /// marked main.
        /// </summary>
        private void SetMemberPhonesInModel()
        {
            Model.MemberPhones.Clear();
            for (int i = 0; i < memberPhones.Count; i++)
            {
                if (SelectedMobileNumber != null && memberPhones[i].Phone == SelectedMobileNumber.Phone || (DefaultTell != null && memberPhones[i].Phone == DefaultTell.Phone))
                {
                    Model.MemberPhones.Add(new MemberPhone
                    {
                        Phone = memberPhones[i].Phone,
                        PhoneType = (byte)PhoneType.MainPhone
                    });
                }
                else
                {
                    Model.MemberPhones.Add(new MemberPhone
                    {
                        Phone = memberPhones[i].Phone,
                        PhoneType = (byte)PhoneType.AnotherPhone
                    });
                }
            }
        }

        /// <summary>
        /// Adds one row per address to the list that UpdateModelFromVm has just reset. Only the
        /// entry that is the same object as DefaultAddress is typed main; a copy with equal fields
        /// is typed as another address. Every address must have a Region, or reading RegionID
        /// throws.
        /// </summary>
        private void SetMemberAddressesInModel()
        {
            if (AddressContainer != null)
            {
                foreach (AddressVm item in AddressContainer)
                {
                    if (item != DefaultAddress)
                    {
                        Model.MemberAddresses.Add(new MemberAddress
                        {
                            Address = item.AddressName,
                            RegionId = item.Region.RegionID,
                            AddressType = (byte)AddressTypes.AnotherAddress
                        });
                    }
                    else
                    {
                        Model.MemberAddresses.Add(new MemberAddress
                        {
                            Address = item.AddressName,
                            RegionId = item.Region.RegionID,
                            AddressType = (byte)AddressTypes.MainAddress
                        });
                    }
                }
            }
        }

        /// <summary>
        /// Builds a separate view model for the editor dialog. It copies the entity through its own
        /// Clone, copies the scalar properties, and clones each phone and address. Selections are
        /// then found again among the copies: the mobile by phone number and the default address by
        /// Id, each becoming null when nothing matches. The lookup lists are not copied, so the
        /// clone starts with an empty Menus and no titles or introduction methods.
        /// </summary>
        public object Clone()
        {
            try
            {
                MemberVm member = new MemberVm();
                member.Model = Model.Clone() as Model.Members.EntityModels.Member;
                member.RowIndex = this.RowIndex;
                member.MemberSubscriptionCode = this.MemberSubscriptionCode;
                member.MemberTitle = this.MemberTitle;
                member.Menu = this.Menu;
                member.MemberName = this.MemberName;
                member.CreatedOn = this.CreatedOn;
                member.DiscountGroups = this.DiscountGroups;
                member.Description = this.Description;
                member.Birthday = this.Birthday;
                member.ImportantDate = this.ImportantDate;
                member.ImportantDateDescription = this.ImportantDateDescription;
                member.NationalCode = this.NationalCode;
                member.EconomicCode = this.EconomicCode;
                member.MemberFavourites = this.MemberFavourites;
                member.PostalCode = this.PostalCode;
                member.Acquaintance = this.Acquaintance;
                member.DefaultDiscount = this.DefaultDiscount;
                member.NumberOfDiscountShare = this.NumberOfDiscountShare;
                member.MaxNoncash = this.MaxNoncash;
                member.AccountCode = this.AccountCode;
                member.AccountName = this.AccountName;
                member.MixedDiscount = this.MixedDiscount;
                member.MixedDiscountBuyPrice = this.MixedDiscountBuyPrice;
                member.MixedDiscountDaysLimit = this.MixedDiscountDaysLimit;
                member.MixedDiscountPercentage = this.MixedDiscountPercentage;
                member.DefaultDeliveryPaymentPrice = this.DefaultDeliveryPaymentPrice;

            member.memberPhones = new ObservableCollection<MemberPhoneVM>();
                foreach (var item in memberPhones)
                {
                    var phone = item.Clone() as MemberPhoneVM;
                    member.memberPhones.Add(phone);
                }

                if (SelectedMobileNumber != null)
                {
                    member.SelectedMobileNumber = member.MemberPhones.Where(a => a.Phone == SelectedMobileNumber.Phone).FirstOrDefault();
                }

                member._addressContainer = new ObservableCollection<AddressVm>();

                foreach (var item in _addressContainer)
                {
                    member._addressContainer.Add(item.Clone() as AddressVm);
                }

                if (DefaultAddress != null)
                {
                    member.DefaultAddress = member._addressContainer.Where(a => a.Id == DefaultAddress.Id).FirstOrDefault();
                }

                // DefaultTell is assigned from the source as it is, not looked up among the cloned
                // phones as the selected mobile is.
                if (DefaultTell != null)
                {
                    member.DefaultTell = this.DefaultTell;
                }

                return member;
            }
            catch (Exception ex)
            {
                Logger.SaveError(ex, GetType(), MethodBase.GetCurrentMethod());
                DialogBoxHelper.ShowDialog(new MessageBoxVm("خطا", ex, Tools.MessageBoxButton.OK, Tools.MessageBoxImage.Error));
                throw ex;
            }
        }

        public bool Validate(Validations.Validator.IValidator<MemberVm> validator)
        {
            return validator.IsValid(this);
        }

        /// <summary>
        /// Runs the validator twice, once for the broken rules and once for the result, so a
        /// validator whose answers change between calls could return rules that do not match the
        /// result.
        /// </summary>
        public bool Validate(Validations.Validator.IValidator<MemberVm> validator, out IEnumerable<Validations.BrokenRule> brokenRules)
        {
            brokenRules = validator.BrokenRules(this);
            return validator.IsValid(this);
        }

        /// <summary>
        /// The dialog edits a clone, so cancelling or closing leaves the caller's member untouched.
        /// Only a true dialog result replaces the ref argument with the edited clone. Phones and
        /// addresses are reloaded into the clone after the editor is built; because the same
        /// collection instances are refilled, the editor sees the reloaded lists.
        /// </summary>
        public bool OpenMemberEditor(ref MemberVm member)
        {
            var clonedMember = member.Clone() as MemberVm;

            var memberEditorVm = new MemberEditorVm(clonedMember);
            memberEditorVm.SetDefaultRegion(memberEditorVm.AddressEditor);
            clonedMember.LoadPhonesAndAddresses();

            var dialogResult = DialogBoxHelper.ShowDialog(memberEditorVm);
            if (dialogResult == null) return false;
            else if (dialogResult.Value)
            {
                member = clonedMember;
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Always null; nothing in this class assigns it.
        /// </summary>
        public string Error { get; } = null;
    }
}
