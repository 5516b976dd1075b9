/*
 * Exposes printing, console, device and member-handling settings as static properties, each
 * pairing a cached field with a key written through ConfigFileUtility.SetValue. Reads return only
 * the cached field and never consult the store. Each persisting setter calls SetValue first and
 * copies the new value into its field only when that call returns true, so after a failed write
 * the getter keeps returning the previous value. Enum-typed settings are converted before writing:
 * three map to lowercase strings and three are written as their integer value. One setter changes
 * memory only, and two properties have no setter.
 */
using Zennenex.Infrastructure.Enums;
using Zennenex.Utility;

namespace Zennenex.POS.SettingController.Business.Services
{
    #region CurrentSettings Class

    public static partial class CurrentSettings
    {
        #region Properties

        /// <summary>
        /// This is the pattern most properties below repeat. No equality check is made, so
        /// assigning the value already held still calls SetValue and rewrites the key. Callers must
        /// read the property again to know whether an assignment took effect, because a setter
        /// cannot return SetValue's result.
        /// </summary>
        public static bool PrintOrderKitchenService1
        {
            get { return _printOrderKitchenService1; }
            set
            {
                // The write comes before the field assignment on purpose; reversing the order
                // would let the getter report a value that the store never accepted.
                if (ConfigFileUtility.SetValue("PrintOrderKitchenService1", value))
                {
                    _printOrderKitchenService1 = value;
                }
            }
        }

        /// <summary>
        /// This flag is stored under its own key and is fully independent of
        /// PrintOrderKitchenService1; nothing here makes either one depend on the other.
        /// </summary>
        public static bool PrintOrderKitchenService2
        {
            get { return _printOrderKitchenService2; }
            set
            {
                if (ConfigFileUtility.SetValue("PrintOrderKitchenService2", value))
                {
                    _printOrderKitchenService2 = value;
                }
            }
        }

        /// <summary>
        /// The key string matches the property name exactly, as it does for almost every setting in
        /// this class; IsReadFromScale further down is the exception.
        /// </summary>
        public static bool PayoffAlert
        {
            get { return _payoffAlert; }
            set
            {
                if (ConfigFileUtility.SetValue("PayoffAlert", value))
                {
                    _payoffAlert = value;
                }
            }
        }

        /// <summary>
        /// ShowLastOrderOfMember and ShowFavoritesOfMember write separate keys, so either can be on
        /// while the other is off.
        /// </summary>
        public static bool ShowLastOrderOfMember
        {
            get { return _showLastOrderOfMember; }
            set
            {
                if (ConfigFileUtility.SetValue("ShowLastOrderOfMember", value))
                {
                    _showLastOrderOfMember = value;
                }
            }
        }

        public static bool ShowFavoritesOfMember
        {
            get { return _showFavoritesOfMember; }
            set
            {
                if (ConfigFileUtility.SetValue("ShowFavoritesOfMember", value))
                {
                    _showFavoritesOfMember = value;
                }
            }
        }

        /// <summary>
        /// Worked example: SetDeliveredAtSaveTime = true runs SetValue("SetDeliveredAtSaveTime",
        /// true); a true result sets the field, so a later read returns true, while a false result
        /// leaves the earlier value in place.
        /// </summary>
        public static bool SetDeliveredAtSaveTime
        {
            get { return _setDeliveredAtSaveTime; }
            set
            {
                if (ConfigFileUtility.SetValue("SetDeliveredAtSaveTime", value))
                {
                    _setDeliveredAtSaveTime = value;
                }
            }
        }

        /// <summary>
        /// None of the setters in this class read this flag, so turning it on does not block any
        /// assignment made through these properties; it is persisted and cached like any other
        /// bool.
        /// </summary>
        public static bool IsSettingsReadOnly
        {
            get { return _isSettingsReadOnly; }
            set
            {
                if (ConfigFileUtility.SetValue("IsSettingsReadOnly", value))
                {
                    _isSettingsReadOnly = value;
                }
            }
        }

        public static bool MustConnectToRRM
        {
            get { return _mustConnectToRRM; }
            set
            {
                if (ConfigFileUtility.SetValue("MustConnectToRRM", value))
                {
                    _mustConnectToRRM = value;
                }
            }
        }

        /// <summary>
        /// String settings reach SetValue unchanged, with no trimming and no null check in the
        /// setter; whether a null ends up in the field depends only on what SetValue returns for
        /// it.
        /// </summary>
        public static string SupervisorServiceScope
        {
            get { return _supervisorServiceScope; }
            set
            {
                if (ConfigFileUtility.SetValue("SupervisorServiceScope", value))
                {
                    _supervisorServiceScope = value;
                }
            }
        }

        /// <summary>
        /// Stored as text rather than as a number. ConsoleType.Cashier is written as "cashier", and
        /// every other member of the enum is written as "supervisor". A further enum member added
        /// later would therefore also be written as "supervisor", while the cached field would hold
        /// the actual member.
        /// </summary>
        public static ConsoleType ConsoleType
        {
            get { return _consoleType; }
            set
            {
                // Both branches below overwrite this initial value, so this setter never passes an
                // empty string to SetValue.
                string type = string.Empty;
                if (value == ConsoleType.Cashier)
                {
                    type = "cashier";
                }
                else
                {
                    type = "supervisor";
                }

                // The field receives the enum value itself, not the mapped string, so the getter
                // returns exactly what the caller assigned.
                if (ConfigFileUtility.SetValue("ConsoleType", type))
                {
                    _consoleType = value;
                }
            }
        }

