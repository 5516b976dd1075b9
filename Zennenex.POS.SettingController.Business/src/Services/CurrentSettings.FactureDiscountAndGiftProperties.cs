/*
 * Exposes a long run of settings as static properties, each backed by a static field that its
 * getter returns directly without reading any store. Setters persist first and cache second.
 * String-keyed properties go through ConfigFileUtility.SetValue, and GlobalSettings-keyed ones go
 * through SettingTableUtility.SetValue with the enum member cast to int. The field changes only
 * when that call returns true. Four license-server properties also copy a saved value into
 * _settingControllerService.LocalSettings. CustomInvoiceNumber skips persistence,
 * FactureNumberDigitCount clamps its input, and the two service-time getters rewrite their cached
 * text.
 */
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.Utility;
using System.Linq;
using ConfigFileUtility = Zennenex.Utility.ConfigFileUtility;

namespace Zennenex.POS.SettingController.Business.Services
{
    public static partial class CurrentSettings
    {
        /// <summary>
        /// The getter reads only the cached field. The setter writes the key
        /// "SearchMemberByNameWithPartial" through ConfigFileUtility and updates the field only
        /// when that write reports success.
        /// </summary>
        public static bool SearchMemberByNameWithPartial
        {
            get { return _searchMemberByNameWithPartial; }
            set
            {
                // The order is persist first, then cache. If the field were assigned first, a
                // failed write would leave memory holding a value the stored configuration lacks,
                // and the two would disagree with no error raised to the caller.
                if (ConfigFileUtility.SetValue("SearchMemberByNameWithPartial", value))
                {
                    _searchMemberByNameWithPartial = value;
                }
            }
        }

        /// <summary>
        /// This begins a group of label-printer switches plus a printer name. Each is saved under
        /// its own key, so turning this flag off leaves LabelPrinterPrintAfterOrder and the
        /// per-service flags stored exactly as they were.
        /// </summary>
        public static bool LabelPrinterIsActive
        {
            get { return _labelPrinterIsActive; }
            set
            {
                if (ConfigFileUtility.SetValue("LabelPrinterIsActive", value))
                {
                    _labelPrinterIsActive = value;
                }
            }
        }


        /// <summary>
        /// This is saved apart from LabelPrinterIsActive. Nothing here forces it to false when the
        /// printer is switched off, so both values may be true or false in any combination.
        /// </summary>
        public static bool LabelPrinterPrintAfterOrder
        {
            get { return _labelPrinterPrintAfterOrder; }
            set
            {
                if (ConfigFileUtility.SetValue("LabelPrinterPrintAfterOrder", value))
                {
                    _labelPrinterPrintAfterOrder = value;
                }
            }
        }

        /// <summary>
        /// The three per-service flags, suffixed 0 to 2, are independent config keys. No setter
        /// here keeps them consistent with LabelPrinterIsActive or with each other.
        /// </summary>
        public static bool LabelPrinterIsActiveForService0
        {
            get { return _labelPrinterIsActiveForService0; }
            set
            {
                if (ConfigFileUtility.SetValue("LabelPrinterIsActiveForService0", value))
                {
                    _labelPrinterIsActiveForService0 = value;
                }
            }
        }

        public static bool LabelPrinterIsActiveForService1
        {
            get { return _labelPrinterIsActiveForService1; }
            set
            {
                if (ConfigFileUtility.SetValue("LabelPrinterIsActiveForService1", value))
                {
                    _labelPrinterIsActiveForService1 = value;
                }
            }
        }


        public static bool LabelPrinterIsActiveForService2
        {
            get { return _labelPrinterIsActiveForService2; }
            set
            {
                if (ConfigFileUtility.SetValue("LabelPrinterIsActiveForService2", value))
                {
                    _labelPrinterIsActiveForService2 = value;
                }
            }
        }

        /// <summary>
        /// The string goes to SetValue exactly as given. This setter does no trimming, empty check
        /// or null check, so whatever ConfigFileUtility accepts becomes the cached name.
        /// </summary>
        public static string LabelPrinterName
        {
            get { return _labelPrinterName; }
            set
            {
                if (ConfigFileUtility.SetValue("LabelPrinterName", value))
                {
                    _labelPrinterName = value;
                }
            }
        }


        /// <summary>
        /// This is saved through ConfigFileUtility, while DeleteFactureDayOffset goes to
        /// SettingTableUtility. The two writes therefore pass through different utilities and can
        /// succeed or fail independently.
        /// </summary>
        public static bool AllowDeleteFacture
        {
            get { return _allowDeleteFacture; }
            set
            {
                if (ConfigFileUtility.SetValue("AllowDeleteFacture", value))
                {
                    _allowDeleteFacture = value;
                }
            }
        }

        /// <summary>
        /// A false return from SetValue leaves the previous flag cached, and the setter itself
        /// raises nothing to signal the failed save.
        /// </summary>
        public static bool DiscardDateCheck
        {
            get { return _discardDateCheck; }
            set
            {
                if (ConfigFileUtility.SetValue("DiscardDateCheck", value))
                {
                    _discardDateCheck = value;
                }
            }
        }


