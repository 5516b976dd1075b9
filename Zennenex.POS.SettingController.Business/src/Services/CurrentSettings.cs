/*
 * Holds process-wide POS settings in static fields of a partial static class, plus helpers that
 * read those fields or the surrounding application state. Date helpers check
 * ApplicationSettingManager.Instance.Culture.Calander. The Geragory value formats through
 * CurrentSettingsConstants.TranslateFormat, and every other value splits the date with
 * Ralnozo.Calendar.Georgian_to_Shamsi and builds the text by hand. Number helpers add or strip
 * thousands commas, HasFeature asks LicenseController unless IsTrialMode is set, and
 * ExistThisPermision queries SQL Server through ConnectionString, so ConnectionString must be set
 * first. Some properties only forward to ConnectionUtility or ApplicationSettings, and the
 * config-backed flags update their cached field only after ConfigFileUtility.SetValue reports
 * success.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.LicenseManager.Client.Business;
using Zennenex.POS.Data;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.POS.SettingController.Business.Globalization;
using Zennenex.POS.SettingController.Business.Shared;
using Zennenex.POS.SettingController.Data;
using Zennenex.Utility;
using KnownObjects;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using Ralnozo;
using System.Globalization;
using Zennenex.Infrastructure.Enums;
using System.Resources;

namespace Zennenex.POS.SettingController.Business.Services
{
    public static partial class CurrentSettings
    {
        #region Variables
        private static ISettingControllerService _settingControllerService;

        /// <summary>
        /// Public, writable and starting false; because it is static, one value is shared by every
        /// caller in the process, and any code may flip it directly.
        /// </summary>
        public static bool IsConnectedToRRM = false;
        
        /// <summary>
        /// Like IsConnectedToRRM, a public static flag that stays false until some caller assigns
        /// it; nothing in this class derives it from other settings.
        /// </summary>
        public static bool IsInventoryActive = false;
        
        /// <summary>
        /// Public with no initializer, so it reads null until assigned; it is kept as text, and
        /// nothing in this class parses it as a date.
        /// </summary>
        public static string expireDate;
        /// <summary>
        /// Explicitly null rather than an empty list, so a reader has to create or fill the list
        /// before adding items to it.
        /// </summary>
        private static List<string> fonts = null;
        public static KnownObjects.IChatRoom chatRoom;
        /// <summary>
        /// A non-generic ArrayList stores its entries as object, so a consumer must cast each entry
        /// back to its real type.
        /// </summary>
        public static System.Collections.ArrayList RRMEventSink;
        /// <summary>
        /// Separate from the _customerId field further down; the two names differ only by the
        /// underscore, and assigning one leaves the other unchanged.
        /// </summary>
        private static string customerId;
        /// <summary>
        /// Backing store for the read-only ZennenexReleaseDate property; it has no initializer, so
        /// it reads null until something assigns it.
        /// </summary>
        private static string _zennenexReleaseDate ;

        #region Public

        /// <summary>
        /// These private fields cache configuration values. The config-backed setters below
        /// (VirtualKeyboard, PayoffVersion, SetDeliveredToSaloon, PrintOrder,
        /// PrintOrderKitchenService0) assign their field only after ConfigFileUtility.SetValue
        /// returns true, which keeps the cache in step with the stored value.
        /// </summary>
        private static bool _virtualKeyboard;
        private static bool _payoffVersion;
        private static bool _setDeliveredToSaloon;
        private static bool _printOrder;
        private static bool _printOrderKitchenService0;
        private static bool _printOrderKitchenService1;
        private static bool _printOrderKitchenService2;
        private static bool _payoffAlert;
        private static bool _showLastOrderOfMember;
        private static bool _showFavoritesOfMember;
        private static bool _setDeliveredAtSaveTime;
        private static bool _isSettingsReadOnly;
        private static bool _mustConnectToRRM;
        private static string _supervisorServiceScope;
        /// <summary>
        /// Enum fields with no initializer hold the enum's zero value, whichever member that is,
        /// until they are assigned.
        /// </summary>
        private static ConsoleType _consoleType;
        private static PrintMode _printMode;
        /// <summary>
        /// Numeric fields without initializers start at 0, or 0f for the float scales, so a reader
        /// cannot tell an unassigned scale from a stored zero.
        /// </summary>
        private static int _leftMargin;
        private static float _printScale;
        private static float _reportScale;
        private static int _printFactureCount;
        private static bool _mustPrintAddress;
        private static bool _printDuplicateWareMixOrder;
        private static bool _printFactureAfterDeliver;
        private static bool _customInvoice;
        private static bool _customOrder;
        private static bool _saveServiceKind;
        private static int _barcodePortNumber;
        private static int _barcodeDefaultUse;
        /// <summary>
        /// The 0, 1 and 2 suffixes recur across many field groups here: service names, facture
        /// printers, kitchen print flags, label printers, payoff flags, menus and percentages.
        /// Changing how many services exist means touching every such trio together.
        /// </summary>
        private static string _serviceName0;
        private static string _serviceName1;
        private static string _serviceName2;
        /// <summary>
        /// Printer names are held as single strings. Nothing in this class splits them, although
        /// commaStringToArray can turn a comma-separated value into an array.
        /// </summary>
        private static string _invoicePrinters;
        private static string _facture0_PrinterNames;
        private static string _facture1_PrinterNames;
        private static string _facture2_PrinterNames;
        private static bool _defaultPrinterIs8Cm;
        private static string _restaurantCollectionName;
        private static string _cardReaderPort;
        private static bool _isBackgroundImageDefault;
        private static string _backgroundImage;
        private static string _openDrawerCommand;
        private static string _allOrderPrinterName;
        private static bool _autoCreateFacture;
        private static bool _isTouchScreen;
        private static bool _printFactureAfterSave;
        private static bool _printFactureAfterSaveService0;
        private static bool _printFactureAfterSaveService1;
        private static bool _printFactureAfterSaveService2;
        private static string _lockIP;
        private static CardReaderType _cardReaderType;
        private static bool _isCustomerDisplayConnected;
        /// <summary>
        /// indicate that barcode scanner has been active or not
        /// if barecode should be active, barcodeportnumber must not be 0
        /// </summary>
        private static bool _isBarcodeScannerActive;
        private static bool _savePresentMemberInfo;
        private static bool _payOffPresentMemberInfo;
        private static bool _mergeFactureContainer;
        private static bool _pDAUsedCustomInvoice;
        private static string _pDADefaultPrintPath;
        private static bool _presentMemberShowMarketerId;
        private static bool _showManageCourier;
        private static bool _isConsoleFullScreen;
        private static bool _checkForLanguage;
        private static bool _enableKioskAPI;
        private static string _kioskAPIPort;
        private static int _verySmallFontSize;
        private static ScreenSize _monitorSize;
        private static ConsoleMode _serviceKind;
        private static bool _isCheckedDeliveryMode;
        private static bool _isCheckedSaloonMode;
        private static bool _isCheckedFastFoodMode;
        private static RestaurantType _restaurantType;
        private static string _barcodeFormat;
        private static string _barcodeQuantityFormat;
        private static bool _presentMemberForceSave;
        private static bool _presentMemberForceSaveName;
        private static bool _presentMemberForceSaveTitle;
        private static bool	_presentMemberForceSaveRegion;
        private static int _customerDisplayPort;
        private static bool _isReadFromScale;
        private static int _scalePort;
        private static int _scaleType;
        private static string	_notificationServiceServerAddress;
        private static string	_notificationServiceSenderAddress;
        private static bool _showDebitFacturePriceOfMember;
        private static bool	_checkItemMinimumQuantity;
        private static int	_defaultSaloonId;
        private static bool _selectDeliveryServiceAfterSelectMember;
        private static string _serverName;
        /// <summary>
        /// this is a hardcoded variable doesn't have a database equivalent
        /// </summary>
        private static bool	_showFeeInConsole;
        private static string _backupsPath;
        private static string _mixedOrderPrint;
        /// <summary>
        /// if menu for member is defined , when user wants to show menu it will be ignored
        /// </summary>
        private static bool	_discardMemberSpecificMenu;
        private static int _sWaiterMenuId;
        private static bool _callCenterShowInTouchScreenConsole;
        private static bool _callCenterPrintOrderAfterAdd;
        private static bool _callCenterPrintOrderAfterEdit;
        private static bool _callCenterPrintOrderAfterDelete;
        private static bool	_memberDescriptionBoardShowDiscountGroupRemainingShares;
        private static bool	_searchMemberByCard;
        private static bool	_searchMemberById;
        private static bool	_searchMemberByName;
        private static bool	_searchMemberByTell;
        private static bool	_searchMemberByMobile;
        private static bool	_searchMemberByNationalCode;
        private static bool	_sMenuShowInTouchScreenConsole;
        private static bool _showPrintCountInConsole;
        private static bool	_connectToBankPos;
        private static bool _memberDescriptionBoardIsActive;
        private static bool _isMemberAddressRequired;
        private static int	_memberDefaultRegionId;
        private static bool _payoffFactureAfterPrint;
        private static bool	_consoleServiceKindIsLocked;
        private static bool	_consoleServiceKindService0;
        private static bool	_consoleServiceKindService1;
        private static bool	_consoleServiceKindService2;
        private static bool _fingerPrintIsEnable;
        private static bool	_onlineKioskSaveNotPayOff;
        private static bool	_changeMemberByFingerPrint;
        private static bool	_customerMonitorIsActive;
        private static int	_customerMonitorSlideShowInterval;
        private static int	_customerMonitorHideOrderInterval;
        private static int	_storeBackupDaysCount;
        private static bool _searchMemberByNameWithPartial;
        private static bool	_labelPrinterIsActive;
        private static bool	_labelPrinterPrintAfterOrder;
        private static bool	_labelPrinterIsActiveForService0;
        private static bool	_labelPrinterIsActiveForService1;
        private static bool	_labelPrinterIsActiveForService2;
        private static string	_labelPrinterName;
        private static bool	_allowDeleteFacture;
        private static bool	_discardDateCheck;
        private static bool	_saloonViewIsEnable;
        private static bool	_saloonViewShowTableCategories;
        private static int	_saloonViewDefaultTableCategoryId;
        private static string	_licenseServerAddress;
        /// <summary>
        /// used to connect to the secondary license server
        /// </summary>
        public static bool _licenseServerUseSecondaryServer;
        /// <summary>
        /// Unlike most fields here, these secondary license server values are public, so other code
        /// can write them directly without going through ConfigFileUtility.
        /// </summary>
        public static string _licenseServerSecondaryServerAdress;
        public static string _licenseServerSecondaryCustomerId;
        public static string _licenseServerSecondaryLockIpAddress;
        public static bool _useMultipleCustomerPrinters;
        private static bool _onePrinterSetCustomInvoice;
        private static bool	_multiplePrinterSetsCustomInvoice1;
        private static bool	_multiplePrinterSetsCustomInvoice2;
        private static string	_onePrinterSetAddresses;
        private static string	_multiplePrinterSetAddresses1;
        private static string	_multiplePrinterSetAddresses2;
        private static int	_customInvoiceNumber;
        private static int	_mifarePortNumber;
        /// <summary>
        ///  indicate that barcode scanner has been active or not
        ///  if MiFare should be active, mifareportnumber must not be 0
        /// </summary>
        private static bool	_isBarcodeActive;
        private static bool	_showPayOffService0;
        private static bool	_showPayOffService1;
        private static bool	_showPayOffService2;
        private static bool	_selectServiceType;
        private static bool	_isOnlineEnable;
        private static int	_stationId;
        private static bool	_receiveOnlineInfoRunTime;
        private static bool _useTip;
        private static int	_defaultPayOffTab;
        private static int	_defaultPaidOffLimit;
        private static int	_defaultBankPOS;
        private static int	_barcodeDiscount;
        private static string	_barcodeShopCode;
        private static bool	_reverseOrderPrintColorForSaloon;
        private static bool	_reverseOrderPrintColorForPackage;
        private static bool	_reverseOrderPrintColorForDelivery;
        private static bool	_paidOffLimit;
        private static int	_defaultDriverId;
        private static string	_mlmUserName;
        private static string	_mlmPassword;
        private static bool	_checkForUpdates;
        private static double	_saloonZoomValue;
        private static bool	_userCanInsertPayOff;
        private static int	_visibleFacCount;
        private static int	_editedFacCount;
        private static bool _isRalnozoLogoEnabled;
        /// <summary>
        /// Starts with a non-empty literal, so readers get that text instead of null before
        /// anything assigns a restaurant name.
        /// </summary>
        private static string _restaurantName= "رستوران نمونه";
        private static string	_restaurantTel;
        private static string _restaurantAddress;
        //شماره شعبه
        private static int _branchNumber=0;
        /// <summary>
        /// From here on, several fields carry explicit initializers, and those values are what
        /// readers see until the fields are assigned. For example, _printFactureId starts true
        /// while most of the flags start false.
        /// </summary>
        private static bool _printFactureDescriptionOnFacture = false;
        private static bool _printFactureId = true;
        private static bool _automaticallyReloadActive = false;
        private static bool _isTaxEnabled=false;
        /// <summary>
        /// An hour value that starts at 0; it sits next to _isResetFactureDaily, which starts
        /// false.
        /// </summary>
        private static int _resetFactureIdHour=0;
        private static bool _isResetFactureDaily=false;
        private static bool _doesServiceHaveTimeLimit = false;
        /// <summary>
        /// Service times are kept as text: the start defaults to "00:00" and the end has an
        /// empty-string initializer. Nothing in this class parses them into times.
        /// </summary>
        private static string _serviceStartTime="00:00";
        private static string _serviceEndTime = "";
        private static bool _additionalPriceCondition=false;
        private static int _creditCardMinAmount=0;
        private static string _additionalPriceConditionValue="";
        /// <summary>
        /// Starts at 1, where most numeric fields here start at 0.
        /// </summary>
        private static int _moneyUnit=1;
        private static bool _payOffOneHundredPercentDiscount = false;
        /// <summary>
        /// Likewise starts at 1 rather than 0.
        /// </summary>
        private static int _resetFactureFirstNumber=1;
        private static bool _saveFactureOutputPriceInFacture=false;
        private static bool _isSaloonFacturePaid;
        private static int _servicePercent0=0;
        private static int _servicePercent1=0;
        private static int _servicePercent2 = 0;
        private static int _deleteFactureDayOffset=0;
        private static int _factureNumberDigitCount;
        private static int _memberFavoritesWareCount=0;
        private static bool _priceBasedDiscountIsActive;
        private static int _priceBasedDiscountMinPrice;
        private static int _priceBasedDiscountPercent;
        private static bool _dateBasedDiscountIsActive;
        private static bool _basedDiscountService0;
        private static bool _basedDiscountService1;
        private static bool _basedDiscountService2;
        /// <summary>
        /// Both ends of the date range hold DateTime.MinValue until they are assigned.
        /// </summary>
        private static DateTime _dateBasedDiscountFromDate;
        private static DateTime _dateBasedDiscountToDate;
        private static int _dateBasedDiscountPercent;
        private static string _RRMServerName;
        private static bool _selectGarconAfterDelivery;
        private static bool _showSumOnFacture;
        private static string _factureMessage;
        private static bool _setMemberDefaultDiscount;
        private static bool _canUserChangeFactureTax;
        private static bool _isCompoundDiscountEnable;
        private static bool _checkMemberEvents;
        private static bool _giftIsActive;
        private static int _giftDaysCount;
        private static int _giftWareQuantity;
        private static int _giftWareCategoryId;
        private static bool _guestCountIsChecked;
        private static bool _showReprintFactureHeader;
        private static bool _printCreditCardInfoOnFacture;
        private static bool _isFactureOutputEnterExitControlEnable;
        private static bool _reloadAutomaticCreditCard;
        private static bool _WPFuseToken;
        private static int _discountForMarketer;
        private static bool _printRegionNameOnFacture;
        private static string _factureNumberlastUpdateDate;
        private static bool _isInventoryTransactionForSaleFactureEnable;
        private static SelectDescriptionType _selectDescriptionType;
        /// <summary>
        /// Public fields, so other code can read and set the accounting-bills day limit directly.
        /// The flag has no underscore prefix, while the limit keeps one.
        /// </summary>
        public static bool CheckUnsaveAccountingBillsDayLimit;
        public static int _unsaveAccountingBillsDayLimit;
        private static bool _kitchenPrinterOnlyPrintDifferences;
        private static bool _canEditFactureAfterPrintFacture;
        private static KitchenPrinterEditedFactureMode _kitchenPrinterEditedFactureMode;
        private static bool _printPayOffService0;
        private static bool _printPayOffService1;
        private static bool _printPayOffService2;
        private static bool _factureBackground;
        private static bool _roundFacturePrice;
        private static int _roundFacturePriceTo;
        private static RoundPriceType _roundFacturePriceType;
        private static bool _isMultiPriceActive;
        private static int _consoleReportDayLimit;
        private static bool _canSaleFinishedWare;
        private static bool _canAssignManyFacturestoOneTable;
        private static int _reservationEarnestMoneyAccountId;
        /// <summary>
        /// view the sMenu
        /// </summary>
        private static bool _isSMenuPollingActive;
        private static bool _isSMenuSpecialOfferActive;
        private static string _sMenuWaiterCallMessage;
        private static string _sMenuSubmitOrderMessage;
        private static int _sMenuServiceKind;
        private static int _logoImageID;
        private static int _mainRestaurantPictureImageId;
        private static int _logoWideImageId;
        private static string _websiteAddress;
        private static string _aboutRestaurant;
        private static int _sMenuMenuId;
        private static int _digitalMenuUserId;
        private static bool _isDiscountGroupActive;
        private static bool _isWareInventoryActive;
        private static bool _callCenterIsActive;
        private static ClientServerNodeType _callCenterNodeType;
        private static string _callCenterServerAddress;
        private static int _callCenterServerMenuId;
        private static int _callCenterClientMenuId;
        private static int	_callCenterClientBranchId;
        private static int _discountGroupLastShareRefreshMonth;
        private static bool _controlCenterIsActive;
        private static ClientServerNodeType _controlCenterNodeType;
        private static string _controlCenterServerAddress;
        private static int _controlCenterClientBranchId;
        private static bool _controlCenterIsMenuDefinedOnServer;
        private static bool _controlCenterIsInventoryControllerAtServer;
        private static bool _controlCenterIsInventoryDefinedOnServer;
        private static bool _controlCenterIsRegionsDefinedOnServer;
        private static bool _controlCenterIsMemberKindsDefinedOnServer;
        private static bool _controlCenterIsMemberIntroductionMethodsDefinedOnServer;
        private static bool _controlCenterIsUserGroupsDefinedOnServer;
        private static bool _controlCenterIsMembersSharedBetweenBranches;
        private static bool _controlCenterIsClientSettingsReceived;
        private static int _controlCenterLastReceiveSettingsDate;
        private static bool _controlCenterIsItemRequestEnable;
        private static bool _controlCenterIsPurchaseFacturesMustBeAcceptedByServer;
        private static int _controlCenterCentralOfficeAccountId;
        private static int _service0MenuId;
        private static int _service1MenuId;
        private static int _service2MenuId;
        private static bool _setMemberDefaultMenu;
        private static int _memberDefaultMenuId;
        private static bool _useSpecificMenu;
        private static int _defaultMenuId;
        private static string _lastBackUpDate;
        private static bool _newGiftSystemEnable;
        private static bool _newGiftService0;
        private static bool _newGiftService1;
        private static bool _newGiftService2;
        private static int _newGiftSystemQuantity;
        private static int _newGiftSystemPrice;
        private static int _newGiftSystemDays;
        private static int _newGiftSystemDiscountPercent;
        /// <summary>
        /// A run of public fields for online discount, the WPF console switch and QR-code values
        /// that outside code can assign directly. _isOnlineDiscountEnable and _showWPFConsole start
        /// false, and the strings start null.
        /// </summary>
        public static bool _isOnlineDiscountEnable=false;
        public static string _onlineDiscountUserName;
        public static string _onlineDiscountPassword;
        public static bool _showWPFConsole=false;
        public static string _onlineDiscountBranchGuid;
        public static string _qrCodeMerchnandId;
        public static string _qrCodeRefrenceId;
        public static string _qrCodeNotifyId;
        public static string _qrCodeNotificationHost;
        public static string _qrCodeNotificationUser;
        public static string _qrCodeNotificationPassword;
        public static string _qrCodeSign;
        public static string _qrCodeHID;
        public static string _qrCodeSID;
        public static string _qrCodeAID;
        public static string _qrCodeURL;
        public static string _qrCodeOrderId;
        private static bool _isCustomerClubEnable;
        private static string _customerClubRestaurantName;
        private static string _customerClubMobile;
        private static string _customerClubURL;
        private static string _customerClubUserName;
        private static string _customerClubPassword;
        private static bool _notifyKitchenOnChangedTable;
        private static bool _sendSMSEditInvoice;
        private static string _bossMobile;
        private static bool _showGregorianDate;
        private static bool _enableOnlinePay = false;
        private static string _tokenOnlinePay;
        private static int _onlinePayBankId;
        /// <summary>
        /// With no initializer, this holds the zero value of OnlinePayType until assigned.
        /// </summary>
        private static OnlinePayType _onlinePayType;

        private static string _onlinePayUserName;
        private static string _onlinePayPassword;
        /// <summary>
        /// Both format strings start empty rather than null, so string operations on them work
        /// before they are assigned.
        /// </summary>
        private static string _customPhoneFormat="";
        private static string _customMobileFormat="";
        private static int _maxDiscountByUsers = 0;
        private static bool _askPrintOrderPPC;
        /// <summary>
        /// Distinct from the customerId field near the top of the class.
        /// </summary>
        private static string _customerId;
        private static bool _useGarnono = false;
        private static bool _usePersianFormat;
        private static bool _printAutoOrderForTablet;
        private static bool _printQrCodeOnFacture;
        private static bool _createInvoiceAfterPaidOff;
        private static OnlineDiscountType _onlineDiscountType;
        private static bool _defaultWareCategoryDiscountSystemEnable;
        private static int _discountCardType;
        /// <summary>
        /// The WPF theme font sizes start at 0f and the font names at null until they are assigned.
        /// </summary>
        private static float _wpfThemeFontSizeCategory;
        private static float _wpfThemeFontSizeWare;
        private static float _wpfThemeFontSizeOrderItems;
        private static float _wpfThemeFontSizeHeaderOrderItems;
        private static float _wpfThemeFontSizeOrderDescription;
        private static float _wpfThemeFontSizeOrderHeader;
        private static float _wpfThemeFontSizeOrderDetails;
        private static float _wpfThemeFontSizeOrderDetailsTotalPayment;
        private static float _wpfThemeFontSizeOrderDetailsActions;
        private static float _wpfThemeFontSizeGlobalActions;
        private static float _wpfThemeFontSizeTable;
        private static float _wpfThemeFontSizeTableTime;
        private static float _wpfThemeFontSizeTablePrice;
        private static float _wpfThemeFontSizeDeliveryCourierControl;
        private static float _wpfThemeFontSizeDeliveryList;
        private static float _wpfThemeFontSizeDeliveryTxtSearchMember;
        private static float _wpfThemeFontSizeDeliveryFavoriteHeader;
        private static float _wpfThemeFontSizeDeliveryFavoriteTitle;
        private static float _wpfThemeFontSizeDeliveryFavoriteData;
        private static float _wpfThemeFontSizeDialogListHeader;
        private static float _wpfThemeFontSizeDialogListBody;
        private static float _wpfThemeFontSizeDeliveryListHeader;
        private static string _wpfThemeFontNameCategory;
        private static string _wpfThemeFontNameWare;
        private static string _wpfThemeFontNameOrderItems;
        private static string _wpfThemeFontNameHeaderOrderItems;
        private static string _wpfThemeFontNameOrderDescription;
        private static string _wpfThemeFontNameOrderHeader;
        private static string _wpfThemeFontNameOrderDetails;
        private static string _wpfThemeFontNameOrderDetailsTotalPayment;
        private static string _wpfThemeFontNameOrderDetailsActions;
        private static string _wpfThemeFontNameGlobalActions;
        private static string _wpfThemeFontNameDeliveryCourierControl;
        private static string _wpfThemeFontNameDeliveryList;
        private static string _wpfThemeFontNameDeliveryListHeader;
        private static string _wpfThemeFontNameTable;
        private static string _wpfThemeFontNameTablePrice;
        private static string _wpfThemeFontNameTableTime;
        private static string _wpfThemeFontNameDeliveryTxtSearchMember;
        private static string _wpfThemeFontNameDeliveryFavoriteHeader;
        private static string _wpfThemeFontNameDeliveryFavoriteTitle;
        private static string _wpfThemeFontNameDeliveryFavoriteData;
        private static string _wpfThemeFontNameDialogListHeader;
        private static string _wpfThemeFontNameDialogListBody;
        private static int _wpfNumberOfWareCategories;
        private static int _wpfRowNumberWares;
        private static int _wpfColumnNumberWares;
        private static bool _wpfHasImageWare;
        private static string _themeFontNameCategory;
        private static string _themeFontNameWare;
        private static string _themeFontNameFunctional;
        private static string _themeFontNameFunctionalSmall;
        private static float _themeFontSizeCategory;
        private static float _themeFontSizeWare;
        private static float _themeFontSizeFunctional;
        private static float _themeFontSizeFunctionalSmall;
        /// <summary>
        /// Theme colours are held as strings; this class does not convert them into colour values.
        /// </summary>
        private static string _themeNormalBackColorCategory;
        private static string _themeNormalBackColorWare;
        private static string _themeNormalBackColorFunctional;
        private static string _themeNormalBackColorFunctionalSmall;
        private static string _themeDisabledlForeColorCategory;
        private static string _themeDisabledlForeColorWare;
        private static string _themeDisabledlForeColorFunctional;
        private static string _themeDisabledlForeColorFunctionalSmall;
        private static string _themeSelectedBackColorCategory;
        private static string _themeSelectedBackColorWare;
        private static string _themeSelectedBackColorFunctional;
        private static string _themeSelectedBackColorFunctionalSmall;
        private static string _themeNormalForeColorCategory;
        private static string _themeNormalForeColorWare;
        private static string _themeNormalForeColorFunctional;
        private static string _themeNormalForeColorFunctionalSmall;

        #endregion

        #region Sms
        /// <summary>
        /// For the SMS settings, most strings start empty, counters and limits start at 0 and the
        /// provider starts at ServiceProviderType.NotSet. That provider value therefore marks a
        /// configuration that has not been assigned.
        /// </summary>
        private static int messageSendHour;
        private static bool sendSMSBirthDay = false;
        private static int smsTemplateId=0;
        private static int loopSleepTime;
        private static string smsUserName="";
        private static string smsPassword="";
        private static string smsDomain = "";
        private static string smsSenderNumber="";
        private static ServiceProviderType smsServiceProvider=ServiceProviderType.NotSet;
        private static bool isDelivery = false;
        private static string deliverySMSContent="";
        private static string ultraSaleMember = "";
        private static string smsCompanyId="";
        private static string smsBatchId="";
        private static bool memberCreationIsActive = false;
        private static string memberCreationTemplate = "";
        private static int timeLimitSendSMSDelivery = 0;
        private static int timeLimitSendSMSMemberCreation = 0;
        private static string birthdayContent = "";
        private static string factureReadySmsContent = "";
        private static int timeLimitSendSMSFactureReadySms = 0;
        #endregion
        #endregion
       
        #region Method
        /// <summary>
        /// Builds a short timestamp. For the Geragory calendar it uses ShortDateTimeFormat.
        /// Otherwise it returns the ShortTimeFormat time, a space, then month/day with no year and
        /// no zero padding, so month 3, day 7 ends in " 3/7".
        /// </summary>
        public static string getJalaliShortDateStr(DateTime inDate)	 
        {
            // Year, Month and Day are placeholders that Georgian_to_Shamsi overwrites through ref,
            // so their zero starting values never reach the output.
            int Year = 0;
            int Month = 0;
            int Day = 0;
            // Only the Geragory enum value takes the built-in formatting path; any other calendar
            // setting falls through to the Georgian_to_Shamsi branch.
            if (ApplicationSettingManager.Instance.Culture.Calander == Zennenex.POS.SettingController.Business.Globalization.CalanderType.Geragory)
            {
                // Passes ShortDateTimeFormat through CurrentSettingsConstants.TranslateFormat and
                // lets DateTime.ToString apply whatever format comes back, so the text depends on
                // that constant and on the current thread culture.
                return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.ShortDateTimeFormat));
            }
            else
            {
                Ralnozo.Calendar.Georgian_to_Shamsi(inDate, ref Year, ref Month, ref Day);
                return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.ShortTimeFormat)) + " " + Month.ToString() + "/" + Day.ToString();
            }
           }

        /// <summary>
        /// Always uses System.Globalization.PersianCalendar, whatever the culture's calendar
        /// setting, and zero-pads every part: four digits for the year and two each for month, day,
        /// hour and minute. Month 3, day 7 at 9:05 gives ".../03/07 - 09:05", and hours run from 0
        /// to 23.
        /// </summary>
        public static string GetFullFormatDate(DateTime inDate)
        {
            System.Globalization.PersianCalendar persianCalender = new System.Globalization.PersianCalendar();
            return persianCalender.GetYear(inDate).ToString("0000") + "/" +persianCalender.GetMonth(inDate).ToString("00") + "/" + persianCalender.GetDayOfMonth(inDate).ToString("00") + " - " + persianCalender.GetHour(inDate).ToString("00") + ":" + persianCalender.GetMinute(inDate).ToString("00");

        }

        /// <summary>
        /// Long variant: the ShortTimeFormat time, a space, then year/month/day with the month and
        /// day padded to two digits by hand.
        /// </summary>
        public static string getJalaliLongDateStr(DateTime inDate)
        {
            int Year = 0;
            int Month = 0;
            int Day = 0;
            if (ApplicationSettingManager.Instance.Culture.Calander == Zennenex.POS.SettingController.Business.Globalization.CalanderType.Geragory)
            {
                return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.LongDateTimeFormat));
            }
            else
            {
                Ralnozo.Calendar.Georgian_to_Shamsi(inDate, ref Year, ref Month, ref Day);
                // The four branches only decide whether to put "0" before the month and the day.
                // Month 3, day 12 gives "/03/12", and month 11, day 5 gives "/11/05".
                if (Month < 10)
                {
                    if (Day < 10)
                    {
                        return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.ShortTimeFormat)) + " " + Year.ToString() + "/0" + Month.ToString() + "/0" + Day.ToString();
                    }
                    else
                    {
                        return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.ShortTimeFormat)) + " " + Year.ToString() + "/0" + Month.ToString() + "/" + Day.ToString();
                    }
                }
                else
                {
                    if (Day < 10)
                    {
                        return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.ShortTimeFormat)) + " " + Year.ToString() + "/" + Month.ToString() + "/0" + Day.ToString();
                    }
                    else
                    {
                        return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.ShortTimeFormat)) + " " + Year.ToString() + "/" + Month.ToString() + "/" + Day.ToString();
                    }
                }
            }
        }

        /// <summary>
        /// Date only, as year/month/day with no padding and no time; month 3, day 7 ends in "/3/7".
        /// For the Geragory calendar it uses ShortDateFormat instead.
        /// </summary>
        public static string getJalaliDatePartStr(DateTime inDate)
        {
            int Year = 0;
            int Month = 0;
            int Day = 0;
            if (ApplicationSettingManager.Instance.Culture.Calander == Zennenex.POS.SettingController.Business.Globalization.CalanderType.Geragory)
            {
                return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.ShortDateFormat));
            }
            else
            {
                Ralnozo.Calendar.Georgian_to_Shamsi(inDate, ref Year, ref Month, ref Day);
                return Year.ToString() + "/" + Month.ToString() + "/" + Day.ToString();
            }
        }

        /// <summary>
        /// Puts the date first, then a fixed literal label and the ShortTimeFormat time, which is
        /// the reverse of getJalaliLongDateStr's time-first order. The date parts are not padded.
        /// </summary>
        public static string getJalaliLongDateStr3(DateTime inDate)
        {
            int Year = 0;
            int Month = 0;
            int Day = 0;
            if (ApplicationSettingManager.Instance.Culture.Calander == Zennenex.POS.SettingController.Business.Globalization.CalanderType.Geragory)
            {
                return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.LongDateTimeFormat));
            }
            else
            {
                Ralnozo.Calendar.Georgian_to_Shamsi(inDate, ref Year, ref Month, ref Day);
                return Year.ToString() + "/" + Month.ToString() + "/" + Day.ToString() + " ساعت " + inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.ShortTimeFormat)) ;
            }
        }



        /// <summary>
        /// Gives day/month/year without padding, so day 7 of month 3 starts with "7/3/". The
        /// Geragory branch still uses ShortDateFormat, so its order comes from that format rather
        /// than from this method.
        /// </summary>
        public static string getJalaliDatePartStrReverse(DateTime inDate)
        {
            int Year = 0;
            int Month = 0;
            int Day = 0;
            if (ApplicationSettingManager.Instance.Culture.Calander == Zennenex.POS.SettingController.Business.Globalization.CalanderType.Geragory)
            {
                return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.ShortDateFormat));
            }
            else
            {
                Ralnozo.Calendar.Georgian_to_Shamsi(inDate, ref Year, ref Month, ref Day);
                return Day.ToString() + "/" + Month.ToString() + "/" + Year.ToString();
            }
        }

        /// <summary>
        /// Time first, one space, then day/month/year without padding; the Geragory branch uses
        /// LongDateTimeFormat, the same as getJalaliLongDateStr.
        /// </summary>
        public static string getJalaliLongDateRTLStr(DateTime inDate)
        {
            int Year = 0;
            int Month = 0;
            int Day = 0;
            if (ApplicationSettingManager.Instance.Culture.Calander == Zennenex.POS.SettingController.Business.Globalization.CalanderType.Geragory)
            {
                return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.LongDateTimeFormat));
            }
            else
            {
                Ralnozo.Calendar.Georgian_to_Shamsi(inDate, ref Year, ref Month, ref Day);
                return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.ShortTimeFormat)) + " " + Day.ToString() + "/" + Month.ToString() + "/" + Year.ToString();
            }
        }

       

        /// <summary>
        /// Time, three spaces, then year/month/day without padding. The Geragory branch uses
        /// LongShortTimeDateFormat, which no other method in this class uses.
        /// </summary>
        public static string getJalaliLongDateStr2(DateTime inDate)
        {
            int Year = 0;
            int Month = 0;
            int Day = 0;
            if (ApplicationSettingManager.Instance.Culture.Calander == Zennenex.POS.SettingController.Business.Globalization.CalanderType.Geragory)
            {
                return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.LongShortTimeDateFormat));
            }
            else
            {
                Ralnozo.Calendar.Georgian_to_Shamsi(inDate, ref Year, ref Month, ref Day);
                return inDate.ToString(CurrentSettingsConstants.TranslateFormat(CurrentSettingsConstants.ShortTimeFormat)) + "   " + Year.ToString() + "/" + Month.ToString() + "/" + Day.ToString();
            }
        }

		/// <summary>
		/// Splits on commas without trimming or dropping empty entries, then copies the parts into
		/// a new array of the same length, so the result matches Split's. "a,,b" gives three items
		/// with an empty middle one, an empty input gives one empty item, and null throws.
		/// </summary>
		public static string[] commaStringToArray(string strComma)
		{
			string[] items = strComma.Split(char.Parse(","));
			string[] copy = new String[items.Length];

			for (int i=0;i<items.Length;i++)
			{
				copy[i] = items[i];
			}
			return copy;
		}

		/// <summary>
		/// Puts a comma every three characters in the part before the first ".", keeps the fraction
		/// as it is and restores a leading "-". For "-1234567.89", the sign is removed,
		/// decPointPosition is 7, the loop builds "1,234,567", "-" is added in front and ".89" at
		/// the end, giving "-1,234,567.89". Characters are not checked, so non-digits are grouped
		/// too, and null throws.
		/// </summary>
		public static string getCommaDelimitedString(string StrIn)
		{
			// isNegative is set only when the input starts with "-". It tells the
			// method to restore the minus sign after grouping.
			bool isNegative = false;
			if (StrIn.StartsWith("-"))
			{
				isNegative = true;
				StrIn = StrIn.Remove(0,1);
			}

			// With no "." the whole string is the integer part; the same position also sets where
			// the loop starts.
			int decPointPosition = StrIn.IndexOf(".");
			if (decPointPosition == -1)
				decPointPosition = StrIn.Length;

			string temp = "";

			// An input starting with ".", or an empty one, has no integer digits, so "0" is
			// supplied: ".5" becomes "0.5" and "" becomes "0".
			if (decPointPosition == 0)
				temp = "0";

			int commaCount = 0;
			// Walks the integer part from its last character to its first, prepending each one.
			// commaCount reaches 3 after three digits, so the next digit gets a comma before it:
			// "12345" builds "5", "45", "345", ",345", "2,345", "12,345".
			for (int i = decPointPosition;i > 0;i--)
			{
				if (commaCount == 3)
				{
					temp = "," + temp;
					commaCount = 0;
				}

				temp = StrIn.Substring(i - 1,1) + temp;
				commaCount++;
			}

			// The sign is added only after grouping, so it is never counted as a digit; "-123"
			// stays "-123" instead of gaining a comma.
			if (isNegative)
				temp = "-" + temp;

			// Appends everything from the first "." to the end, including the dot itself, without
			// grouping the fractional digits.
			if (decPointPosition != StrIn.Length)
				temp += StrIn.Substring(StrIn.IndexOf("."),(StrIn.Length - StrIn.IndexOf(".")));

			return temp;
		}

		/// <summary>
		/// Gets comma delimited number
		/// </summary>
		public static string GetCommaDelimitedNumber(string StrIn)
		{
			// Follows the same steps as getCommaDelimitedString and gives the same results. Here
			// the flag named positive is set when the input starts with "-", and it makes the
			// minus sign go back on after grouping.
			bool positive = false;
			if (StrIn.StartsWith("-"))
			{
				positive = true;
				StrIn = StrIn.Remove(0,1);
			}

			int decPointPosition = StrIn.IndexOf(".");
			if (decPointPosition == -1)
				decPointPosition = StrIn.Length;

			string temp = "";

			if (decPointPosition == 0)
				temp = "0";

			int commaCount = 0;
			for (int i = decPointPosition;i > 0;i--)
			{
				if (commaCount == 3)
				{
					temp = "," + temp;
					commaCount = 0;
				}

				temp = StrIn.Substring(i - 1,1) + temp;
				commaCount++;
			}

			if (positive)
				temp = "-" + temp;

			if (decPointPosition != StrIn.Length)
				temp += StrIn.Substring(StrIn.IndexOf("."),(StrIn.Length - StrIn.IndexOf(".")));

			return temp;
		}

		/// <summary>
		/// Gets equiavalent int from comma delimited integer string
		/// </summary>
		public static int getNumberFromCommaDelimitedString(string strIn)
		{
			// Removes every comma, then calls int.Parse with the current culture. Any exception
			// returns 0, whether from null input, non-numeric text, a decimal point or a value
			// beyond Int32, so 0 is also the failure value. "1,234" gives 1234, and
			// "3,000,000,000" overflows and gives 0.
			try
			{
				return int.Parse(strIn.Replace(",",""));
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// Gets equiavalent Int64 from comma delimited integer string
		/// </summary>
		public static Int64 getNumber64FromCommaDelimitedString(string strIn)
		{
			// Works like the int version but with 64 bits, so "3,000,000,000" parses to
			// 3000000000. Failures, including null or decimal input, still return 0.
			try
			{
				return Int64.Parse(strIn.Replace(",",""));
			}
			catch
			{
				return 0;
			}
		}
        // Property
		public static string ConnectionString
        {
            // Has no storage of its own: both get and set go straight to
            // ConnectionUtility.ConnectionString, so other code using ConnectionUtility sees the
            // same value.
            get
            {
                return ConnectionUtility.ConnectionString;
            }
            set
            {
                ConnectionUtility.ConnectionString = value;
            }
        }

        /// <summary> دیتابیس آنلاین</summary>
        public static string OnlineConnectionString
        {
            // The same pass-through for the online connection string, which is stored in
            // ConnectionUtility.OnlineConnectionString.
            get { return ConnectionUtility.OnlineConnectionString; }
            set { Zennenex.Utility.ConnectionUtility.OnlineConnectionString = value; }
        }

        public static UserClass CurrentUser
        {
            get
            {
                // Forwards to ApplicationSettings.CurrentUser and keeps no copy, so a value set
                // through either path can be read through both.
                return ApplicationSettings.CurrentUser;
            }
            set
            {
                ApplicationSettings.CurrentUser = value;
            }
        }

        /// <summary>
        /// Gets/Sets reference to Customer Display object
        /// </summary>
        public static CustomerDisplay customerDisplay
        {
            get
            {
                // Forwards to ApplicationSettings.CustomerDisplay in the same way.
                return ApplicationSettings.CustomerDisplay;
            }
            set
            {
                ApplicationSettings.CustomerDisplay = value;
            }
        }

        /// <summary>
        /// The database name also lives in ApplicationSettings.DatabaseName rather than in this
        /// class.
        /// </summary>
        public static string DatabaseName
        {
            get
            {
                return ApplicationSettings.DatabaseName;
            }
            set
            {
                ApplicationSettings.DatabaseName = value;
            }
        }
        /// <summary>
        /// Auto-property with no initializer, so it is null until assigned.
        /// </summary>
        public static string OnlineSmartWifiToken { get; set; }

        /// <summary>
        /// Starts false; while it is true, HasFeature grants every feature without calling the
        /// license controller.
        /// </summary>
        public static bool IsTrialMode { get; set; }

        /// <summary>
        /// Trial mode returns true at once. Otherwise the feature enum is cast to int and sent to
        /// LicenseController.Instance.HasFeature, and an error response gives false. The response
        /// Value must then pass bool.Parse, which accepts "True" or "false" in any letter case with
        /// surrounding spaces. Anything else, including null, is caught and gives false.
        /// </summary>
        public static bool HasFeature(FeatureTypes featureCode)
        {
            if (IsTrialMode)
                return true;

            Zennenex.LicenseManager.Client.Model.Response response = LicenseController.Instance.HasFeature((int)featureCode);
            if (response.HasError)
            {
                return false;
            }

            try
            {
                return bool.Parse(response.Value);
            }
            catch
            {
                return false;
            }
        }

        public static bool ExistThisPermision(int p)
        {
            SqlConnection connection = new SqlConnection(ConnectionString);
            SqlCommand command = new SqlCommand("IF EXISTS (  SELECT * FROM PERMISSION p  WHERE  p.PERMISSION_ID = @permision) \r\n" +
                                                "                                        SELECT 1 \r\n" +
                                                "                                  ELSE \r\n" +
                                                "                                        SELECT 0", connection);
            command.Parameters.AddWithValue("@permision", p);
            connection.Open();
            // The batch selects the literal 1 or 0, which SQL Server returns as int, so the value
            // from ExecuteScalar unboxes directly to int.
            int exist = (int)command.ExecuteScalar();
            connection.Close();
            if (exist == 1)
                return true;
            return false;

        }

        /// <summary>
        /// The text comes from Culture.Default.GetWord rather than a literal, so it is whatever
        /// that word lookup returns.
        /// </summary>
        public static string ZennenexAddress
        {
            get
            {
                return Culture.Default.GetWord(4);
            }
        }
        public static string ZennenexTell
        {
            get
            {
                // This and the contact properties after it return fixed literals and have no
                // setters, so they cannot be changed at run time.
                return "021-55500000-00";
            }
        }
        public static string ZennenexSupportMobile
        {
            get
            {
                return "09000000000";
            }
        }
        public static string ZennenexEmailAddress
        {
            get
            {
                return "support@pos-vendor.example";
            }
        }
        public static string ZennenexWebAddress
        {
            get { return "www.pos-vendor.example"; }
        }

        /// <summary>
        /// This is read-only, and nothing shown here assigns _zennenexReleaseDate, so it returns
        /// whatever was set elsewhere or null.
        /// </summary>
        public static string ZennenexReleaseDate
        {
            get { return _zennenexReleaseDate; }
        }
        
        /// <summary>
        /// Gets/Sets whether virtual keyboard is used or not.
        /// </summary>
        public static bool VirtualKeyboard
        {
            // The getter returns only the cached field and never rereads the config file, so it
            // reports false until something assigns the field.
            get
            {
                return _virtualKeyboard;
            }
            set
            {
                // Writes under the key "VirtualKeyboard" first, and the cached field changes only
                // if SetValue returns true. On false, no exception is raised here and the getter
                // keeps returning the previous value.
                if (ConfigFileUtility.SetValue("VirtualKeyboard", value))
                    _virtualKeyboard = value;
            }
        }

        /// <summary>
        /// Gets/Sets whether application is free of charge or it is a version by payoff statement
        /// </summary>
        public static bool PayoffVersion
        {
            get
            {
                return _payoffVersion;
            }
            set
            {
                // The same write-then-cache pattern under the key "PayoffVersion". The key is a
                // separate string literal, so renaming the property does not rename the stored
                // entry.
                if (ConfigFileUtility.SetValue("PayoffVersion", value))
                    _payoffVersion = value;
            }
        }

        /// <summary>
        /// Gets/Sets whether each item saved in database is in delivered mode or not(delivered to saloon)
        /// </summary>
        public static bool SetDeliveredToSaloon
        {
            get
            {
                return _setDeliveredToSaloon;
            }
            set
            {
                // Key "SetDeliveredToSaloon"; a failed write leaves _setDeliveredToSaloon
                // unchanged.
                if (ConfigFileUtility.SetValue("SetDeliveredToSaloon", value))
                    _setDeliveredToSaloon = value;
            }
        }

        /// <summary>
        /// Gets/Sets whether each order may be printed by kitchen printer or not
        /// </summary>
        public static bool PrintOrder
        {
            get
            {
                return _printOrder;
            }
            set
            {
                // Key "PrintOrder". This is separate from per-service kitchen flags such as
                // PrintOrderKitchenService0, which is stored under its own key.
                if (ConfigFileUtility.SetValue("PrintOrder", value))
                    _printOrder = value;
            }
        }

        /// <summary>
        /// Gets/Sets whether each order of service0 must be printed in kitchen order printer - Restriction is regarding Saloon
        /// </summary>
        public static bool PrintOrderKitchenService0
        {
            get
            {
                return _printOrderKitchenService0;
            }
            set
            {
                // Key "PrintOrderKitchenService0"; the field is cached only after a successful
                // write, the same as the other config-backed flags.
                if (ConfigFileUtility.SetValue("PrintOrderKitchenService0", value))
                    _printOrderKitchenService0 = value;
            }
        }
		#endregion
	}
}