        /// <summary>
        /// PrintMode.FullColorMode is written as "fullcolor" and any other member as
        /// "monocolormode". These words are not the enum member names, so the store holds only
        /// these two literals for this key.
        /// </summary>
        public static PrintMode PrintMode
        {
            get { return _printMode; }
            set
            {
                string printMode = string.Empty;
                if (value == PrintMode.FullColorMode)
                {
                    printMode = "fullcolor";
                }
                else
                {
                    printMode = "monocolormode";
                }

                // As with ConsoleType, the string goes to the store while the field keeps the enum
                // value.
                if (ConfigFileUtility.SetValue("PrintMode", printMode))
                {
                    _printMode = value;
                }
            }
        }

        /// <summary>
        /// Integers are not range-checked here; zero or a negative margin is written and cached
        /// exactly as given if SetValue accepts it.
        /// </summary>
        public static int LeftMargin
        {
            get { return _leftMargin; }
            set
            {
                if (ConfigFileUtility.SetValue("LeftMargin", value))
                {
                    _leftMargin = value;
                }
            }
        }

        /// <summary>
        /// The float goes to SetValue without conversion. Example: PrintScale = 1.5f caches 1.5f on
        /// success. Zero and negative scales are not rejected in this setter.
        /// </summary>
        public static float PrintScale
        {
            get { return _printScale; }
            set
            {
                if (ConfigFileUtility.SetValue("PrintScale", value))
                {
                    _printScale = value;
                }
            }
        }

        /// <summary>
        /// Kept separate from PrintScale; changing one scale never alters the other.
        /// </summary>
        public static float ReportScale
        {
            get { return _reportScale; }
            set
            {
                if (ConfigFileUtility.SetValue("ReportScale", value))
                {
                    _reportScale = value;
                }
            }
        }

        /// <summary>
        /// Example: PrintFactureCount = 2 calls SetValue("PrintFactureCount", 2). A true result
        /// caches 2 and a false result keeps the prior count. Zero or negative counts are not
        /// filtered here.
        /// </summary>
        public static int PrintFactureCount
        {
            get { return _printFactureCount; }
            set
            {
                if (ConfigFileUtility.SetValue("PrintFactureCount", value))
                {
                    _printFactureCount = value;
                }
            }
        }

        public static bool MustPrintAddress
        {
            get { return _mustPrintAddress; }
            set
            {
                if (ConfigFileUtility.SetValue("MustPrintAddress", value))
                {
                    _mustPrintAddress = value;
                }
            }
        }

        public static bool PrintDuplicateWareMixOrder
        {
            get { return _printDuplicateWareMixOrder; }
            set
            {
                if (ConfigFileUtility.SetValue("PrintDuplicateWareMixOrder", value))
                {
                    _printDuplicateWareMixOrder = value;
                }
            }
        }

        /// <summary>
        /// This is one of several print-after flags: after deliver, after save, and after save per
        /// service. Each has its own key, and none of them is cross-checked against the others.
        /// </summary>
        public static bool PrintFactureAfterDeliver
        {
            get { return _printFactureAfterDeliver; }
            set
            {
                if (ConfigFileUtility.SetValue("PrintFactureAfterDeliver", value))
                {
                    _printFactureAfterDeliver = value;
                }
            }
        }

        /// <summary>
        /// CustomInvoice, CustomOrder and PDAUsedCustomInvoice are three unrelated keys; none of
        /// them is derived from another here.
        /// </summary>
        public static bool CustomInvoice
        {
            get { return _customInvoice; }
            set
            {
                if (ConfigFileUtility.SetValue("CustomInvoice", value))
                {
                    _customInvoice = value;
                }
            }
        }

        public static bool CustomOrder
        {
            get { return _customOrder; }
            set
            {
                if (ConfigFileUtility.SetValue("CustomOrder", value))
                {
                    _customOrder = value;
                }
            }
        }

        /// <summary>
        /// This bool shares no storage with the ConsoleMode-typed ServiceKind property below; each
        /// one writes its own key.
        /// </summary>
        public static bool SaveServiceKind
        {
            get { return _saveServiceKind; }
            set
            {
                if (ConfigFileUtility.SetValue("SaveServiceKind", value))
                {
                    _saveServiceKind = value;
                }
            }
        }

        /// <summary>
        /// This port is an int, whereas CardReaderPort and KioskAPIPort are strings. The setter
        /// does no conversion and no range check, so a value such as 0 or -1 is passed to SetValue
        /// as is.
        /// </summary>
        public static int BarcodePortNumber
        {
            get { return _barcodePortNumber; }
            set
            {
                if (ConfigFileUtility.SetValue("BarcodePortNumber", value))
                {
                    _barcodePortNumber = value;
                }
            }
        }

        /// <summary>
        /// This is a raw int rather than an enum, so any integer is accepted and cached once
        /// SetValue succeeds.
        /// </summary>
        public static int BarcodeDefaultUse
        {
            get { return _barcodeDefaultUse; }
            set
            {
                if (ConfigFileUtility.SetValue("BarcodeDefaultUse", value))
                {
                    _barcodeDefaultUse = value;
                }
            }
        }

