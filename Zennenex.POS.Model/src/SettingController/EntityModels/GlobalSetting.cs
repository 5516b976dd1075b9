/*
 * Holds the program-wide settings in memory and announces every write to an evented setting
 * through SettingChanged. Each such property keeps a private backing field. Its setter first calls
 * OnSettingChanged with a GlobalSettingChangedEventArgs carrying a fixed numeric id and the
 * incoming value, and only then stores the value. Listeners therefore run while the getter still
 * returns the old value, and they tell settings apart by that id alone. A few auto-properties
 * bypass the event entirely.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.SettingController.EntityModels
{
    /// <summary>
    /// Setters never compare old and new values, so assigning the current value again still raises
    /// SettingChanged. The numeric ids are distinct across all properties and range from 16 up to
    /// 2133.
    /// </summary>
    public class GlobalSetting
    {
        /// <summary>
        /// Backing fields start at the CLR defaults (false, 0, null, or the zero enum value),
        /// except _wareInventoryCanSaleFinishedWares. Filling them here never raises an event.
        /// </summary>
        private bool _isTaxEnable;
        private int _taxPercent;
        private bool _canUserChangeTax;
        private bool _controlCenterIsActive;
        private ClientServerNodeType _controlCenterNodeType;
        private bool _controlCenterIsMenuDefinedOnServer;
        private bool _controlCenterIsInventoryControlledAtServer;
        private bool _controlCenterIsInventoryDefinedOnServer;
        private bool _controlCenterIsRegionsDefinedOnServer;
        private bool _controlCenterIsMemberKindsDefinedOnServer;
        private bool _controlCenterIsMemberIntroductionMethodsDefinedOnServer;
        private bool _controlCenterIsUserGroupsDefinedOnServer;
        private bool _controlCenterIsMembersSharedBetweenBranches;
        private bool _controlCenterIsClientSettingsReceived;
        /// <summary>
        /// The date is kept as a plain int; nothing in this class parses or checks it.
        /// </summary>
        private int _controlCenterLastReceiveDataDate;
        private bool _controlCenterIsItemRequestEnable;
        private bool _controlCenterIsPurchaseFacturesMustBeAcceptedByServer;
        private int _controlCenterCentralOfficeAccountId;
        private bool _controlCenterIsAutomaticReceiveDataEnable;
        private int _controlCenterAutomaticReceiveDataTime;
        private SelectDescriptionTypes _selectDescriptionsType;
        private string _callCenterServerAddress;
        private bool _callCenterIsActive;
        private ClientServerNodeType _callCenterNodeType;
        private int _callCenterClientBranchId;
        /// <summary>
        /// Starts null; no list exists until a caller assigns one through CallCenterMenuIds.
        /// </summary>
        private List<int> _callCenterMenuIds;
        private bool _wareInventoryIsActive;
        private int _service0MenuId;
        private int _service1MenuId;
        private int _service2MenuId;
        private bool _legacyInventoryIsEnableForSaleFacture;
        private ItemUnitType _itemRequestContainerUnitType;
        private bool _controlCenterIsUsersDefinedOnServer;
        private bool _controlCenterCanBranchCreateUsers;
        private string _customerId;
        private string _customerAddress;
        private string _customerName;
        private string _customerTel;
        private bool _resetFactureNumbet;
        private int _resetFactureTime;
        private int _factureNumberInitial;
        private string _factureNumberlastUpdateDate;
        private string _lockIpAddress;
        private string _licenseServerAddress;
        private bool _canAssignManyFacturestoOneTable;
        private bool _isRoundFacturePrice;
        private int _roundFacturePriceTo;
        private RoundPriceType _roundFacturePriceType;

        /// <summary>
        /// Raised synchronously from every evented setter before the new value is stored. With no
        /// subscribers, a write just updates the field.
        /// </summary>
        public event EventHandler<GlobalSettingChangedEventArgs> SettingChanged;

        public bool IsTaxEnable
        {
            get
            {
                return _isTaxEnable;
            }
            set
            {
                // The event goes out before the assignment below, so a handler reading IsTaxEnable
                // sees the old flag. If a handler throws, the exception leaves the setter and
                // _isTaxEnable keeps its old value.
                OnSettingChanged(new GlobalSettingChangedEventArgs(33, value));
                _isTaxEnable = value;
            }
        }
        /// <summary>
        /// Example: setting TaxPercent = 9 when it holds 5 raises SettingChanged with SettingId 32
        /// and NewValue a boxed 9. During the handlers TaxPercent still returns 5, and only after
        /// they all return does it become 9.
        /// </summary>
        public int TaxPercent { get { return _taxPercent; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(32, value)); _taxPercent = value; } }
        public bool CanUserChangeTax { get { return _canUserChangeTax; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(34, value)); _canUserChangeTax = value; } }
        public bool ControlCenterIsActive { get { return _controlCenterIsActive; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(80, value)); _controlCenterIsActive = value; } }
        /// <summary>
        /// Enum-typed settings are cast to int before boxing, so NewValue carries the numeric value
        /// rather than the enum itself. The same holds for SelectDescriptionType,
        /// CallCenterNodeType and ItemRequestContainerUnitType.
        /// </summary>
        public ClientServerNodeType ControlCenterNodeType { get { return _controlCenterNodeType; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(81, (int)value)); _controlCenterNodeType = value; } }
        public bool ControlCenterIsMenuDefinedOnServer { get { return _controlCenterIsMenuDefinedOnServer; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(84, value)); _controlCenterIsMenuDefinedOnServer = value; } }
        public bool ControlCenterIsInventoryControlledAtServer { get { return _controlCenterIsInventoryControlledAtServer; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(85, value)); _controlCenterIsInventoryControlledAtServer = value; } }
        public bool ControlCenterIsInventoryDefinedOnServer { get { return _controlCenterIsInventoryDefinedOnServer; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(86, value)); _controlCenterIsInventoryDefinedOnServer = value; } }
        public bool ControlCenterIsRegionsDefinedOnServer { get { return _controlCenterIsRegionsDefinedOnServer; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(87, value)); _controlCenterIsRegionsDefinedOnServer = value; } }
        public bool ControlCenterIsMemberKindsDefinedOnServer { get { return _controlCenterIsMemberKindsDefinedOnServer; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(88, value)); _controlCenterIsMemberKindsDefinedOnServer = value; } }
        public bool ControlCenterIsMemberIntroductionMethodsDefinedOnServer { get { return _controlCenterIsMemberIntroductionMethodsDefinedOnServer; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(89, value)); _controlCenterIsMemberIntroductionMethodsDefinedOnServer = value; } }
        public bool ControlCenterIsUserGroupsDefinedOnServer { get { return _controlCenterIsUserGroupsDefinedOnServer; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(90, value)); _controlCenterIsUserGroupsDefinedOnServer = value; } }
        public bool ControlCenterIsMembersSharedBetweenBranches { get { return _controlCenterIsMembersSharedBetweenBranches; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(91, value)); _controlCenterIsMembersSharedBetweenBranches = value; } }
        public bool ControlCenterIsClientSettingsReceived { get { return _controlCenterIsClientSettingsReceived; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(92, value)); _controlCenterIsClientSettingsReceived = value; } }
        public int ControlCenterLastReceiveDataDate { get { return _controlCenterLastReceiveDataDate; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(93, value)); _controlCenterLastReceiveDataDate = value; } }
        public bool ControlCenterIsItemRequestEnable { get { return _controlCenterIsItemRequestEnable; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(94, value)); _controlCenterIsItemRequestEnable = value; } }
        public bool ControlCenterIsPurchaseFacturesMustBeAcceptedByServer { get { return _controlCenterIsPurchaseFacturesMustBeAcceptedByServer; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(95, value)); _controlCenterIsPurchaseFacturesMustBeAcceptedByServer = value; } }
        public int ControlCenterCentralOfficeAccountId { get { return _controlCenterCentralOfficeAccountId; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(96, value)); _controlCenterCentralOfficeAccountId = value; } }
        /// <summary>
        /// The automatic-receive flag and its time value are separate settings (ids 102 and 103);
        /// writing one does not touch the other.
        /// </summary>
        public bool ControlCenterIsAutomaticReceiveDataEnable { get { return _controlCenterIsAutomaticReceiveDataEnable; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(102, value)); _controlCenterIsAutomaticReceiveDataEnable = value; } }
        public int ControlCenterAutomaticReceiveDataTime { get { return _controlCenterAutomaticReceiveDataTime; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(103, value)); _controlCenterAutomaticReceiveDataTime = value; } }
        public SelectDescriptionTypes SelectDescriptionType { get { return _selectDescriptionsType; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(49, (int)value)); _selectDescriptionsType = value; } }
        public string CallCenterServerAddress { get { return _callCenterServerAddress; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(74, value)); _callCenterServerAddress = value; } }
        public bool CallCenterIsActive { get { return _callCenterIsActive; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(72, value)); _callCenterIsActive = value; } }
        public ClientServerNodeType CallCenterNodeType { get { return _callCenterNodeType; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(73, (int)value)); _callCenterNodeType = value; } }
        public int CallCenterClientBranchId { get { return _callCenterClientBranchId; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(83, value)); _callCenterClientBranchId = value; } }
        /// <summary>
        /// NewValue is the very List&lt;int&gt; instance being assigned, and the field stores that
        /// same reference. Later Add or Remove calls on the list therefore change the setting
        /// without raising SettingChanged.
        /// </summary>
        public List<int> CallCenterMenuIds { get { return _callCenterMenuIds; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(104, value)); _callCenterMenuIds = value; } }
        /// <summary>
        /// ActiveFinancialYearId and DatabaseVersion are auto-properties: writing them raises no
        /// SettingChanged, and they have no setting id.
        /// </summary>
        public int? ActiveFinancialYearId { get; set; }
        public string DatabaseVersion { get; set; }
        public bool WareInventoryIsActive { get { return _wareInventoryIsActive; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(71, value)); _wareInventoryIsActive = value; } }

        /// <summary>
        /// Starts true, unlike the other flags. The initializer runs before any handler can
        /// subscribe, so this default is never announced.
        /// </summary>
        private bool _wareInventoryCanSaleFinishedWares = true;
        public bool WareInventoryCanSaleFinishedWares { get { return _wareInventoryCanSaleFinishedWares; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(58, value)); _wareInventoryCanSaleFinishedWares = value; } }

        /// <summary>
        /// Each of the three service menu ids is its own setting (97, 98 and 99), and each holds 0
        /// until assigned.
        /// </summary>
        public int Service0MenuId { get { return _service0MenuId; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(97, value)); _service0MenuId = value; } }
        public int Service1MenuId { get { return _service1MenuId; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(98, value)); _service1MenuId = value; } }
        public int Service2MenuId { get { return _service2MenuId; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(99, value)); _service2MenuId = value; } }

        public bool LegacyInventoryIsEnableForSaleFacture { get { return _legacyInventoryIsEnableForSaleFacture; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(21, value)); _legacyInventoryIsEnableForSaleFacture = value; } }

        public ItemUnitType ItemRequestContainerUnitType { get { return _itemRequestContainerUnitType; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(105, (int)value)); _itemRequestContainerUnitType = value; } }

        public bool ControlCenterIsUsersDefinedOnServer { get { return _controlCenterIsUsersDefinedOnServer; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(106, value)); _controlCenterIsUsersDefinedOnServer = value; } }
        public bool ControlCenterCanBranchCreateUsers { get { return _controlCenterCanBranchCreateUsers; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(107, value)); _controlCenterCanBranchCreateUsers = value; } }

        /// <summary>
        /// The four customer fields use ids 108, 18, 16 and 19. The strings are passed to handlers
        /// and stored as given, null included.
        /// </summary>
        public string CustomerId { get { return _customerId; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(108, value)); _customerId = value; } }
        public string CustomerAddress { get { return _customerAddress; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(18, value)); _customerAddress = value; } }

        public string CustomerName { get { return _customerName; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(16, value)); _customerName = value; } }
        public string CustomerTel { get { return _customerTel; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(19, value)); _customerTel = value; } }

        /// <summary>
        /// ResetFactureNumber, ResetFactureTime and FactureNumberInitial are independent settings.
        /// Nothing in this class resets a number or checks the time; it only stores and announces
        /// the values.
        /// </summary>
        public bool ResetFactureNumber { get { return _resetFactureNumbet; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(37, value)); _resetFactureNumbet = value; } }
        public int ResetFactureTime { get { return _resetFactureTime; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(38, value)); _resetFactureTime = value; } }
        public int FactureNumberInitial { get { return _factureNumberInitial; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(39, value)); _factureNumberInitial = value; } }
        /// <summary>
        /// Kept as a string, so its format is whatever the assigning code writes.
        /// </summary>
        public string FactureNumberlastUpdateDate { get { return _factureNumberlastUpdateDate; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(1036, value)); _factureNumberlastUpdateDate = value; } }

        /// <summary>
        /// LockIpAddress and LicenseServerAddress are stored as strings without any checking.
        /// </summary>
        public string LockIpAddress { get { return _lockIpAddress; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(109, value)); _lockIpAddress = value; } }

        public string LicenseServerAddress { get { return _licenseServerAddress; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(110, value)); _licenseServerAddress = value; } }


        public bool CanAssignManyFacturestoOneTable { get { return _canAssignManyFacturestoOneTable; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(111, value)); _canAssignManyFacturestoOneTable = value; } }


        public bool IsRoundFacturePrice { get { return _isRoundFacturePrice; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(53, value)); _isRoundFacturePrice = value; } }
        /// <summary>
        /// IsRoundFacturePrice, RoundFacturePriceTo and RoundFacturePriceType are separate
        /// settings, and this class performs no rounding; RoundFacturePriceTo accepts any int, zero
        /// or negative included. Unlike the other enum settings, the rounding type passes the enum
        /// value itself as NewValue, not an int cast.
        /// </summary>
        public int RoundFacturePriceTo { get { return _roundFacturePriceTo; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(54, value)); _roundFacturePriceTo = value; } }
        /// <summary>
        /// The change is raised with id 2133, the one CurrentSettings keeps the rounding type under
        /// (GlobalSettings.RoundFacturePriceType).
        /// </summary>
        public RoundPriceType RoundFacturePriceType { get { return _roundFacturePriceType; } set { OnSettingChanged(new GlobalSettingChangedEventArgs(2133, value)); _roundFacturePriceType = value; } }


        /// <summary>
        /// Protected, so a derived class can raise the event for its own settings. The same
        /// eventArgs instance goes to each handler in subscription order.
        /// </summary>
        protected void OnSettingChanged(GlobalSettingChangedEventArgs eventArgs)
        {
            // With no subscribers the event field is null, so this check avoids a
            // NullReferenceException and the setter simply stores the value.
            if (SettingChanged != null)
            {
                SettingChanged(this, eventArgs);
            }
        }
    }

    /// <summary>
    /// Carries which setting changed and its new value, but not the old one. A handler that needs
    /// the old value reads the property, which still returns it because the event fires before the
    /// store.
    /// </summary>
    public class GlobalSettingChangedEventArgs : EventArgs
    {
        /// <summary>
        /// settingId is one of the fixed ids from GlobalSetting's setters. newValue is boxed, so a
        /// bool or int arrives as object and the handler must cast it back.
        /// </summary>
        public GlobalSettingChangedEventArgs(int settingId, object newValue)
        {
            this.SettingId = settingId;
            this.NewValue = newValue;
        }

        /// <summary>
        /// Both properties are settable, but GlobalSetting never reads the args after raising, so a
        /// handler changing NewValue does not alter what is stored. Later handlers do see that
        /// change.
        /// </summary>
        public int SettingId { get; set; }
        /// <summary>
        /// May be null when a string or list setting is cleared.
        /// </summary>
        public object NewValue { get; set; }
    }
}
