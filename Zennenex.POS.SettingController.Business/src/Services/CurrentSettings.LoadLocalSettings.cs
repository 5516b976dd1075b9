/*
 * Fills the static backing fields of CurrentSettings from the local configuration file through
 * ConfigFileUtility, with a fallback value for every key the call passes one for. Most values are
 * copied as read. A few are interpreted further: text keys become enum values, the supervisor
 * service scope is checked and reset if malformed, and the database and server names are parsed
 * out of ConnectionString. Reading order matters in two places. The customer printer choice needs
 * _useMultipleCustomerPrinters first, and the WPF font size defaults need the monitor size first.
 * Connection-string parsing failures are swallowed so that loading continues.
 */
using KnownObjects;
using Ralnozo;
using Zennenex.Infrastructure;
using Zennenex.Infrastructure.Enums;
using Zennenex.POS.Model;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.POS.SettingController.Data;
using Zennenex.Utility;
using System;
using System.Data.SqlClient;

namespace Zennenex.POS.SettingController.Business.Services
{
    public static partial class CurrentSettings
    {
        /// <summary>
        /// Reads every local setting in one pass, overwriting any earlier values, so calling it
        /// again reloads the configuration. Properties of CurrentSettings that read these fields
        /// only reflect the file after this has run. Each call also replaces the customerDisplay
        /// instance and calls the CallerIdSettings and AccountingSettings loaders part-way through.
        /// </summary>
        public static void LoadLocalSettings()
        {
            // The "--/--/--" fallback is the text kept when the key is missing.
            _zennenexReleaseDate = ConfigFileUtility.GetStringValue("AppRealizeDate", "--/--/--");
            _leftMargin = ConfigFileUtility.GetIntValue("LeftMargin", 0);
            // Print and report scale are floats with a fallback of 1, and the left margin falls
            // back to 0.
            _printScale = ConfigFileUtility.GetFloatValue("PrintScale", 1);
            _reportScale = ConfigFileUtility.GetFloatValue("ReportScale", 1);
            _printFactureCount = ConfigFileUtility.GetIntValue("PrintFactureCount", 1);
            // Three printer-name lists are read under keys numbered 0 to 2. Each falls back to an
            // empty string when absent.
            _facture0_PrinterNames = ConfigFileUtility.GetStringValue("Facture0_PrinterNames", "");
            _facture1_PrinterNames = ConfigFileUtility.GetStringValue("Facture1_PrinterNames", "");
            _facture2_PrinterNames = ConfigFileUtility.GetStringValue("Facture2_PrinterNames", "");
            // Boolean flags from here on pass an explicit fallback. The value in the call is what
            // the field holds when the key is not in the file.
            _customOrder = ConfigFileUtility.GetBoolValue("CustomOrder", false);
            _saveServiceKind = ConfigFileUtility.GetBoolValue("SaveServiceKind", false);
            _isBackgroundImageDefault = ConfigFileUtility.GetBoolValue("IsBackgroundImageDefault", true);
            _backgroundImage = ConfigFileUtility.GetStringValue("BackgroundImage", string.Empty);
            _openDrawerCommand = ConfigFileUtility.GetStringValue("OpenDrawerCommand", string.Empty);
            _allOrderPrinterName = ConfigFileUtility.GetStringValue("AllOrderPrinterName", string.Empty);
            _autoCreateFacture = ConfigFileUtility.GetBoolValue("AutoCreateFacture", false);
            _barcodePortNumber = ConfigFileUtility.GetIntValue("BarcodePortNumber", 0);
            _barcodeDefaultUse = ConfigFileUtility.GetIntValue("BarcodeDefaultUse", 0);
            _mustConnectToRRM = ConfigFileUtility.GetBoolValue("MustConnectToRRM", false);
            // The three service names fall back to fixed literal texts. The keys use the same 0,
            // 1, 2 suffixes as the per-service flags further down, such as
            // PrintFactureAfterSaveService0 to 2.
            _serviceName0 = ConfigFileUtility.GetStringValue("ServiceName0", "داخلی");
            _serviceName1 = ConfigFileUtility.GetStringValue("ServiceName1", "بسته بندی");
            _serviceName2 = ConfigFileUtility.GetStringValue("ServiceName2", "ارسال");
            _isSettingsReadOnly = ConfigFileUtility.GetBoolValue("IsSettingsReadOnly", false);
            _payoffVersion = ConfigFileUtility.GetBoolValue("PayoffVersion", true);
            _payoffAlert = ConfigFileUtility.GetBoolValue("PayoffAlert", false);
            _showLastOrderOfMember = ConfigFileUtility.GetBoolValue("ShowLastOrderOfMember", false);
            _setDeliveredAtSaveTime = ConfigFileUtility.GetBoolValue("SetDeliveredAtSaveTime", true);
            _showFavoritesOfMember = ConfigFileUtility.GetBoolValue("ShowFavoritesOfMember", false);
            _mustPrintAddress = ConfigFileUtility.GetBoolValue("MustPrintAddress", false);
            _printDuplicateWareMixOrder = ConfigFileUtility.GetBoolValue("PrintDuplicateWareMixOrder", true);
            _printFactureAfterDeliver = ConfigFileUtility.GetBoolValue("PrintFactureAfterDeliver", false);
            _restaurantCollectionName = ConfigFileUtility.GetStringValue("RestaurantCollectionName", "");
            _cardReaderPort = ConfigFileUtility.GetStringValue("CardReaderPort", "");
            _isTouchScreen = ConfigFileUtility.GetBoolValue("IsTouchScreen", false);
            _printFactureAfterSave = ConfigFileUtility.GetBoolValue("PrintFactureAfterSave", false);
            // Per-service print-after-save flags, one for each of the numbered services 0 to 2,
            // all off by default.
            _printFactureAfterSaveService0 = ConfigFileUtility.GetBoolValue("PrintFactureAfterSaveService0", false);
            _printFactureAfterSaveService1 = ConfigFileUtility.GetBoolValue("PrintFactureAfterSaveService1", false);
            _printFactureAfterSaveService2 = ConfigFileUtility.GetBoolValue("PrintFactureAfterSaveService2", false);
            _lockIP = ConfigFileUtility.GetStringValue("LockIP", "127.0.0.1");
            _checkItemMinimumQuantity = ConfigFileUtility.GetBoolValue("CheckItemMinimumQuantity", false);
            _showDebitFacturePriceOfMember = ConfigFileUtility.GetBoolValue("ShowDebitFacturePriceOfMember", false);
            // DefaultSaloonId falls back to 1 rather than 0, unlike most integer keys here.
            _defaultSaloonId = ConfigFileUtility.GetIntValue("DefaultSaloonId", 1);
            _selectDeliveryServiceAfterSelectMember = ConfigFileUtility.GetBoolValue("SelectDeliveryServiceAfterSelectMember", false);
            _showFeeInConsole = ConfigFileUtility.GetBoolValue("ShowFeeInConsole", false);
            // The backups path has a literal fallback. The same literal is applied again below
            // when the value read is empty.
            _backupsPath = ConfigFileUtility.GetStringValue("BackupsPath", @"c:\Database Backups");
            _virtualKeyboard = ConfigFileUtility.GetBoolValue("VirtualKeyboard", true);
            // These calls use the one-argument GetBoolValue overload. The result for a missing key
            // is whatever that overload falls back to, not a value given here.
            _printOrder = ConfigFileUtility.GetBoolValue("PrintOrder");
            _printOrderKitchenService0 = ConfigFileUtility.GetBoolValue("PrintOrderKitchenService0");
            _printOrderKitchenService1 = ConfigFileUtility.GetBoolValue("PrintOrderKitchenService1");
            _printOrderKitchenService2 = ConfigFileUtility.GetBoolValue("PrintOrderKitchenService2");
            _setDeliveredToSaloon = ConfigFileUtility.GetBoolValue("SetDeliveredToSaloon", false);
            _mifarePortNumber = ConfigFileUtility.GetIntValue("MifarePortNumber", 0);
            _isBarcodeActive = ConfigFileUtility.GetBoolValue("IsBarcodeActive", false);
            _showPayOffService0 = ConfigFileUtility.GetBoolValue("ShowPayOffService0", false);
            _showPayOffService1 = ConfigFileUtility.GetBoolValue("ShowPayOffService1", false);
            _showPayOffService2 = ConfigFileUtility.GetBoolValue("ShowPayOffService2", false);
            _selectServiceType = ConfigFileUtility.GetBoolValue("SelectServiceType", false);
            _isOnlineEnable = ConfigFileUtility.GetBoolValue("IsOnlineEnable", false);
            // StationId falls back to 0 when the key is absent.
            _stationId = ConfigFileUtility.GetIntValue("StationId", 0);
            _receiveOnlineInfoRunTime = ConfigFileUtility.GetBoolValue("ReceiveOnlineInfoRunTime", false);
            _useTip = ConfigFileUtility.GetBoolValue("UseTip", false);
            _isBarcodeActive = ConfigFileUtility.GetBoolValue("IsBarcodeActive", false);
            _isBarcodeActive = ConfigFileUtility.GetBoolValue("IsBarcodeActive", false);
            // Pay-off tab, paid-off limit and bank POS selections are integers that fall back to
            // 0.
            _defaultPayOffTab = ConfigFileUtility.GetIntValue("DefaultPayOffTab", 0);
            _defaultPaidOffLimit = ConfigFileUtility.GetIntValue("DefaultPaidOffLimit", 0);
            _defaultBankPOS = ConfigFileUtility.GetIntValue("DefaultBankPOS", 0);
            _barcodeDiscount = ConfigFileUtility.GetIntValue("BarcodeDiscount", 0);
            // The key is read as "BarcodeShopeCode", spelled exactly as written, so the config
            // entry must use that spelling to be picked up. It falls back to "000".
            _barcodeShopCode = ConfigFileUtility.GetStringValue("BarcodeShopeCode", "000");
            // Reverse print colour flags, one each for saloon, package and delivery orders, all
            // off by default.
            _reverseOrderPrintColorForSaloon = ConfigFileUtility.GetBoolValue("ReverseOrderPrintColorForSaloon", false);
            _reverseOrderPrintColorForPackage = ConfigFileUtility.GetBoolValue("ReverseOrderPrintColorForPackage", false);
            _reverseOrderPrintColorForDelivery = ConfigFileUtility.GetBoolValue("ReverseOrderPrintColorForDelivery", false);
            _paidOffLimit = ConfigFileUtility.GetBoolValue("PaidOffLimit", false);
            _defaultDriverId = ConfigFileUtility.GetIntValue("DefaultDriverId", 0);
            _mlmUserName = ConfigFileUtility.GetStringValue("MLMUserName", "");
            _mlmPassword = ConfigFileUtility.GetStringValue("MLMPassword", "");
            _checkForUpdates = ConfigFileUtility.GetBoolValue("CheckForUpdates", false);
            // The saloon zoom value is read as a double with GetDoubleValue, unlike the float
            // theme sizes, and falls back to 1.0.
            _saloonZoomValue = ConfigFileUtility.GetDoubleValue("SaloonZoomValue", 1.0);
            
            // Theme font names fall back to the constants in UIDefaultSettings, so a file without
            // theme keys gets the built-in theme.
            _themeFontNameCategory = ConfigFileUtility.GetStringValue("ThemeFontNameCategory", UIDefaultSettings.ThemeFontNameCategory);
            _themeFontNameWare = ConfigFileUtility.GetStringValue("ThemeFontNameWare", UIDefaultSettings.ThemeFontNameWare);
            _themeFontNameFunctional = ConfigFileUtility.GetStringValue("ThemeFontNameFunctional", UIDefaultSettings.ThemeFontNameFunctional);
            _themeFontNameFunctionalSmall = ConfigFileUtility.GetStringValue("ThemeFontNameFunctionalSmall", UIDefaultSettings.ThemeFontNameFunctionalSmall);
            // Font sizes are floats, each defaulting to the matching UIDefaultSettings size.
            _themeFontSizeCategory = ConfigFileUtility.GetFloatValue("ThemeFontSizeCategory", UIDefaultSettings.ThemeFontSizeCategory);
            _themeFontSizeWare = ConfigFileUtility.GetFloatValue("ThemeFontSizeWare", UIDefaultSettings.ThemeFontSizeWare);
            _themeFontSizeFunctional = ConfigFileUtility.GetFloatValue("ThemeFontSizeFunctional", UIDefaultSettings.ThemeFontSizeFunctional);
            _themeFontSizeFunctionalSmall = ConfigFileUtility.GetFloatValue("ThemeFontSizeFunctionalSmall", UIDefaultSettings.ThemeFontSizeFunctionalSmall);
            // Colours are kept as text. The UIDefaultSettings default is turned into the same text
            // form with ColorHelper.ToStringColor, so stored and default values share one format.
            _themeNormalBackColorCategory = ConfigFileUtility.GetStringValue("ThemeNormalBackColorCategory", ColorHelper.ToStringColor(UIDefaultSettings.ThemeNormalBackColorCategory));
            _themeNormalBackColorWare = ConfigFileUtility.GetStringValue("ThemeNormalBackColorWare", ColorHelper.ToStringColor(UIDefaultSettings.ThemeNormalBackColorWare));
            _themeNormalBackColorFunctional = ConfigFileUtility.GetStringValue("ThemeNormalBackColorFunctional", ColorHelper.ToStringColor(UIDefaultSettings.ThemeNormalBackColorFunctional));
            _themeNormalBackColorFunctionalSmall = ConfigFileUtility.GetStringValue("ThemeNormalBackColorFunctionalSmall", ColorHelper.ToStringColor(UIDefaultSettings.ThemeNormalBackColorFunctionalSmall));
            // These keys contain "Disabledl" exactly as written, and the config entries must match
            // that spelling.
            _themeDisabledlForeColorCategory = ConfigFileUtility.GetStringValue("ThemeDisabledlForeColorCategory", ColorHelper.ToStringColor(UIDefaultSettings.ThemeDisabledlForeColorCategory));
            _themeDisabledlForeColorWare = ConfigFileUtility.GetStringValue("ThemeDisabledlForeColorWare", ColorHelper.ToStringColor(UIDefaultSettings.ThemeDisabledlForeColorWare));
            _themeDisabledlForeColorFunctional = ConfigFileUtility.GetStringValue("ThemeDisabledlForeColorFunctional", ColorHelper.ToStringColor(UIDefaultSettings.ThemeDisabledlForeColorFunctional));
            _themeDisabledlForeColorFunctionalSmall = ConfigFileUtility.GetStringValue("ThemeDisabledlForeColorFunctionalSmall", ColorHelper.ToStringColor(UIDefaultSettings.ThemeDisabledlForeColorFunctionalSmall));
            // Selected background colours per UI group, read and defaulted the same way as the
            // normal colours above.
            _themeSelectedBackColorCategory = ConfigFileUtility.GetStringValue("ThemeSelectedBackColorCategory", ColorHelper.ToStringColor(UIDefaultSettings.ThemeSelectedBackColorCategory));
            _themeSelectedBackColorWare = ConfigFileUtility.GetStringValue("ThemeSelectedBackColorWare", ColorHelper.ToStringColor(UIDefaultSettings.ThemeSelectedBackColorWare));
            _themeSelectedBackColorFunctional = ConfigFileUtility.GetStringValue("ThemeSelectedBackColorFunctional", ColorHelper.ToStringColor(UIDefaultSettings.ThemeSelectedBackColorFunctional));
            _themeSelectedBackColorFunctionalSmall = ConfigFileUtility.GetStringValue("ThemeSelectedBackColorFunctionalSmall", ColorHelper.ToStringColor(UIDefaultSettings.ThemeSelectedBackColorFunctionalSmall));
            // Normal foreground colours per UI group. This closes the colour block for the four
            // groups: Category, Ware, Functional and FunctionalSmall.
            _themeNormalForeColorCategory = ConfigFileUtility.GetStringValue("ThemeNormalForeColorCategory", ColorHelper.ToStringColor(UIDefaultSettings.ThemeNormalForeColorCategory));
            _themeNormalForeColorWare = ConfigFileUtility.GetStringValue("ThemeNormalForeColorWare", ColorHelper.ToStringColor(UIDefaultSettings.ThemeNormalForeColorWare));
            _themeNormalForeColorFunctional = ConfigFileUtility.GetStringValue("ThemeNormalForeColorFunctional", ColorHelper.ToStringColor(UIDefaultSettings.ThemeNormalForeColorFunctional));
            _themeNormalForeColorFunctionalSmall = ConfigFileUtility.GetStringValue("ThemeNormalForeColorFunctionalSmall", ColorHelper.ToStringColor(UIDefaultSettings.ThemeNormalForeColorFunctionalSmall));
            // GetStringValue can still return an empty string when the key exists with no value.
            // That case is reset to the literal path here, written through the BackupsPath
            // property rather than the field.
            if (string.IsNullOrEmpty(BackupsPath))
                BackupsPath = @"c:\Database Backups";

            //incase of none exists database connection string we can't use the next functions and it makes the system unable to start
            try
            {
                // Assigning ConnectionString makes SqlConnection parse it without opening a
                // connection, and a malformed string throws, which the empty catch absorbs. For
                // "Data Source=srv\inst;Initial Catalog=Pos", DatabaseName becomes "srv\inst.Pos".
                SqlConnection conn = new SqlConnection();
                conn.ConnectionString = ConnectionString;
                // If parsing throws, this line is skipped and DatabaseName keeps whatever value it
                // had before.
                DatabaseName = conn.DataSource + "." + conn.Database;
            }
            catch { }
            string consoleType;
            // The comparison is case-insensitive through ToLower. Only "supervisor" gives the
            // Supervisor mode, and the "Cashier" default or any other text gives Normal.
            consoleType = ConfigFileUtility.GetStringValue("ConsoleType", "Cashier");
            if (consoleType.ToLower() == "supervisor")
                _consoleType = ConsoleType.Supervisor;
            else
                _consoleType = ConsoleType.Normal;

            string printMode;
            // Only "monocolormode", in any letter case, selects MonoColor. The empty default and
            // any unknown text fall to PolyColor.
            printMode = ConfigFileUtility.GetStringValue("PrintMode", "");
            if (printMode.ToLower() == "monocolormode")
                _printMode = PrintMode.MonoColor;
            else
                _printMode = PrintMode.PolyColor;

            string cardReaderType;
            // The value is lower-cased once here. "wbt2000" selects WBT2000, while "keyboard",
            // empty or any other text all end up as Keyboard. The result is written through the
            // CardReaderType property.
            cardReaderType = ConfigFileUtility.GetStringValue("CardReaderType", "").ToLower();
            if (cardReaderType == "keyboard")
                CardReaderType = CardReaderType.Keyboard;
            else if (cardReaderType == "wbt2000")
                CardReaderType = CardReaderType.WBT2000;
            else CardReaderType = CardReaderType.Keyboard;

            // Port and connected flag are read first because both feed the CustomerDisplay
            // constructor below.
            _customerDisplayPort = ConfigFileUtility.GetIntValue("CustomerDisplayPort", 0);
            _isCustomerDisplayConnected = ConfigFileUtility.GetBoolValue("IsCustomerDisplayConnected", false);
            // The port is narrowed to byte. In the default unchecked context, values above 255
            // wrap, so 257 becomes 1. A new CustomerDisplay replaces the previous one on every
            // call.
            customerDisplay = new CustomerDisplay((byte)_customerDisplayPort, _isCustomerDisplayConnected);

            // Scale reading: an on/off flag plus integer port and type, both defaulting to 0.
            _isReadFromScale = ConfigFileUtility.GetBoolValue("ReadFromScale", false);
            _scalePort = ConfigFileUtility.GetIntValue("ScalePort", 0);
            _scaleType = ConfigFileUtility.GetIntValue("ScaleType", 0);
            _isBarcodeScannerActive = ConfigFileUtility.GetBoolValue("IsBarcodeScannerActive", false);
            _savePresentMemberInfo = ConfigFileUtility.GetBoolValue("SavePresentMemberInfo", false);
            _payOffPresentMemberInfo = ConfigFileUtility.GetBoolValue("PayOffPresentMemberInfo", false);
            _presentMemberShowMarketerId = ConfigFileUtility.GetBoolValue("PresentMemberShowMarketerId", false);
            _showManageCourier = ConfigFileUtility.GetBoolValue("ShowManageCourier", false);
            _isConsoleFullScreen = ConfigFileUtility.GetBoolValue("IsConsoleFullScreen", false);
            // The integer is cast straight to the enum with no range check, so any number in the
            // file is accepted even if it is not a defined ScreenSize. The result is read later by
            // the WPF font size defaults.
            _monitorSize = (ScreenSize)(ConfigFileUtility.GetIntValue("MonitorSize", (int)ScreenSize.B15_Inch));
            // ServiceKind and RestaurantType below are stored as integers and cast to their enums
            // the same unchecked way. Their defaults are BothNormalAndTelephonic and FastFood.
            _serviceKind = (ConsoleMode)(ConfigFileUtility.GetIntValue("ServiceKind", (int)ConsoleMode.BothNormalAndTelephonic));
            _isCheckedDeliveryMode = ConfigFileUtility.GetBoolValue("IsCheckedDeliveryMode", true);
            _isCheckedSaloonMode = ConfigFileUtility.GetBoolValue("IsCheckedSaloonMode", true);
            _isCheckedFastFoodMode = ConfigFileUtility.GetBoolValue("IsCheckedFastFoodMode", true);
            _restaurantType = (RestaurantType)(ConfigFileUtility.GetIntValue("RestaurantType", (int)RestaurantType.FastFood));
            // The barcode layouts are taken as text with literal defaults and are not checked
            // here.
            _barcodeFormat = ConfigFileUtility.GetStringValue("BarcodeFormat", "21ccccchhhhhf");
            _barcodeQuantityFormat = ConfigFileUtility.GetStringValue("BarcodeQuantityFormat", "29ccccchhhhhf");
            _presentMemberForceSave = ConfigFileUtility.GetBoolValue("PresentMemberForceSave");
            _presentMemberForceSaveName = ConfigFileUtility.GetBoolValue("PresentMemberForceSaveName");
            _presentMemberForceSaveTitle = ConfigFileUtility.GetBoolValue("PresentMemberForceSaveTitle");
            _presentMemberForceSaveRegion = ConfigFileUtility.GetBoolValue("PresentMemberForceSaveRegion");
            _checkForLanguage = ConfigFileUtility.GetBoolValue("CheckForLanguage");
            _enableKioskAPI = ConfigFileUtility.GetBoolValue("EnableKioskAPI");
            // The kiosk API port is kept as a string, unlike the integer device ports above.
            _kioskAPIPort = ConfigFileUtility.GetStringValue("KioskAPIPort", "1236");
            _mergeFactureContainer = ConfigFileUtility.GetBoolValue("MergeFactureContainer", true);
            _pDAUsedCustomInvoice = ConfigFileUtility.GetBoolValue("PDAUsedCustomInvoice");
            _pDADefaultPrintPath = ConfigFileUtility.GetStringValue("PDADefaultPrintPath", @"C:\ZennenexPDA");
            // The scope text is expected as single characters separated by commas, as in the
            // default. It is checked by the loop below.
            _supervisorServiceScope = ConfigFileUtility.GetStringValue("SupervisorServiceScope", "0,1,2");
            // i is declared at method level because both the validation loop and the server-name
            // loop reuse it.
            int i = 0;

            //validation of supervisor service scope
            for (i = 0; i <= (_supervisorServiceScope.Length - 1); i++)
            {
                // Even positions must hold a character that converts to an integer, and odd
                // positions must hold a comma. "0,1,2" and "0,1," pass. "10,2" fails at index 1
                // because '0' is not a comma, and "0;1" fails at index 1 on ';'. An empty string
                // skips the loop and stays empty.
                if ((i % 2) == 0)
                {
                    try
                    {
                        // The converted number is discarded. The call only serves to throw on a
                        // non-digit character such as 'a' or a space.
                        Convert.ToInt32(_supervisorServiceScope[i].ToString());
                    }
                    catch
                    {
                        // Any bad even-position character restores the default "0,1,2" and stops
                        // checking.
                        _supervisorServiceScope = "0,1,2";
                        break;
                    }

                }
                // Odd positions must be exactly ','. A multi-digit entry therefore fails here,
                // because its second digit lands on an odd index.
                if ((i % 2) == 1)
                {
                    // Any other separator also resets the scope to "0,1,2" and ends the loop.
                    if (_supervisorServiceScope[i] != ',')
                    {
                        _supervisorServiceScope = "0,1,2";
                        break;
                    }
                }
            }
            //calculate the server name
            try
            {
                // serverName stays empty when no "data source" part is found, for example when the
                // string uses "Server=" or puts spaces around the key.
                string serverName = "";
                // Parts are split on ';' and then on '=', and the key is compared lower-cased and
                // exactly. If several parts match, the last one wins.
                string[] conStrParams = ConnectionString.Split(';');
                for (i = 0; i < conStrParams.Length; i++)
                {
                    if (conStrParams[i].Split('=')[0].ToLower() == "data source")
                    {
                        // A matching part without '=' makes index 1 out of range. A null
                        // ConnectionString fails at Split above. Both land in the catch below,
                        // which leaves _serverName and the addresses unchanged.
                        serverName = conStrParams[i].Split('=')[1];
                        // Only the host before a backslash is kept, which drops the instance name.
                        // "(local)\SQLEXPRESS" becomes "(local)" here and then "localhost" below.
                        serverName = serverName.Split('\\')[0];
                        if (serverName.ToLower() == "(local)")
                            serverName = "localhost";
                    }
                }
                // The addresses are built as plain http on port 8000 with the same path, so sender
                // and server address are identical. An empty server name leaves the host part
                // empty.
                _serverName = serverName;
                _notificationServiceServerAddress = "http://" + _serverName + ":8000/NotificationService/Server";
                _notificationServiceSenderAddress = "http://" + _serverName + ":8000/NotificationService/Server";
            }
            catch { _automaticallyReloadActive = false; }

            // The mixed order print setting is kept as raw text, with an empty default.
            _mixedOrderPrint = ConfigFileUtility.GetStringValue("MixedOrderPrint", "");
            _discardMemberSpecificMenu = ConfigFileUtility.GetBoolValue("DiscardMemberSpecificMenu");
            // The waiter menu id and the default menu id further down both fall back to 1.
            _sWaiterMenuId = ConfigFileUtility.GetIntValue("SWaiterMenuId", 1);
            _callCenterShowInTouchScreenConsole = ConfigFileUtility.GetBoolValue("CallCenterShowInTouchScreenConsole");
            _callCenterPrintOrderAfterAdd = ConfigFileUtility.GetBoolValue("CallCenterPrintOrderAfterAdd");
            _callCenterPrintOrderAfterEdit = ConfigFileUtility.GetBoolValue("CallCenterPrintOrderAfterEdit");
            _callCenterPrintOrderAfterDelete = ConfigFileUtility.GetBoolValue("CallCenterPrintOrderAfterDelete");
            _memberDescriptionBoardShowDiscountGroupRemainingShares = ConfigFileUtility.GetBoolValue("MemberDescriptionBoardShowDiscountGroupRemainingShares");
            // Search by id, name, phone and mobile default to on. National-code search uses the
            // one-argument overload's fallback.
            _searchMemberById = ConfigFileUtility.GetBoolValue("SearchMemberById", true);
            _searchMemberByName = ConfigFileUtility.GetBoolValue("SearchMemberByName", true);
            _searchMemberByTell = ConfigFileUtility.GetBoolValue("SearchMemberByTell", true);
            _searchMemberByMobile = ConfigFileUtility.GetBoolValue("SearchMemberByMobile", true);
            _searchMemberByNationalCode = ConfigFileUtility.GetBoolValue("SearchMemberByNationalCode");
            _isMemberAddressRequired = ConfigFileUtility.GetBoolValue("IsMemberAddressRequired", true);
            // The default member region id is 0 when the key is absent.
            _memberDefaultRegionId = ConfigFileUtility.GetIntValue("MemberDefaultRegionId", 0);
            _payoffFactureAfterPrint = ConfigFileUtility.GetBoolValue("PayoffFactureAfterPrint");
            _sMenuShowInTouchScreenConsole = ConfigFileUtility.GetBoolValue("SMenuShowInTouchScreenConsole");
            _showPrintCountInConsole = ConfigFileUtility.GetBoolValue("ShowPrintCountInConsole");
            _connectToBankPos = ConfigFileUtility.GetBoolValue("ConnectToBankPos");
            _memberDescriptionBoardIsActive = ConfigFileUtility.GetBoolValue("MemberDescriptionBoardIsActive", true);
            _consoleServiceKindIsLocked = ConfigFileUtility.GetBoolValue("ConsoleServiceKindIsLocked");
            _consoleServiceKindService0 = ConfigFileUtility.GetBoolValue("ConsoleServiceKindService0");
            _consoleServiceKindService1 = ConfigFileUtility.GetBoolValue("ConsoleServiceKindService1");
            _consoleServiceKindService2 = ConfigFileUtility.GetBoolValue("ConsoleServiceKindService2");
            _useSpecificMenu = ConfigFileUtility.GetBoolValue("UseSpecificMenu");
            _defaultMenuId = ConfigFileUtility.GetIntValue("DefaultMenuId", 1);
            // The last backup date is kept as raw text, with no parsing or validation.
            _lastBackUpDate = ConfigFileUtility.GetStringValue("LastBackUpDate", "");
            _fingerPrintIsEnable = ConfigFileUtility.GetBoolValue("FingerPrintIsEnable");
            _onlineKioskSaveNotPayOff = ConfigFileUtility.GetBoolValue("OnlineKioskSaveNotPayOff");
            _changeMemberByFingerPrint = ConfigFileUtility.GetBoolValue("ChangeMemberByFingerPrint");
            _customerMonitorIsActive = ConfigFileUtility.GetBoolValue("CustomerMonitorIsActive");
            // Customer monitor slide and hide intervals fall back to 10 and 30, and the backup
            // retention count falls back to 30.
            _customerMonitorSlideShowInterval = ConfigFileUtility.GetIntValue("CustomerMonitorSlideShowInterval", 10);
            _customerMonitorHideOrderInterval = ConfigFileUtility.GetIntValue("CustomerMonitorHideOrderInterval", 30);
            _storeBackupDaysCount = ConfigFileUtility.GetIntValue("StoreBackupDaysCount", 30);
            _searchMemberByNameWithPartial = ConfigFileUtility.GetBoolValue("SearchMemberByNameWithPartial");
            // Label printer flags, one for each numbered service 0 to 2, plus a printer name that
            // defaults to empty.
            _labelPrinterIsActive = ConfigFileUtility.GetBoolValue("LabelPrinterIsActive");
            _labelPrinterIsActiveForService0 = ConfigFileUtility.GetBoolValue("LabelPrinterIsActiveForService0");
            _labelPrinterIsActiveForService1 = ConfigFileUtility.GetBoolValue("LabelPrinterIsActiveForService1");
            _labelPrinterIsActiveForService2 = ConfigFileUtility.GetBoolValue("LabelPrinterIsActiveForService2");
            _labelPrinterPrintAfterOrder = ConfigFileUtility.GetBoolValue("LabelPrinterPrintAfterOrder");
            _labelPrinterName = ConfigFileUtility.GetStringValue("LabelPrinterName", "");
            // Deleting invoices and skipping the date check are off by default. Both saloon view
            // flags are on, and the default table category is 1.
            _allowDeleteFacture = ConfigFileUtility.GetBoolValue("AllowDeleteFacture", false);
            _discardDateCheck = ConfigFileUtility.GetBoolValue("DiscardDateCheck", false);
            _saloonViewIsEnable = ConfigFileUtility.GetBoolValue("SaloonViewIsEnable", true);
            _saloonViewShowTableCategories = ConfigFileUtility.GetBoolValue("SaloonViewShowTableCategories", true);
            _saloonViewDefaultTableCategoryId = ConfigFileUtility.GetIntValue("SaloonViewDefaultTableCategoryId", 1);
            // This flag must be read before the derived picks below, because it decides which
            // printer set they copy from.
            _useMultipleCustomerPrinters = ConfigFileUtility.GetBoolValue("UseMultipleCustomerPrinters", false);
            _onePrinterSetCustomInvoice = ConfigFileUtility.GetBoolValue("OnePrinterSetCustomInvoice", false);
            _multiplePrinterSetsCustomInvoice1 = ConfigFileUtility.GetBoolValue("MultiplePrinterSetsCustomInvoice1", false);
            _multiplePrinterSetsCustomInvoice2 = ConfigFileUtility.GetBoolValue("MultiplePrinterSetsCustomInvoice2", false);
            _onePrinterSetAddresses = ConfigFileUtility.GetStringValue("OnePrinterSetAddresses", "");
            _multiplePrinterSetAddresses1 = ConfigFileUtility.GetStringValue("MultiplePrinterSetAddresses1", "");
            _multiplePrinterSetAddresses2 = ConfigFileUtility.GetStringValue("MultiplePrinterSetAddresses2", "");
            // In single-printer mode the "OnePrinterSet" values are used, and otherwise printer
            // set 1. Set 2's flag and addresses are loaded into fields but not chosen here. With
            // UseMultipleCustomerPrinters false and OnePrinterSetAddresses "A", _invoicePrinters
            // becomes "A".
            _customInvoice = !_useMultipleCustomerPrinters ? _onePrinterSetCustomInvoice : _multiplePrinterSetsCustomInvoice1;
            _invoicePrinters = !_useMultipleCustomerPrinters ? _onePrinterSetAddresses : _multiplePrinterSetAddresses1;
            // Short-circuit OR: single-printer mode always yields true without reading the key.
            // Multiple-printer mode reads "DefaultPrinterIs8cm", spelled with a lower-case "cm",
            // which defaults to true.
            _defaultPrinterIs8Cm = !_useMultipleCustomerPrinters || ConfigFileUtility.GetBoolValue("DefaultPrinterIs8cm", true);
            _searchMemberByCard = ConfigFileUtility.GetBoolValue("SearchMemberByCard", false);

            // Caller-id and accounting values are loaded by their own classes at this point in the
            // sequence, after the customer printer choice and before the WPF theme values.
            CallerIdSettings.LoadSettings();
            AccountingSettings.LoadAccountingSettings();

            //WPF
            _wpfThemeFontNameCategory = ConfigFileUtility.GetStringValue("WpfThemeFontNameCategory", UIDefaultSettings.WpfThemeFontNameCategory);
            // WPF theme font names for each screen area, each defaulting to the matching
            // UIDefaultSettings name.
            _wpfThemeFontNameWare = ConfigFileUtility.GetStringValue("WpfThemeFontNameWare", UIDefaultSettings.WpfThemeFontNameWare);
            _wpfThemeFontNameOrderHeader = ConfigFileUtility.GetStringValue("WpfThemeFontNameOrderHeader", UIDefaultSettings.WpfThemeFontNameOrderHeader);
            _wpfThemeFontNameOrderItems = ConfigFileUtility.GetStringValue("WpfThemeFontNameOrderItems", UIDefaultSettings.WpfThemeFontNameOrderItems);
            _wpfThemeFontNameHeaderOrderItems = ConfigFileUtility.GetStringValue("WpfThemeFontNameHeaderOrderItems", UIDefaultSettings.WpfThemeFontNameHeaderOrderItems);
            _wpfThemeFontNameOrderDescription = ConfigFileUtility.GetStringValue("WpfThemeFontNameOrderDescription", UIDefaultSettings.WpfThemeFontNameOrderDescription);
            _wpfThemeFontNameOrderDetails = ConfigFileUtility.GetStringValue("WpfThemeFontNameOrderDetails", UIDefaultSettings.WpfThemeFontNameOrderDetails);
            _wpfThemeFontNameOrderDetailsTotalPayment = ConfigFileUtility.GetStringValue("WpfThemeFontNameOrderDetailsTotalPayment", UIDefaultSettings.WpfThemeFontNameOrderDetailsTotalPayment);
            _wpfThemeFontNameOrderDetailsActions = ConfigFileUtility.GetStringValue("WpfThemeFontNameOrderDetailsActions", UIDefaultSettings.WpfThemeFontNameOrderDetailsActions);
            _wpfThemeFontNameDeliveryCourierControl = ConfigFileUtility.GetStringValue("WpfThemeFontNameDeliveryCourierControl", UIDefaultSettings.WpfThemeFontNameDeliveryCourierControl);
            _wpfThemeFontNameDeliveryList = ConfigFileUtility.GetStringValue("WpfThemeFontNameDeliveryList", UIDefaultSettings.WpfThemeFontNameDeliveryList);
            _wpfThemeFontNameDeliveryListHeader = ConfigFileUtility.GetStringValue("WpfThemeFontNameDeliveryListHeader", UIDefaultSettings.WpfThemeFontNameDeliveryListHeader);
            _wpfThemeFontNameDeliveryTxtSearchMember = ConfigFileUtility.GetStringValue("WpfThemeFontNameDeliveryTxtSearchMember", UIDefaultSettings.WpfThemeFontNameDeliveryTxtSearchMember);
            _wpfThemeFontNameDeliveryFavoriteHeader = ConfigFileUtility.GetStringValue("WpfThemeFontNameDeliveryFavoriteHeader", UIDefaultSettings.WpfThemeFontNameDeliveryFavoriteHeader);
            _wpfThemeFontNameDeliveryFavoriteTitle = ConfigFileUtility.GetStringValue("WpfThemeFontNameDeliveryFavoriteTitle", UIDefaultSettings.WpfThemeFontNameDeliveryFavoriteTitle);
            _wpfThemeFontNameDeliveryFavoriteData = ConfigFileUtility.GetStringValue("WpfThemeFontNameDeliveryFavoriteData", UIDefaultSettings.WpfThemeFontNameDeliveryFavoriteData);
            _wpfThemeFontNameDialogListHeader = ConfigFileUtility.GetStringValue("WpfThemeFontNameDialogListHeader", UIDefaultSettings.WpfThemeFontNameDialogListHeader);
            _wpfThemeFontNameDialogListBody = ConfigFileUtility.GetStringValue("WpfThemeFontNameDialogListBody", UIDefaultSettings.WpfThemeFontNameDialogListBody);
            _wpfThemeFontNameGlobalActions = ConfigFileUtility.GetStringValue("WpfThemeFontNameGlobalActions", UIDefaultSettings.WpfThemeFontNameGlobalActions);
            _wpfThemeFontNameTable = ConfigFileUtility.GetStringValue("WpfThemeFontNameTable", UIDefaultSettings.WpfThemeFontNameTable);
            _wpfThemeFontNameTablePrice = ConfigFileUtility.GetStringValue("WpfThemeFontNameTablePrice", UIDefaultSettings.WpfThemeFontNameTablePrice);
            _wpfThemeFontNameTableTime = ConfigFileUtility.GetStringValue("WpfThemeFontNameTableTime", UIDefaultSettings.WpfThemeFontNameTableTime);
            // When the MonitorSize property reports A17_Inch, each default size is reduced by
            // VerySmallFontSize. A value present in the file is used as-is on any monitor. If a
            // default were 14 and VerySmallFontSize 2, an A17 screen without the key would get 12.
            // This relies on _monitorSize having been loaded earlier in the method.
            _wpfThemeFontSizeCategory = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeCategory", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeCategory - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeCategory);
            _wpfThemeFontSizeWare = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeWare", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeWare - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeWare);
            _wpfThemeFontSizeOrderHeader = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeOrderHeader", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeOrderHeader - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeOrderHeader);
            _wpfThemeFontSizeOrderItems = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeOrderItems", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeOrderItems - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeOrderItems);
            _wpfThemeFontSizeHeaderOrderItems = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeHeaderOrderItems", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeHeaderOrderItems - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeHeaderOrderItems);
            _wpfThemeFontSizeOrderDescription = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeOrderDescription", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeOrderDescription - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeOrderDescription);
            _wpfThemeFontSizeOrderDetails = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeOrderDetails", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeOrderDetails - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeOrderDetails);
            _wpfThemeFontSizeOrderDetailsTotalPayment = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeOrderDetailsTotalPayment", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeOrderDetailsTotalPayment - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeOrderDetailsTotalPayment);
            _wpfThemeFontSizeOrderDetailsActions = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeOrderDetailsActions", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeOrderDetailsActions - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeOrderDetailsActions);
            // The delivery, dialog, action and table sizes follow the same monitor-dependent
            // default rule as the order sizes above.
            _wpfThemeFontSizeDeliveryCourierControl = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeDeliveryCourierControl", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeDeliveryCourierControl - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeDeliveryCourierControl);
            _wpfThemeFontSizeDeliveryList = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeDeliveryList", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeDeliveryList - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeDeliveryList);
            _wpfThemeFontSizeDeliveryListHeader = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeDeliveryListHeader", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeDeliveryListHeader - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeDeliveryListHeader);
            _wpfThemeFontSizeDeliveryTxtSearchMember = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeDeliveryTxtSearchMember", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeDeliveryTxtSearchMember - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeDeliveryTxtSearchMember);
            _wpfThemeFontSizeDeliveryFavoriteHeader = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeDeliveryFavoriteHeader", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeDeliveryFavoriteHeader - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeDeliveryFavoriteHeader);
            _wpfThemeFontSizeDeliveryFavoriteTitle = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeDeliveryFavoriteTitle", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeDeliveryFavoriteTitle - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeDeliveryFavoriteTitle);
            _wpfThemeFontSizeDeliveryFavoriteData = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeDeliveryFavoriteData", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeDeliveryFavoriteData - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeDeliveryFavoriteData);
            _wpfThemeFontSizeDialogListHeader = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeDialogListHeader", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeDialogListHeader - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeDialogListHeader);
            _wpfThemeFontSizeDialogListBody = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeDialogListBody", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeDialogListBody - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeDialogListBody);
            _wpfThemeFontSizeGlobalActions = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeGlobalActions", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeGlobalActions - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeGlobalActions);
            _wpfThemeFontSizeTable = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeTable", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeTable - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeTable);
            _wpfThemeFontSizeTablePrice = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeTablePrice", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeTablePrice - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeTablePrice);
            _wpfThemeFontSizeTableTime = ConfigFileUtility.GetFloatValue("WpfThemeFontSizeTableTime", MonitorSize == ScreenSize.A17_Inch ? UIDefaultSettings.WpfThemeFontSizeTableTime - VerySmallFontSize : UIDefaultSettings.WpfThemeFontSizeTableTime);
            // The ware grid's column and row counts and the number of ware categories are
            // integers, with defaults from UIDefaultSettings.
            _wpfColumnNumberWares = ConfigFileUtility.GetIntValue("WpfColumnNumberWares", UIDefaultSettings.WpfColumnNumberWares);
            _wpfRowNumberWares = ConfigFileUtility.GetIntValue("WpfRowNumberWares", UIDefaultSettings.WpfRowNumberWares);
            _wpfNumberOfWareCategories = ConfigFileUtility.GetIntValue("WpfNumberOfWareCategories", UIDefaultSettings.WpfNumberOfWareCategories);
            // Whether wares show images defaults to UIDefaultSettings.WpfHasImageWare. This is the
            // last value loaded.
            _wpfHasImageWare = ConfigFileUtility.GetBoolValue("WpfHasImageWare", UIDefaultSettings.WpfHasImageWare);
        }
    }
}