        /// <summary>
        /// ServiceName0–2 line up by index suffix with Facture0–2_PrinterNames,
        /// PrintFactureAfterSaveService0–2 and ConsoleServiceKindService0–2. The setters do not
        /// link these sets, so changing one index does not update the matching entries elsewhere.
        /// </summary>
        public static string ServiceName0
        {
            get { return _serviceName0; }
            set
            {
                if (ConfigFileUtility.SetValue("ServiceName0", value))
                {
                    _serviceName0 = value;
                }
            }
        }

        public static string ServiceName1
        {
            get { return _serviceName1; }
            set
            {
                if (ConfigFileUtility.SetValue("ServiceName1", value))
                {
                    _serviceName1 = value;
                }
            }
        }

        public static string ServiceName2
        {
            get { return _serviceName2; }
            set
            {
                if (ConfigFileUtility.SetValue("ServiceName2", value))
                {
                    _serviceName2 = value;
                }
            }
        }

        /// <summary>
        /// The whole list is kept as one string; this setter does no splitting and does not
        /// validate printer names.
        /// </summary>
        public static string InvoicePrinters
        {
            get { return _invoicePrinters; }
            set
            {
                if (ConfigFileUtility.SetValue("InvoicePrinters", value))
                {
                    _invoicePrinters = value;
                }
            }
        }

        /// <summary>
        /// The key keeps the underscore exactly as written. Editing the key string would make this
        /// setter write under a different key, while renaming the property alone would not change
        /// the stored key.
        /// </summary>
        public static string Facture0_PrinterNames
        {
            get { return _facture0_PrinterNames; }
            set
            {
                if (ConfigFileUtility.SetValue("Facture0_PrinterNames", value))
                {
                    _facture0_PrinterNames = value;
                }
            }
        }

        public static string Facture1_PrinterNames
        {
            get { return _facture1_PrinterNames; }
            set
            {
                if (ConfigFileUtility.SetValue("Facture1_PrinterNames", value))
                {
                    _facture1_PrinterNames = value;
                }
            }
        }

        public static string Facture2_PrinterNames
        {
            get { return _facture2_PrinterNames; }
            set
            {
                if (ConfigFileUtility.SetValue("Facture2_PrinterNames", value))
                {
                    _facture2_PrinterNames = value;
                }
            }
        }

        /// <summary>
        /// The key is spelled with lowercase "cm" and the field with "Cm". Only the quoted key
        /// string decides where the value is stored.
        /// </summary>
        public static bool DefaultPrinterIs8cm
        {
            get { return _defaultPrinterIs8Cm; }
            set
            {
                if (ConfigFileUtility.SetValue("DefaultPrinterIs8cm", value))
                {
                    _defaultPrinterIs8Cm = value;
                }
            }
        }

        public static string RestaurantCollectionName
        {
            get { return _restaurantCollectionName; }
            set
            {
                if (ConfigFileUtility.SetValue("RestaurantCollectionName", value))
                {
                    _restaurantCollectionName = value;
                }
            }
        }

        /// <summary>
        /// Stored as text, unlike the integer ports BarcodePortNumber, CustomerDisplayPort and
        /// ScalePort, so no numeric parsing happens here.
        /// </summary>
        public static string CardReaderPort
        {
            get { return _cardReaderPort; }
            set
            {
                if (ConfigFileUtility.SetValue("CardReaderPort", value))
                {
                    _cardReaderPort = value;
                }
            }
        }

        /// <summary>
        /// This flag and BackgroundImage below are written separately, so setting one neither
        /// clears nor changes the other.
        /// </summary>
        public static bool IsBackgroundImageDefault
        {
            get { return _isBackgroundImageDefault; }
            set
            {
                if (ConfigFileUtility.SetValue("IsBackgroundImageDefault", value))
                {
                    _isBackgroundImageDefault = value;
                }
            }
        }

        public static string BackgroundImage
        {
            get { return _backgroundImage; }
            set
            {
                if (ConfigFileUtility.SetValue("BackgroundImage", value))
                {
                    _backgroundImage = value;
                }
            }
        }

        /// <summary>
        /// The command text is written verbatim, with no parsing or escaping in this setter.
        /// </summary>
        public static string OpenDrawerCommand
        {
            get { return _openDrawerCommand; }
            set
            {
                if (ConfigFileUtility.SetValue("OpenDrawerCommand", value))
                {
                    _openDrawerCommand = value;
                }
            }
        }

        public static string AllOrderPrinterName
        {
            get { return _allOrderPrinterName; }
            set
            {
                if (ConfigFileUtility.SetValue("AllOrderPrinterName", value))
                {
                    _allOrderPrinterName = value;
                }
            }
        }

        public static bool AutoCreateFacture
        {
            get { return _autoCreateFacture; }
            set
            {
                if (ConfigFileUtility.SetValue("AutoCreateFacture", value))
                {
                    _autoCreateFacture = value;
                }
            }
        }

        public static bool IsTouchScreen
        {
            get { return _isTouchScreen; }
            set
            {
                if (ConfigFileUtility.SetValue("IsTouchScreen", value))
                {
                    _isTouchScreen = value;
                }
            }
        }