        /// <summary>
        /// SaloonViewIsEnable, SaloonViewShowTableCategories and SaloonViewDefaultTableCategoryId
        /// are saved separately. Disabling this flag rewrites neither of the other two.
        /// </summary>
        public static bool SaloonViewIsEnable
        {
            get { return _saloonViewIsEnable; }
            set
            {
                if (ConfigFileUtility.SetValue("SaloonViewIsEnable", value))
                {
                    _saloonViewIsEnable = value;
                }
            }
        }

        public static bool SaloonViewShowTableCategories
        {
            get { return _saloonViewShowTableCategories; }
            set
            {
                if (ConfigFileUtility.SetValue("SaloonViewShowTableCategories", value))
                {
                    _saloonViewShowTableCategories = value;
                }
            }
        }

        /// <summary>
        /// The category id is not checked against any list of categories. Any int, including 0 or a
        /// negative one, is passed to SetValue and cached if the write succeeds.
        /// </summary>
        public static int SaloonViewDefaultTableCategoryId
        {
            get { return _saloonViewDefaultTableCategoryId; }
            set
            {
                if (ConfigFileUtility.SetValue("SaloonViewDefaultTableCategoryId", value))
                {
                    _saloonViewDefaultTableCategoryId = value;
                }
            }
        }

        /// <summary>
        /// The primary address goes to SettingTableUtility under
        /// GlobalSettings.LicenseServerAddress. Unlike the secondary-server properties below, it is
        /// not copied into LocalSettings.
        /// </summary>
        public static string LicenseServerAddress
        {
            get { return _licenseServerAddress; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.LicenseServerAddress, value))
                {
                    _licenseServerAddress = value;
                }
            }
        }

        public static bool LicenseServerUseSecondaryServer
        {
            get { return _licenseServerUseSecondaryServer; }
            set
            {
                // ConfigFileUtility must succeed before anything changes. When SetValue returns
                // false, neither the field nor the LocalSettings mirror is touched, so both keep
                // their previous value.
                if (ConfigFileUtility.SetValue("LicenseServerUseSecondaryServer", value))
                {
                    _licenseServerUseSecondaryServer = value;

                    // The mirror is written only after the save and the cache update. This line
                    // needs _settingControllerService and its LocalSettings to be non-null;
                    // otherwise the setter throws after the value has already been saved and
                    // cached.
                    _settingControllerService.LocalSettings.LicenseServerUseSecondaryServer = value;
                }
            }
        }

        public static string LicenseServerSecondaryServerAdress
        {
            get { return _licenseServerSecondaryServerAdress; }
            set
            {
                // The config key literal is "LicenseServerSecondaryServerAdress" as written.
                // Changing that string would make this setter write to a different entry than the
                // one used so far.
                if (ConfigFileUtility.SetValue("LicenseServerSecondaryServerAdress", value))
                {
                    _licenseServerSecondaryServerAdress = value;

                    _settingControllerService.LocalSettings.LicenseServerSecondaryServerAdress = value;
                }
            }
        }

        public static string LicenseServerSecondaryCustomerId
        {
            get { return _licenseServerSecondaryCustomerId; }
            set
            {
                // This follows the same save, cache, mirror sequence as the address. The customer
                // id stays a string throughout, so this setter does no numeric parsing or
                // validation.
                if (ConfigFileUtility.SetValue("LicenseServerSecondaryCustomerId", value))
                {
                    _licenseServerSecondaryCustomerId = value;

                    _settingControllerService.LocalSettings.LicenseServerSecondaryCustomerId = value;
                }
            }
        }

        public static string LicenseServerSecondaryLockIpAddress
        {
            get { return _licenseServerSecondaryLockIpAddress; }
            set
            {
                // The lock IP address passes through as text. This setter applies no format check,
                // and the same string lands in the config entry, the field and LocalSettings.
                if (ConfigFileUtility.SetValue("LicenseServerSecondaryLockIpAddress", value))
                {
                    _licenseServerSecondaryLockIpAddress = value;

                    _settingControllerService.LocalSettings.LicenseServerSecondaryLockIpAddress = value;
                }
            }
        }

        /// <summary>
        /// Saving this flag leaves every OnePrinterSet and MultiplePrinterSet property untouched.
        /// Each of those keeps its own key and value regardless of this switch.
        /// </summary>
        public static bool UseMultipleCustomerPrinters
        {
            get { return _useMultipleCustomerPrinters; }
            set
            {
                if (ConfigFileUtility.SetValue("UseMultipleCustomerPrinters", value))
                {
                    _useMultipleCustomerPrinters = value;
                }
            }
        }

        /// <summary>
        /// The single-set flag is stored independently of the two numbered
        /// MultiplePrinterSetsCustomInvoice flags below, so changing one never alters another.
        /// </summary>
        public static bool OnePrinterSetCustomInvoice
        {
            get { return _onePrinterSetCustomInvoice; }
            set
            {
                if (ConfigFileUtility.SetValue("OnePrinterSetCustomInvoice", value))
                {
                    _onePrinterSetCustomInvoice = value;
                }
            }
        }

        public static bool MultiplePrinterSetsCustomInvoice1
        {
            get { return _multiplePrinterSetsCustomInvoice1; }
            set
            {
                if (ConfigFileUtility.SetValue("MultiplePrinterSetsCustomInvoice1", value))
                {
                    _multiplePrinterSetsCustomInvoice1 = value;
                }
            }
        }

        public static bool MultiplePrinterSetsCustomInvoice2
        {
            get { return _multiplePrinterSetsCustomInvoice2; }
            set
            {
                if (ConfigFileUtility.SetValue("MultiplePrinterSetsCustomInvoice2", value))
                {
                    _multiplePrinterSetsCustomInvoice2 = value;
                }
            }
        }


        
        /// <summary>
        /// The value is held as one string. This setter neither splits nor validates it, so any
        /// list format is left to the code that reads the property.
        /// </summary>
        public static string OnePrinterSetAddresses
        {
            get { return _onePrinterSetAddresses; }
            set
            {
                if (ConfigFileUtility.SetValue("OnePrinterSetAddresses", value))
                {
                    _onePrinterSetAddresses = value;
                }
            }
        }

        /// <summary>
        /// Sets 1 and 2 are stored under separate keys, so updating one never rewrites the other,
        /// and neither is affected by OnePrinterSetAddresses.
        /// </summary>
        public static string MultiplePrinterSetAddresses1
        {
            get { return _multiplePrinterSetAddresses1; }
            set
            {
                if (ConfigFileUtility.SetValue("MultiplePrinterSetAddresses1", value))
                {
                    _multiplePrinterSetAddresses1 = value;
                }
            }
        }

        public static string MultiplePrinterSetAddresses2
        {
            get { return _multiplePrinterSetAddresses2; }
            set
            {
                if (ConfigFileUtility.SetValue("MultiplePrinterSetAddresses2", value))
                {
                    _multiplePrinterSetAddresses2 = value;
                }
            }
        }

        /// <summary>
        /// This is the only property in this part with a bare setter. Assignment goes straight to
        /// the field, never reaches ConfigFileUtility or SettingTableUtility, and cannot fail, so
        /// it holds in-memory state rather than a saved setting.
        /// </summary>
        public static int CustomInvoiceNumber
        {
            get { return _customInvoiceNumber; }
            set { _customInvoiceNumber = value; }
        }

        /// <summary>
        /// Any int is accepted and passed to SetValue. This setter does no range check, so 0 or a
        /// negative port number is saved and cached if the write succeeds.
        /// </summary>
        public static int MifarePortNumber
        {
            get { return _mifarePortNumber; }
            set
            {
                if (ConfigFileUtility.SetValue("MifarePortNumber", value))
                {
                    _mifarePortNumber = value;
                }
            }
        }

        /// <summary>
        /// This is independent of BarcodeDiscount and BarCodeShopCode. Each of the three barcode
        /// settings is written through its own SetValue call and can fail on its own.
        /// </summary>
        public static bool IsBarcodeActive
        {
            get { return _isBarcodeActive; }
            set
            {
                if (ConfigFileUtility.SetValue("IsBarcodeActive", value))
                {
                    _isBarcodeActive = value;
                }
            }
        }

        /// <summary>
        /// This is one of three flags suffixed 0, 1 and 2, the same suffixes used by the
        /// LabelPrinterIsActiveForService, ServicePercent and BasedDiscountService groups. Each
        /// flag is saved under its own key.
        /// </summary>
        public static bool ShowPayOffService0
        {
            get { return _showPayOffService0; }
            set
            {
                if (ConfigFileUtility.SetValue("ShowPayOffService0", value))
                {
                    _showPayOffService0 = value;
                }
            }
        }
        public static bool ShowPayOffService1
        {
            get { return _showPayOffService1; }
            set
            {
                if (ConfigFileUtility.SetValue("ShowPayOffService1", value))
                {
                    _showPayOffService1 = value;
                }
            }
        }
        public static bool ShowPayOffService2
        {
            get { return _showPayOffService2; }
            set
            {
                if (ConfigFileUtility.SetValue("ShowPayOffService2", value))
                {
                    _showPayOffService2 = value;
                }
            }
        }

        /// <summary>
        /// This is stored apart from the ShowPayOffService flags. Setting it changes none of them.
        /// </summary>
        public static bool SelectServiceType
        {
            get { return _selectServiceType; }
            set
            {
                if (ConfigFileUtility.SetValue("SelectServiceType", value))
                {
                    _selectServiceType = value;
                }
            }
        }

        /// <summary>
        /// This is saved independently of ReceiveOnlineInfoRunTime and StationId. Switching it off
        /// does not reset either of those values.
        /// </summary>
        public static bool IsOnlineEnable
        {
            get { return _isOnlineEnable; }
            set
            {
                if (ConfigFileUtility.SetValue("IsOnlineEnable", value))
                {
                    _isOnlineEnable = value;
                }
            }
        }

        /// <summary>
        /// Example: with StationId at 3, assigning 7 calls SetValue("StationId", 7). A true result
        /// caches 7; a false result keeps the getter returning 3, and the setter adds no exception
        /// of its own.
        /// </summary>
        public static int StationId
        {
            get { return _stationId; }
            set
            {
                if (ConfigFileUtility.SetValue("StationId", value))
                {
                    _stationId = value;
                }
            }
        }

        /// <summary>
        /// Setting this true does not turn IsOnlineEnable on. The two flags live under separate
        /// keys and are never synchronised here.
        /// </summary>
        public static bool ReceiveOnlineInfoRunTime
        {
            get { return _receiveOnlineInfoRunTime; }
            set
            {
                if (ConfigFileUtility.SetValue("ReceiveOnlineInfoRunTime", value))
                {
                    _receiveOnlineInfoRunTime = value;
                }
            }
        }

        public static bool UseTip
        {
            get { return _useTip; }
            set
            {
                if (ConfigFileUtility.SetValue("UseTip", value))
                {
                    _useTip = value;
                }
            }
        }

        /// <summary>
        /// The tab is stored as a plain int. No bound against an actual tab count is applied, so
        /// any value reaches SetValue unchanged.
        /// </summary>
        public static int DefaultPayOffTab
        {
            get { return _defaultPayOffTab; }
            set
            {
                if (ConfigFileUtility.SetValue("DefaultPayOffTab", value))
                {
                    _defaultPayOffTab = value;
                }
            }
        }

        /// <summary>
        /// This is an int under its own key. PaidOffLimit below is a separate bool, and changing
        /// one of them never updates the other.
        /// </summary>
        public static int DefaultPaidOffLimit
        {
            get { return _defaultPaidOffLimit; }
            set
            {
                if (ConfigFileUtility.SetValue("DefaultPaidOffLimit", value))
                {
                    _defaultPaidOffLimit = value;
                }
            }
        }

        public static int DefaultBankPOS
        {
            get { return _defaultBankPOS; }
            set
            {
                if (ConfigFileUtility.SetValue("DefaultBankPOS", value))
                {
                    _defaultBankPOS = value;
                }
            }
        }

        /// <summary>
        /// This setter does no clamping. Any int, including a negative one, is saved and cached as
        /// given when the write succeeds.
        /// </summary>
        public static int BarcodeDiscount
        {
            get { return _barcodeDiscount; }
            set
            {
                if (ConfigFileUtility.SetValue("BarcodeDiscount", value))
                {
                    _barcodeDiscount = value;
                }
            }
        }

        /// <summary>
        /// The config key literal is "BarcodeShopeCode", which differs from the property name. Code
        /// reading this entry by key must use that exact spelling to find the saved value.
        /// </summary>
        public static string BarCodeShopCode
        {
            get { return _barcodeShopCode; }
            set
            {
                if (ConfigFileUtility.SetValue("BarcodeShopeCode", value))
                {
                    _barcodeShopCode = value;
                }
            }
        }

        /// <summary>
        /// Saloon, package and delivery each have their own flag and key. This setter changes only
        /// the saloon entry.
        /// </summary>
        public static bool ReverseOrderPrintColorForSaloon
        {
            get { return _reverseOrderPrintColorForSaloon; }
            set
            {
                if (ConfigFileUtility.SetValue("ReverseOrderPrintColorForSaloon", value))
                {
                    _reverseOrderPrintColorForSaloon = value;
                }
            }
        }

        public static bool ReverseOrderPrintColorForPackage
        {
            get { return _reverseOrderPrintColorForPackage; }
            set
            {
                if (ConfigFileUtility.SetValue("ReverseOrderPrintColorForPackage", value))
                {
                    _reverseOrderPrintColorForPackage = value;
                }
            }
        }

        public static bool ReverseOrderPrintColorForDelivery
        {
            get { return _reverseOrderPrintColorForDelivery; }
            set
            {
                if (ConfigFileUtility.SetValue("ReverseOrderPrintColorForDelivery", value))
                {
                    _reverseOrderPrintColorForDelivery = value;
                }
            }
        }

        /// <summary>
        /// This bool is kept apart from DefaultPaidOffLimit. Toggling it leaves the stored limit
        /// value unchanged.
        /// </summary>
        public static bool PaidOffLimit
        {
            get { return _paidOffLimit; }
            set
            {
                if (ConfigFileUtility.SetValue("PaidOffLimit", value))
                {
                    _paidOffLimit = value;
                }
            }
        }

        /// <summary>
        /// Any int is cached after a successful save. Nothing here checks that a driver with this
        /// id exists.
        /// </summary>
        public static int DefaultDriverId
        {
            get { return _defaultDriverId; }
            set
            {
                if (ConfigFileUtility.SetValue("DefaultDriverId", value))
                {
                    _defaultDriverId = value;
                }
            }
        }

        /// <summary>
        /// The user name and password are stored under separate keys. A successful save of one does
        /// not imply the other was saved.
        /// </summary>
        public static string MLMUserName
        {
            get { return _mlmUserName; }
            set
            {
                if (ConfigFileUtility.SetValue("MLMUserName", value))
                {
                    _mlmUserName = value;
                }
            }
        }
        /// <summary>
        /// The password string is written through ConfigFileUtility as passed. This setter applies
        /// no transformation to it before saving or caching.
        /// </summary>
        public static string MLMPassword
        {
            get { return _mlmPassword; }
            set
            {
                if (ConfigFileUtility.SetValue("MLMPassword", value))
                {
                    _mlmPassword = value;
                }
            }
        }

        public static bool CheckForUpdates
        {
            get { return _checkForUpdates; }
            set
            {
                if (ConfigFileUtility.SetValue("CheckForUpdates", value))
                {
                    _checkForUpdates = value;
                }
            }
        }

        /// <summary>
        /// This is the only double in this part. It goes to SetValue with no lower or upper limit,
        /// so 0 or a negative zoom is accepted here.
        /// </summary>
        public static double SaloonZoomValue
        {
            get { return _saloonZoomValue; }
            set
            {
                if (ConfigFileUtility.SetValue("SaloonZoomValue", value))
                {
                    _saloonZoomValue = value;
                }
            }
        }

        /// <summary>
        /// From here to the end, settings go to SettingTableUtility, addressed by the int value of
        /// a GlobalSettings member rather than a string key. Renumbering that enum would point
        /// these setters at different entries.
        /// </summary>
        public static bool UserCanInsertPayOff
        {
            get { return _userCanInsertPayOff; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.UserCanInsertPayOff, value))
                {
                    _userCanInsertPayOff = value;
                }
            }
        }

        /// <summary>
        /// The count is stored as given. No lower bound applies, so 0 or a negative count is saved
        /// if SettingTableUtility accepts it.
        /// </summary>
        public static int VisibleFacCount
        {
            get { return _visibleFacCount; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.VisibleFacCount, value))
                {
                    _visibleFacCount = value;
                }
            }
        }

        /// <summary>
        /// This is stored as its own entry. Nothing relates it to VisibleFacCount, so it may be set
        /// larger than that count without any adjustment.
        /// </summary>
        public static int EditedFacCount
        {
            get { return _editedFacCount; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.EditedFacCount, value))
                {
                    _editedFacCount = value;
                }
            }
        }

        /// <summary>
        /// The value is saved under the GlobalSettings member of the same name. The cached flag
        /// changes only when that save returns true.
        /// </summary>
        public static bool IsRalnozoLogoEnabled
        {
            get { return _isRalnozoLogoEnabled; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsRalnozoLogoEnabled, value))
                {
                    _isRalnozoLogoEnabled = value;
                }
            }
        }

        /// <summary>
        /// Name, telephone and address are three separate entries. Each string is passed as given,
        /// with no trimming or length check.
        /// </summary>
        public static string RestaurantName
        {
            get { return _restaurantName; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.RestaurantName, value))
                {
                    _restaurantName = value;
                }
            }
        }

        public static string RestaurantTel
        {
            get { return _restaurantTel; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.RestaurantTel, value))
                {
                    _restaurantTel = value;
                }
            }
        }

        public static string RestaurantAddress
        {
            get { return _restaurantAddress; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.RestaurantAddress, value))
                {
                    _restaurantAddress = value;
                }
            }
        }

        /// <summary>
        /// Any int is saved. No check ties the branch number to StationId or to any other setting
        /// here.
        /// </summary>
        public static int BranchNumber
        {
            get { return _branchNumber; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.BranchNumber, value))
                {
                    _branchNumber = value;
                }
            }
        }

        /// <summary>
        /// The backing field is named _printFactureDescriptionOnFacture, while the property and
        /// enum member use OfFacture. All three refer to this single setting.
        /// </summary>
        public static bool PrintFactureDescriptionOfFacture
        {
            get { return _printFactureDescriptionOnFacture; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.PrintFactureDescriptionOfFacture, value))
                {
                    _printFactureDescriptionOnFacture = value;
                }
            }
        }

        public static bool PrintFactureId
        {
            get { return _printFactureId; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.PrintFactureId, value))
                {
                    _printFactureId = value;
                }
            }
        }

        /// <summary>
        /// This is stored apart from ReloadAutomaticCreditCard further down. Changing one never
        /// alters the other.
        /// </summary>
        public static bool AutomaticallyReloadActive
        {
            get { return _automaticallyReloadActive; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.AutomaticallyReloadActive, value))
                {
                    _automaticallyReloadActive = value;
                }
            }
        }
        public static bool IsTaxEnabled
        {
            get { return _isTaxEnabled; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsTaxEnabled, value))
                {
                    _isTaxEnabled = value;
                }
            }
        }

        /// <summary>
        /// No range check is applied here, so any int, such as 24 or -1, reaches
        /// SettingTableUtility unchanged.
        /// </summary>
        public static int ResetFactureIdHour
        {
            get { return _resetFactureIdHour; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ResetFactureIdHour, value))
                {
                    _resetFactureIdHour = value;
                }
            }
        }
        /// <summary>
        /// This is saved apart from ResetFactureIdHour and ResetFactureFirstNumber. Switching it
        /// does not rewrite either of those values.
        /// </summary>
        public static bool IsResetFactureDaily
        {
            get { return _isResetFactureDaily; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsResetFactureDaily, value))
                {
                    _isResetFactureDaily = value;
                }
            }
        }

        /// <summary>
        /// This is stored apart from ServiceStartTime and ServiceEndTime, which keep their values
        /// when this flag is turned off.
        /// </summary>
        public static bool DoesServiceHaveTimeLimit
        {
            get { return _doesServiceHaveTimeLimit; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.DoesServiceHaveTimeLimit, value))
                {
                    _doesServiceHaveTimeLimit = value;
                }
            }
        }

        /// <summary>
        /// HH.mm
        /// </summary>
        public static string ServiceStartTime
        {
            // The getter normalises on read. Each '/' is replaced by '.', so a cached "08/30"
            // becomes "08.30", and the result is written back to the field so later reads skip the
            // replace. The normalised text is not saved through SettingTableUtility, so the stored
            // entry can still hold slashes. The field must be non-null here because Contains is
            // called on it.
            get
            {
                if (_serviceStartTime.Contains('/'))
                {
                    _serviceStartTime = _serviceStartTime.Replace('/', '.');
                }

                return _serviceStartTime;
            }
            // The setter saves and caches the value as given, slashes included. Normalisation
            // happens only in the getter, so a value set with '/' is still returned with '.'.
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ServiceStartTime, value))
                {
                    _serviceStartTime = value;
                }
            }
        }

        /// <summary>
        /// HH.mm
        /// </summary>
        public static string ServiceEndTime
        {
            // This getter applies the same slash-to-dot rewrite as ServiceStartTime, so "23/15"
            // reads back as "23.15". Each getter touches only its own field.
            get
            {
                if (_serviceEndTime.Contains('/'))
                {
                    _serviceEndTime = _serviceEndTime.Replace('/', '.');
                }

                return _serviceEndTime;
            }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ServiceEndTime, value))
                {
                    _serviceEndTime = value;
                }
            }
        }

        /// <summary>
        /// The flag and AdditionalPriceConditionValue are saved separately. Disabling the flag
        /// leaves the stored condition value in place.
        /// </summary>
        public static bool AdditionalPriceCondition
        {
            get { return _additionalPriceCondition; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.AdditionalPriceCondition, value))
                {
                    _additionalPriceCondition = value;
                }
            }
        }

        /// <summary>
        /// Any int, zero and negatives included, is stored. This setter makes no comparison with
        /// any other amount.
        /// </summary>
        public static int CreditCardMinAmount
        {
            get { return _creditCardMinAmount; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CreditCardMinAmount, value))
                {
                    _creditCardMinAmount = value;
                }
            }
        }

        /// <summary>
        /// The condition value is a string, not a number. It is stored unparsed, so this setter
        /// performs no format check.
        /// </summary>
        public static string AdditionalPriceConditionValue
        {
            get { return _additionalPriceConditionValue; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.AdditionalPriceConditionValue, value))
                {
                    _additionalPriceConditionValue = value;
                }
            }
        }

        /// <summary>
        /// The int is saved and cached as given. No other amount-related setting in this part is
        /// recalculated when it changes.
        /// </summary>
        public static int MoneyUnit
        {
            get { return _moneyUnit; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.MoneyUnit, value))
                {
                    _moneyUnit = value;
                }
            }
        }
        public static bool PayOffOneHundredPercentDiscount
        {
            get { return _payOffOneHundredPercentDiscount; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.PayOffOneHundredPercentDiscount, value))
                {
                    _payOffOneHundredPercentDiscount = value;
                }
            }
        }

        /// <summary>
        /// This value is not checked against FactureNumberDigitCount. A first number with more
        /// digits than that count is still saved.
        /// </summary>
        public static int ResetFactureFirstNumber
        {
            get { return _resetFactureFirstNumber; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ResetFactureFirstNumber, value))
                {
                    _resetFactureFirstNumber = value;
                }
            }
        }

        public static bool SaveFactureOutputPriceInFacture
        {
            get { return _saveFactureOutputPriceInFacture; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.SaveFactureOutputPriceInFacture, value))
                {
                    _saveFactureOutputPriceInFacture = value;
                }
            }
        }

        public static bool IsSaloonFacturePaid
        {
            get { return _isSaloonFacturePaid; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsSaloonFacturePaid, value))
                {
                    _isSaloonFacturePaid = value;
                }
            }
        }

        /// <summary>
        /// ServicePercent0, 1 and 2 are three int entries with no clamping. Any value, including
        /// one above 100 or below 0, is stored as given.
        /// </summary>
        public static int ServicePercent0
        {
            get { return _servicePercent0; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ServicePercent0, value))
                {
                    _servicePercent0 = value;
                }
            }
        }

        public static int ServicePercent1
        {
            get { return _servicePercent1; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ServicePercent1, value))
                {
                    _servicePercent1 = value;
                }
            }
        }

        public static int ServicePercent2
        {
            get { return _servicePercent2; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ServicePercent2, value))
                {
                    _servicePercent2 = value;
                }
            }
        }

        public static int DeleteFactureDayOffset
        {
            get { return _deleteFactureDayOffset; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.DeleteFactureDayOffset, value))
                {
                    _deleteFactureDayOffset = value;
                }
            }
        }

        /// <summary>
        /// The setter clamps before saving: any value below 2 becomes 2, while 2 and above pass
        /// through, and no upper bound applies. Because the clamp changes the value parameter
        /// itself, both SettingTableUtility and the field receive the adjusted number. After a
        /// successful save, assigning 1 leaves FactureNumberDigitCount reading 2.
        /// </summary>
        public static int FactureNumberDigitCount
        {
            get { return _factureNumberDigitCount; }
            set
            {
                if (value < 2)
                {
                    value = 2;
                }

                if (SettingTableUtility.SetValue((int)GlobalSettings.FactureNumberDigitCount, value))
                {
                    _factureNumberDigitCount = value;
                }
            }
        }

        public static int MemberFavoritesWareCount
        {
            get { return _memberFavoritesWareCount; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.MemberFavoritesWareCount, value))
                {
                    _memberFavoritesWareCount = value;
                }
            }
        }

        /// <summary>
        /// The active flag, minimum price and percent are three entries. The setters do not
        /// validate one against another, so the percent is stored even when the flag is off.
        /// </summary>
        public static bool PriceBasedDiscountIsActive
        {
            get { return _priceBasedDiscountIsActive; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.PriceBasedDiscountIsActive, value))
                {
                    _priceBasedDiscountIsActive = value;
                }
            }
        }

        public static int PriceBasedDiscountMinPrice
        {
            get { return _priceBasedDiscountMinPrice; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.PriceBasedDiscountMinPrice, value))
                {
                    _priceBasedDiscountMinPrice = value;
                }
            }
        }

        public static int PriceBasedDiscountPercent
        {
            get { return _priceBasedDiscountPercent; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.PriceBasedDiscountPercent, value))
                {
                    _priceBasedDiscountPercent = value;
                }
            }
        }

        /// <summary>
        /// The from and to dates are saved by separate setters. Nothing here checks that
        /// DateBasedDiscountFromDate falls before DateBasedDiscountToDate, so an inverted range is
        /// stored as given.
        /// </summary>
        public static bool DateBasedDiscountIsActive
        {
            get { return _dateBasedDiscountIsActive; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.DateBasedDiscountIsActive, value))
                {
                    _dateBasedDiscountIsActive = value;
                }
            }
        }

        /// <summary>
        /// These are three separate flags, suffixed 0 to 2. None of the price-based or date-based
        /// discount setters reads or changes them.
        /// </summary>
        public static bool BasedDiscountService0
        {
            get { return _basedDiscountService0; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.BasedDiscountService0, value))
                {
                    _basedDiscountService0 = value;
                }
            }
        }

        public static bool BasedDiscountService1
        {
            get { return _basedDiscountService1; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.BasedDiscountService1, value))
                {
                    _basedDiscountService1 = value;
                }
            }
        }

        public static bool BasedDiscountService2
        {
            get { return _basedDiscountService2; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.BasedDiscountService2, value))
                {
                    _basedDiscountService2 = value;
                }
            }
        }

        /// <summary>
        /// The System.DateTime is handed to SetValue unchanged, and any conversion for storage is
        /// done by SettingTableUtility. The field keeps the exact value assigned, time of day and
        /// Kind included.
        /// </summary>
        public static System.DateTime DateBasedDiscountFromDate
        {
            get { return _dateBasedDiscountFromDate; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.DateBasedDiscountFromDate, value))
                {
                    _dateBasedDiscountFromDate = value;
                }
            }
        }

        public static System.DateTime DateBasedDiscountToDate
        {
            get { return _dateBasedDiscountToDate; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.DateBasedDiscountToDate, value))
                {
                    _dateBasedDiscountToDate = value;
                }
            }
        }

        public static int DateBasedDiscountPercent
        {
            get { return _dateBasedDiscountPercent; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.DateBasedDiscountPercent, value))
                {
                    _dateBasedDiscountPercent = value;
                }
            }
        }

        public static string RRMServerName
        {
            get { return _RRMServerName; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.RRMServerName, value))
                {
                    _RRMServerName = value;
                }
            }
        }

        public static bool SelectGarconAfterDelivery
        {
            get { return _selectGarconAfterDelivery; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.SelectGarconAfterDelivery, value))
                {
                    _selectGarconAfterDelivery = value;
                }
            }
        }

        public static bool ShowSumOnFacture
        {
            get { return _showSumOnFacture; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ShowSumOnFacture, value))
                {
                    _showSumOnFacture = value;
                }
            }
        }

        /// <summary>
        /// The free text is passed as given. Line breaks or an empty string are stored and cached
        /// without change.
        /// </summary>
        public static string FactureMessage
        {
            get { return _factureMessage; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.FactureMessage, value))
                {
                    _factureMessage = value;
                }
            }
        }

        public static bool SetMemberDefaultDiscount
        {
            get { return _setMemberDefaultDiscount; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.SetMemberDefaultDiscount, value))
                {
                    _setMemberDefaultDiscount = value;
                }
            }
        }

        public static bool CanUserChangeFactureTax
        {
            get { return _canUserChangeFactureTax; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CanUserChangeFactureTax, value))
                {
                    _canUserChangeFactureTax = value;
                }
            }
        }

        /// <summary>
        /// This is saved separately from SetMemberDefaultDiscount and the price- and date-based
        /// switches. Setting it does not change their values.
        /// </summary>
        public static bool IsCompoundDiscountEnable
        {
            get { return _isCompoundDiscountEnable; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsCompoundDiscountEnable, value))
                {
                    _isCompoundDiscountEnable = value;
                }
            }
        }

        public static bool CheckMemberEvents
        {
            get { return _checkMemberEvents; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CheckMemberEvents, value))
                {
                    _checkMemberEvents = value;
                }
            }
        }

        /// <summary>
        /// The gift switch, day count, ware quantity and category id are four separate entries.
        /// None of the counts is range-checked, so 0 or negative values are saved.
        /// </summary>
        public static bool GiftIsActive
        {
            get { return _giftIsActive; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.GiftIsActive, value))
                {
                    _giftIsActive = value;
                }
            }
        }

        public static int GiftDaysCount
        {
            get { return _giftDaysCount; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.GiftDaysCount, value))
                {
                    _giftDaysCount = value;
                }
            }
        }

        public static int GiftWareQuantity
        {
            get { return _giftWareQuantity; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.GiftWareQuantity, value))
                {
                    _giftWareQuantity = value;
                }
            }
        }

        public static int GiftWareCategoryId
        {
            get { return _giftWareCategoryId; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.GiftWareCategoryId, value))
                {
                    _giftWareCategoryId = value;
                }
            }
        }

        public static bool GuestCountIsChecked
        {
            get { return _guestCountIsChecked; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.GuestCountIsChecked, value))
                {
                    _guestCountIsChecked = value;
                }
            }
        }

        public static bool ShowReprintFactureHeader
        {
            get { return _showReprintFactureHeader; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ShowReprintFactureHeader, value))
                {
                    _showReprintFactureHeader = value;
                }
            }
        }

        public static bool PrintCreditCardInfoOnFacture
        {
            get { return _printCreditCardInfoOnFacture; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.PrintCreditCardInfoOnFacture, value))
                {
                    _printCreditCardInfoOnFacture = value;
                }
            }
        }

        public static bool IsFactureOutputEnterExitControlEnable
        {
            get { return _isFactureOutputEnterExitControlEnable; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsFactureOutputEnterExitControlEnable, value))
                {
                    _isFactureOutputEnterExitControlEnable = value;
                }
            }
        }

        public static bool ReloadAutomaticCreditCard
        {
            get { return _reloadAutomaticCreditCard; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ReloadAutomaticCreditCard, value))
                {
                    _reloadAutomaticCreditCard = value;
                }
            }
        }

        public static bool WPFuseToken
        {
            get { return _WPFuseToken; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.WPFuseToken, value))
                {
                    _WPFuseToken = value;
                }
            }
        }

        /// <summary>
        /// This int goes to SettingTableUtility without clamping. It is independent of
        /// BarcodeDiscount and the other discount settings in this part.
        /// </summary>
        public static int DiscountForMarketer
        {
            get { return _discountForMarketer; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.DiscountForMarketer, value))
                {
                    _discountForMarketer = value;
                }
            }
        }

        public static bool PrintRegionNameOnFacture
        {
            get { return _printRegionNameOnFacture; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.PrintRegionNameOnFacture, value))
                {
                    _printRegionNameOnFacture = value;
                }
            }
        }

        /// <summary>
        /// This is kept as a string rather than a DateTime, unlike the date-based discount bounds.
        /// No date parsing or format check happens in this setter.
        /// </summary>
        public static string FactureNumberlastUpdateDate
        {
            get { return _factureNumberlastUpdateDate; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.FactureNumberlastUpdateDate, value))
                {
                    _factureNumberlastUpdateDate = value;
                }
            }
        }

        /// <summary>
        /// This is the last setting in this part. Like the others, the cached flag changes only
        /// after SettingTableUtility reports a successful save.
        /// </summary>
        public static bool IsInventoryTransactionForSaleFactureEnable
        {
            get { return _isInventoryTransactionForSaleFactureEnable; }
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsInventoryTransactionForSaleFactureEnable, value))
                {
                    _isInventoryTransactionForSaleFactureEnable = value;
                }
            }
        }
    }
}