        /// <summary>
        /// This general flag and the three per-service flags after it use separate keys; none is
        /// computed from the others here.
        /// </summary>
        public static bool PrintFactureAfterSave
        {
            get { return _printFactureAfterSave; }
            set
            {
                if (ConfigFileUtility.SetValue("PrintFactureAfterSave", value))
                {
                    _printFactureAfterSave = value;
                }
            }
        }

        public static bool PrintFactureAfterSaveService0
        {
            get { return _printFactureAfterSaveService0; }
            set
            {
                if (ConfigFileUtility.SetValue("PrintFactureAfterSaveService0", value))
                {
                    _printFactureAfterSaveService0 = value;
                }
            }
        }

        public static bool PrintFactureAfterSaveService1
        {
            get { return _printFactureAfterSaveService1; }
            set
            {
                if (ConfigFileUtility.SetValue("PrintFactureAfterSaveService1", value))
                {
                    _printFactureAfterSaveService1 = value;
                }
            }
        }

        public static bool PrintFactureAfterSaveService2
        {
            get { return _printFactureAfterSaveService2; }
            set
            {
                if (ConfigFileUtility.SetValue("PrintFactureAfterSaveService2", value))
                {
                    _printFactureAfterSaveService2 = value;
                }
            }
        }

        /// <summary>
        /// The text is cached as given; this setter does not parse or validate it as an address.
        /// </summary>
        public static string LockIP
        {
            get { return _lockIP; }
            set
            {
                if (ConfigFileUtility.SetValue("LockIP", value))
                {
                    _lockIP = value;
                }
            }
        }

        /// <summary>
        /// Only Keyboard and WBT2000 are mapped, to "keyboard" and "wbt2000". For any other member,
        /// cardReaderType stays string.Empty and that is what SetValue receives. If that write
        /// returns true, the field still takes the caller's enum value.
        /// </summary>
        public static CardReaderType CardReaderType
        {
            get { return _cardReaderType; }
            set
            {
                string cardReaderType = string.Empty;
                if (value == CardReaderType.Keyboard)
                {
                    cardReaderType = "keyboard";
                }
                else if (value == CardReaderType.WBT2000)
                {
                    cardReaderType = "wbt2000";
                }

                if (ConfigFileUtility.SetValue("CardReaderType", cardReaderType))
                {
                    _cardReaderType = value;
                }
            }
        }

        /// <summary>
        /// The connection flag and CustomerDisplayPort further down are written independently;
        /// neither setter checks the other.
        /// </summary>
        public static bool IsCustomerDisplayConnected
        {
            get { return _isCustomerDisplayConnected; }
            set
            {
                if (ConfigFileUtility.SetValue("IsCustomerDisplayConnected", value))
                {
                    _isCustomerDisplayConnected = value;
                }
            }
        }

        public static bool IsBarcodeScannerActive
        {
            get { return _isBarcodeScannerActive; }
            set
            {
                if (ConfigFileUtility.SetValue("IsBarcodeScannerActive", value))
                {
                    _isBarcodeScannerActive = value;
                }
            }
        }

        /// <summary>
        /// SavePresentMemberInfo and PayOffPresentMemberInfo are separate keys and can differ.
        /// </summary>
        public static bool SavePresentMemberInfo
        {
            get { return _savePresentMemberInfo; }
            set
            {
                if (ConfigFileUtility.SetValue("SavePresentMemberInfo", value))
                {
                    _savePresentMemberInfo = value;
                }
            }
        }

        public static bool PayOffPresentMemberInfo
        {
            get { return _payOffPresentMemberInfo; }
            set
            {
                if (ConfigFileUtility.SetValue("PayOffPresentMemberInfo", value))
                {
                    _payOffPresentMemberInfo = value;
                }
            }
        }

        public static bool MergeFactureContainer
        {
            get { return _mergeFactureContainer; }
            set
            {
                if (ConfigFileUtility.SetValue("MergeFactureContainer", value))
                {
                    _mergeFactureContainer = value;
                }
            }
        }

        public static bool PDAUsedCustomInvoice
        {
            get { return _pDAUsedCustomInvoice; }
            set
            {
                if (ConfigFileUtility.SetValue("PDAUsedCustomInvoice", value))
                {
                    _pDAUsedCustomInvoice = value;
                }
            }
        }

        /// <summary>
        /// The path string is stored as given; nothing here checks that it exists or is well
        /// formed.
        /// </summary>
        public static string PDADefaultPrintPath
        {
            get { return _pDADefaultPrintPath; }
            set
            {
                if (ConfigFileUtility.SetValue("PDADefaultPrintPath", value))
                {
                    _pDADefaultPrintPath = value;
                }
            }
        }

        public static bool PresentMemberShowMarketerId
        {
            get { return _presentMemberShowMarketerId; }
            set
            {
                if (ConfigFileUtility.SetValue("PresentMemberShowMarketerId", value))
                {
                    _presentMemberShowMarketerId = value;
                }
            }
        }

        public static bool ShowManageCourier
        {
            get { return _showManageCourier; }
            set
            {
                if (ConfigFileUtility.SetValue("ShowManageCourier", value))
                {
                    _showManageCourier = value;
                }
            }
        }

        public static bool IsConsoleFullScreen
        {
            get { return _isConsoleFullScreen; }
            set
            {
                if (ConfigFileUtility.SetValue("IsConsoleFullScreen", value))
                {
                    _isConsoleFullScreen = value;
                }
            }
        }

        public static bool CheckForLanguage
        {
            get { return _checkForLanguage; }
            set
            {
                if (ConfigFileUtility.SetValue("CheckForLanguage", value))
                {
                    _checkForLanguage = value;
                }
            }
        }

        /// <summary>
        /// Enabling the kiosk API and setting KioskAPIPort are separate writes. Turning this flag
        /// on does not check that a port has been stored.
        /// </summary>
        public static bool EnableKioskAPI
        {
            get { return _enableKioskAPI; }
            set
            {
                if (ConfigFileUtility.SetValue("EnableKioskAPI", value))
                {
                    _enableKioskAPI = value;
                }
            }
        }

        /// <summary>
        /// The port is kept as a string, so values that are not numeric pass through unchanged if
        /// SetValue accepts them.
        /// </summary>
        public static string KioskAPIPort
        {
            get { return _kioskAPIPort; }
            set
            {
                if (ConfigFileUtility.SetValue("KioskAPIPort", value))
                {
                    _kioskAPIPort = value;
                }
            }
        }

        /// <summary>
        /// The font size is not range-checked; zero or negative sizes reach SetValue unchanged.
        /// </summary>
        public static int VerySmallFontSize
        {
            get { return _verySmallFontSize; }
            set
            {
                if (ConfigFileUtility.SetValue("VerySmallFontSize", value))
                {
                    _verySmallFontSize = value;
                }
            }
        }

        /// <summary>
        /// Written as the enum's underlying integer through the (int) cast. Example: a member whose
        /// value is 2 is stored as 2. Renumbering ScreenSize members would change which member an
        /// already stored number refers to.
        /// </summary>
        public static ScreenSize MonitorSize
        {
            get { return _monitorSize; }
            set
            {
                if (ConfigFileUtility.SetValue("MonitorSize", (int)value))
                {
                    _monitorSize = value;
                }
            }
        }

        /// <summary>
        /// The property is of type ConsoleMode even though its key is "ServiceKind". It is written
        /// as an integer and is distinct from both the SaveServiceKind bool and the
        /// ConsoleServiceKind* flags.
        /// </summary>
        public static ConsoleMode ServiceKind
        {
            get { return _serviceKind; }
            set
            {
                if (ConfigFileUtility.SetValue("ServiceKind", (int)value))
                {
                    _serviceKind = value;
                }
            }
        }

        /// <summary>
        /// IsCheckedDeliveryMode, IsCheckedSaloonMode and IsCheckedFastFoodMode are independent
        /// bools. Any combination, including all false or all true, can be stored, because no
        /// setter looks at the others.
        /// </summary>
        public static bool IsCheckedDeliveryMode
        {
            get { return _isCheckedDeliveryMode; }
            set
            {
                if (ConfigFileUtility.SetValue("IsCheckedDeliveryMode", value))
                {
                    _isCheckedDeliveryMode = value;
                }
            }
        }

        public static bool IsCheckedSaloonMode
        {
            get { return _isCheckedSaloonMode; }
            set
            {
                if (ConfigFileUtility.SetValue("IsCheckedSaloonMode", value))
                {
                    _isCheckedSaloonMode = value;
                }
            }
        }

        public static bool IsCheckedFastFoodMode
        {
            get { return _isCheckedFastFoodMode; }
            set
            {
                if (ConfigFileUtility.SetValue("IsCheckedFastFoodMode", value))
                {
                    _isCheckedFastFoodMode = value;
                }
            }
        }

        /// <summary>
        /// Stored as its integer value in the same way as MonitorSize, so the numbering of
        /// RestaurantType members matters for values already written.
        /// </summary>
        public static RestaurantType RestaurantType
        {
            get { return _restaurantType; }
            set
            {
                if (ConfigFileUtility.SetValue("RestaurantType", (int)value))
                {
                    _restaurantType = value;
                }
            }
        }

        /// <summary>
        /// BarcodeFormat and BarcodeQuantityFormat are plain strings; no pattern syntax is checked
        /// before writing.
        /// </summary>
        public static string BarcodeFormat
        {
            get { return _barcodeFormat; }
            set
            {
                if (ConfigFileUtility.SetValue("BarcodeFormat", value))
                {
                    _barcodeFormat = value;
                }
            }
        }

        public static string BarcodeQuantityFormat
        {
            get { return _barcodeQuantityFormat; }
            set
            {
                if (ConfigFileUtility.SetValue("BarcodeQuantityFormat", value))
                {
                    _barcodeQuantityFormat = value;
                }
            }
        }

        /// <summary>
        /// The Name, Title and Region force-save flags below have their own keys. They are not
        /// switched off when this general flag is set to false.
        /// </summary>
        public static bool PresentMemberForceSave
        {
            get { return _presentMemberForceSave; }
            set
            {
                if (ConfigFileUtility.SetValue("PresentMemberForceSave", value))
                {
                    _presentMemberForceSave = value;
                }
            }
        }

        public static bool PresentMemberForceSaveName
        {
            get { return _presentMemberForceSaveName; }
            set
            {
                if (ConfigFileUtility.SetValue("PresentMemberForceSaveName", value))
                {
                    _presentMemberForceSaveName = value;
                }
            }
        }

        public static bool PresentMemberForceSaveTitle
        {
            get { return _presentMemberForceSaveTitle; }
            set
            {
                if (ConfigFileUtility.SetValue("PresentMemberForceSaveTitle", value))
                {
                    _presentMemberForceSaveTitle = value;
                }
            }
        }

        public static bool PresentMemberForceSaveRegion
        {
            get { return _presentMemberForceSaveRegion; }
            set
            {
                if (ConfigFileUtility.SetValue("PresentMemberForceSaveRegion", value))
                {
                    _presentMemberForceSaveRegion = value;
                }
            }
        }

        /// <summary>
        /// The integer port is not range-checked; it is written and cached as given.
        /// </summary>
        public static int CustomerDisplayPort
        {
            get { return _customerDisplayPort; }
            set
            {
                if (ConfigFileUtility.SetValue("CustomerDisplayPort", value))
                {
                    _customerDisplayPort = value;
                }
            }
        }

        /// <summary>
        /// Unlike every other key here, this key drops the property's prefix and is written as
        /// "ReadFromScale". This setter never writes a key named "IsReadFromScale".
        /// </summary>
        public static bool IsReadFromScale
        {
            get { return _isReadFromScale; }
            set
            {
                if (ConfigFileUtility.SetValue("ReadFromScale", value))
                {
                    _isReadFromScale = value;
                }
            }
        }

        /// <summary>
        /// ScalePort and ScaleType are raw ints; any integer, including zero and negatives, is
        /// accepted if SetValue returns true.
        /// </summary>
        public static int ScalePort
        {
            get { return _scalePort; }
            set
            {
                if (ConfigFileUtility.SetValue("ScalePort", value))
                {
                    _scalePort = value;
                }
            }
        }

        public static int ScaleType
        {
            get { return _scaleType; }
            set
            {
                if (ConfigFileUtility.SetValue("ScaleType", value))
                {
                    _scaleType = value;
                }
            }
        }

        /// <summary>
        /// This is the only setter that does not call ConfigFileUtility. Assigning it changes only
        /// the cached field for the running process, and nothing is persisted.
        /// </summary>
        public static string NotificationServiceServerAddress
        {
            get { return _notificationServiceServerAddress; }
            set { _notificationServiceServerAddress = value; }
        }

        /// <summary>
        /// No setter is declared, so this value cannot be assigned through the property.
        /// </summary>
        public static string NotificationServiceSenderAddress
        {
            get { return _notificationServiceSenderAddress; }
        }

        public static bool ShowDebitFacturePriceOfMember
        {
            get { return _showDebitFacturePriceOfMember; }
            set
            {
                if (ConfigFileUtility.SetValue("ShowDebitFacturePriceOfMember", value))
                {
                    _showDebitFacturePriceOfMember = value;
                }
            }
        }

        /// <summary>
        /// This flag is only stored and cached here; this class never reads it when applying other
        /// settings.
        /// </summary>
        public static bool CheckItemMinimumQuantity
        {
            get { return _checkItemMinimumQuantity; }
            set
            {
                if (ConfigFileUtility.SetValue("CheckItemMinimumQuantity", value))
                {
                    _checkItemMinimumQuantity = value;
                }
            }
        }

        /// <summary>
        /// The id is stored as an int; nothing here confirms that a matching saloon exists.
        /// </summary>
        public static int DefaultSaloonId
        {
            get { return _defaultSaloonId; }
            set
            {
                if (ConfigFileUtility.SetValue("DefaultSaloonId", value))
                {
                    _defaultSaloonId = value;
                }
            }
        }

        /// <summary>
        /// This is an independent bool; setting it does not change any of the member search flags.
        /// </summary>
        public static bool SelectDeliveryServiceAfterSelectMember
        {
            get { return _selectDeliveryServiceAfterSelectMember; }
            set
            {
                if (ConfigFileUtility.SetValue("SelectDeliveryServiceAfterSelectMember", value))
                {
                    _selectDeliveryServiceAfterSelectMember = value;
                }
            }
        }

        /// <summary>
        /// This is read-only like NotificationServiceSenderAddress; it has no setter, so its field
        /// is never written through this property.
        /// </summary>
        public static string ServerName
        {
            get
            {
                return _serverName;
            }
        }

        public static bool ShowFeeInConsole
        {
            get { return _showFeeInConsole; }
            set
            {
                if (ConfigFileUtility.SetValue("ShowFeeInConsole", value))
                {
                    _showFeeInConsole = value;
                }
            }
        }

        /// <summary>
        /// The path is stored as given. StoreBackupDaysCount, at the end, is a separate key that
        /// this setter does not touch.
        /// </summary>
        public static string BackupsPath
        {
            get { return _backupsPath; }
            set
            {
                if (ConfigFileUtility.SetValue("BackupsPath", value))
                {
                    _backupsPath = value;
                }
            }
        }

        /// <summary>
        /// This setting is a string, unlike the bool PrintDuplicateWareMixOrder, and it is written
        /// verbatim.
        /// </summary>
        public static string MixedOrderPrint
        {
            get { return _mixedOrderPrint; }
            set
            {
                if (ConfigFileUtility.SetValue("MixedOrderPrint", value))
                {
                    _mixedOrderPrint = value;
                }
            }
        }

        public static bool DiscardMemberSpecificMenu
        {
            get { return _discardMemberSpecificMenu; }
            set
            {
                if (ConfigFileUtility.SetValue("DiscardMemberSpecificMenu", value))
                {
                    _discardMemberSpecificMenu = value;
                }
            }
        }

        /// <summary>
        /// The menu id is a raw int with no existence or range check here.
        /// </summary>
        public static int SWaiterMenuId
        {
            get { return _sWaiterMenuId; }
            set
            {
                if (ConfigFileUtility.SetValue("SWaiterMenuId", value))
                {
                    _sWaiterMenuId = value;
                }
            }
        }

        /// <summary>
        /// CallCenterShowInTouchScreenConsole and the three CallCenterPrintOrderAfter* flags (add,
        /// edit, delete) use separate keys, so printing for each action can be switched on its own.
        /// </summary>
        public static bool CallCenterShowInTouchScreenConsole
        {
            get { return _callCenterShowInTouchScreenConsole; }
            set
            {
                if (ConfigFileUtility.SetValue("CallCenterShowInTouchScreenConsole", value))
                {
                    _callCenterShowInTouchScreenConsole = value;
                }
            }
        }

        public static bool CallCenterPrintOrderAfterAdd
        {
            get { return _callCenterPrintOrderAfterAdd; }
            set
            {
                if (ConfigFileUtility.SetValue("CallCenterPrintOrderAfterAdd", value))
                {
                    _callCenterPrintOrderAfterAdd = value;
                }
            }
        }

        public static bool CallCenterPrintOrderAfterEdit
        {
            get { return _callCenterPrintOrderAfterEdit; }
            set
            {
                if (ConfigFileUtility.SetValue("CallCenterPrintOrderAfterEdit", value))
                {
                    _callCenterPrintOrderAfterEdit = value;
                }
            }
        }

        public static bool CallCenterPrintOrderAfterDelete
        {
            get { return _callCenterPrintOrderAfterDelete; }
            set
            {
                if (ConfigFileUtility.SetValue("CallCenterPrintOrderAfterDelete", value))
                {
                    _callCenterPrintOrderAfterDelete = value;
                }
            }
        }

        /// <summary>
        /// The key string is as long as the property name and must match it character for
        /// character, or the setter will write under a different key.
        /// </summary>
        public static bool MemberDescriptionBoardShowDiscountGroupRemainingShares
        {
            get { return _memberDescriptionBoardShowDiscountGroupRemainingShares; }
            set
            {
                if (ConfigFileUtility.SetValue("MemberDescriptionBoardShowDiscountGroupRemainingShares", value))
                {
                    _memberDescriptionBoardShowDiscountGroupRemainingShares = value;
                }
            }
        }

        /// <summary>
        /// The six SearchMemberBy* flags are independent. No setter requires that at least one
        /// stays true, so all six can be stored as false.
        /// </summary>
        public static bool SearchMemberByCard
        {
            get { return _searchMemberByCard; }
            set
            {
                if (ConfigFileUtility.SetValue("SearchMemberByCard", value))
                {
                    _searchMemberByCard = value;
                }
            }
        }

        public static bool SearchMemberById
        {
            get { return _searchMemberById; }
            set
            {
                if (ConfigFileUtility.SetValue("SearchMemberById", value))
                {
                    _searchMemberById = value;
                }
            }
        }

        public static bool SearchMemberByName
        {
            get { return _searchMemberByName; }
            set
            {
                if (ConfigFileUtility.SetValue("SearchMemberByName", value))
                {
                    _searchMemberByName = value;
                }
            }
        }

        public static bool SearchMemberByTell
        {
            get { return _searchMemberByTell; }
            set
            {
                if (ConfigFileUtility.SetValue("SearchMemberByTell", value))
                {
                    _searchMemberByTell = value;
                }
            }
        }

        public static bool SearchMemberByMobile
        {
            get { return _searchMemberByMobile; }
            set
            {
                if (ConfigFileUtility.SetValue("SearchMemberByMobile", value))
                {
                    _searchMemberByMobile = value;
                }
            }
        }

        public static bool SearchMemberByNationalCode
        {
            get { return _searchMemberByNationalCode; }
            set
            {
                if (ConfigFileUtility.SetValue("SearchMemberByNationalCode", value))
                {
                    _searchMemberByNationalCode = value;
                }
            }
        }

        public static bool SMenuShowInTouchScreenConsole
        {
            get { return _sMenuShowInTouchScreenConsole; }
            set
            {
                if (ConfigFileUtility.SetValue("SMenuShowInTouchScreenConsole", value))
                {
                    _sMenuShowInTouchScreenConsole = value;
                }
            }
        }

        public static bool ShowPrintCountInConsole
        {
            get { return _showPrintCountInConsole; }
            set
            {
                if (ConfigFileUtility.SetValue("ShowPrintCountInConsole", value))
                {
                    _showPrintCountInConsole = value;
                }
            }
        }

        /// <summary>
        /// This bool is stored and cached only; this class makes no connection when it changes.
        /// </summary>
        public static bool ConnectToBankPos
        {
            get { return _connectToBankPos; }
            set
            {
                if (ConfigFileUtility.SetValue("ConnectToBankPos", value))
                {
                    _connectToBankPos = value;
                }
            }
        }

        public static bool MemberDescriptionBoardIsActive
        {
            get { return _memberDescriptionBoardIsActive; }
            set
            {
                if (ConfigFileUtility.SetValue("MemberDescriptionBoardIsActive", value))
                {
                    _memberDescriptionBoardIsActive = value;
                }
            }
        }

        public static bool IsMemberAddressRequired
        {
            get { return _isMemberAddressRequired; }
            set
            {
                if (ConfigFileUtility.SetValue("IsMemberAddressRequired", value))
                {
                    _isMemberAddressRequired = value;
                }
            }
        }

        /// <summary>
        /// The region id is a raw int and is not validated against any region list here.
        /// </summary>
        public static int MemberDefaultRegionId
        {
            get { return _memberDefaultRegionId; }
            set
            {
                if (ConfigFileUtility.SetValue("MemberDefaultRegionId", value))
                {
                    _memberDefaultRegionId = value;
                }
            }
        }

        public static bool PayoffFactureAfterPrint
        {
            get { return _payoffFactureAfterPrint; }
            set
            {
                if (ConfigFileUtility.SetValue("PayoffFactureAfterPrint", value))
                {
                    _payoffFactureAfterPrint = value;
                }
            }
        }

        /// <summary>
        /// The lock flag and the three ConsoleServiceKindService* flags after it are written
        /// separately. Setting the lock does not stop those flags, or ServiceKind, from being
        /// assigned through these properties.
        /// </summary>
        public static bool ConsoleServiceKindIsLocked
        {
            get { return _consoleServiceKindIsLocked; }
            set
            {
                if (ConfigFileUtility.SetValue("ConsoleServiceKindIsLocked", value))
                {
                    _consoleServiceKindIsLocked = value;
                }
            }
        }

        public static bool ConsoleServiceKindService0
        {
            get { return _consoleServiceKindService0; }
            set
            {
                if (ConfigFileUtility.SetValue("ConsoleServiceKindService0", value))
                {
                    _consoleServiceKindService0 = value;
                }
            }
        }

        public static bool ConsoleServiceKindService1
        {
            get { return _consoleServiceKindService1; }
            set
            {
                if (ConfigFileUtility.SetValue("ConsoleServiceKindService1", value))
                {
                    _consoleServiceKindService1 = value;
                }
            }
        }

        public static bool ConsoleServiceKindService2
        {
            get { return _consoleServiceKindService2; }
            set
            {
                if (ConfigFileUtility.SetValue("ConsoleServiceKindService2", value))
                {
                    _consoleServiceKindService2 = value;
                }
            }
        }

        /// <summary>
        /// FingerPrintIsEnable and ChangeMemberByFingerPrint are separate keys. Enabling member
        /// change by fingerprint does not turn this flag on.
        /// </summary>
        public static bool FingerPrintIsEnable
        {
            get { return _fingerPrintIsEnable; }
            set
            {
                if (ConfigFileUtility.SetValue("FingerPrintIsEnable", value))
                {
                    _fingerPrintIsEnable = value;
                }
            }
        }

        public static bool OnlineKioskSaveNotPayOff
        {
            get { return _onlineKioskSaveNotPayOff; }
            set
            {
                if (ConfigFileUtility.SetValue("OnlineKioskSaveNotPayOff", value))
                {
                    _onlineKioskSaveNotPayOff = value;
                }
            }
        }

        public static bool ChangeMemberByFingerPrint
        {
            get { return _changeMemberByFingerPrint; }
            set
            {
                if (ConfigFileUtility.SetValue("ChangeMemberByFingerPrint", value))
                {
                    _changeMemberByFingerPrint = value;
                }
            }
        }

        /// <summary>
        /// The active flag and the two interval settings below are written independently; switching
        /// the monitor off keeps the stored intervals.
        /// </summary>
        public static bool CustomerMonitorIsActive
        {
            get { return _customerMonitorIsActive; }
            set
            {
                if (ConfigFileUtility.SetValue("CustomerMonitorIsActive", value))
                {
                    _customerMonitorIsActive = value;
                }
            }
        }

        /// <summary>
        /// The interval is a raw int with no range check, so zero or negative values reach SetValue
        /// unchanged.
        /// </summary>
        public static int CustomerMonitorSlideShowInterval
        {
            get { return _customerMonitorSlideShowInterval; }
            set
            {
                if (ConfigFileUtility.SetValue("CustomerMonitorSlideShowInterval", value))
                {
                    _customerMonitorSlideShowInterval = value;
                }
            }
        }

        /// <summary>
        /// This interval is independent of CustomerMonitorSlideShowInterval; assigning one does not
        /// change the other.
        /// </summary>
        public static int CustomerMonitorHideOrderInterval
        {
            get { return _customerMonitorHideOrderInterval; }
            set
            {
                if (ConfigFileUtility.SetValue("CustomerMonitorHideOrderInterval", value))
                {
                    _customerMonitorHideOrderInterval = value;
                }
            }
        }

        /// <summary>
        /// Zero or negative day counts are not rejected here. Example: StoreBackupDaysCount = 7
        /// caches 7 only after SetValue("StoreBackupDaysCount", 7) returns true.
        /// </summary>
        public static int StoreBackupDaysCount
        {
            get { return _storeBackupDaysCount; }
            set
            {
                if (ConfigFileUtility.SetValue("StoreBackupDaysCount", value))
                {
                    _storeBackupDaysCount = value;
                }
            }
        }
        #endregion Properties
    }

    #endregion CurrentSettings Class
}
