/*
 * Sets the starting values of the static CurrentSettings class and provides its helpers: numeric
 * text checks, a tax-percent lookup for each service kind, a daily facture number worked out from
 * the database, and copying of DataRow and DataTable contents. The static constructor runs once,
 * before the class is first used, and gives each backing field it names a starting value before
 * calling PopulateFonts. The SMS group caches values and writes changes straight back:
 * LoadSmsSettings fills the SMS fields from SettingTableUtility by numeric key, and each SMS
 * setter updates its field and then stores the value under that same key. The SMS service provider
 * is stored as text, and two matching switches convert it to and from ServiceProviderType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using Zennenex.Infrastructure.Enums;
using System.Security.Cryptography;

using System.Reflection;
using Zennenex.Utility;
using Ninject;
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.POS.Model;

namespace Zennenex.POS.SettingController.Business.Services
{
    public static partial class CurrentSettings
    {
        /// <summary>
        /// Runs once per application domain, before any member of CurrentSettings is first used.
        /// The assignments below are the values in effect until other code overwrites them. None of
        /// the SMS fields that LoadSmsSettings fills is set here.
        /// </summary>
        static CurrentSettings()
        {
            // The flag starts false, and connectToRRM below sets the same value, so within this
            // code it only ever reads false.
            IsConnectedToRRM = false;
            IsInventoryActive = false;
            expireDate = "";
            fonts = new List<string>();
            chatRoom = null;
            RRMEventSink = new ArrayList();
            // CheckCustomerId compares GlobalSettings.CustomerId against this field. While it
            // holds empty text, the check passes only when the global id is also empty.
            customerId = "";
            _virtualKeyboard = true;
            _payoffVersion = true;
            _setDeliveredToSaloon = false;
            _printOrder = false;
            _printOrderKitchenService0 = false;
            _printOrderKitchenService1 = false;
            _printOrderKitchenService2 = false;
            _payoffAlert = false;
            _showLastOrderOfMember = false;
            _showFavoritesOfMember = false;
            _setDeliveredAtSaveTime = true;
            _isSettingsReadOnly = true;
            _mustConnectToRRM = false;
            // Comma-separated list of service kinds, here all of 0, 1 and 2, the same three kinds
            // that GetServiceTaxOfServiceKind recognizes.
            _supervisorServiceScope = "0,1,2";
            _consoleType = ConsoleType.Normal;
            _printMode = PrintMode.Thermal;
            _leftMargin = 0;            
            _printScale = 0.7f;
            _reportScale = 1.0f;
            _printFactureCount = 1;
            _mustPrintAddress = false;
            _printDuplicateWareMixOrder = true;
            _printFactureAfterDeliver = false;
            _customInvoice = false;
            _customOrder = false;
            _saveServiceKind = false;
            _barcodePortNumber = 0;
            _barcodeDefaultUse = 0;
            // Display names for service kinds 0, 1 and 2. These are the same indexes used by the
            // many Service0, Service1 and Service2 fields and by ServicePercent0 to
            // ServicePercent2.
            _serviceName0 = "سالن";
            _serviceName1 = "بسته بندی";
            _serviceName2 = "ارسال";
            _invoicePrinters = " ";
            _facture0_PrinterNames = "";
            _facture1_PrinterNames = "";
            _facture2_PrinterNames = "";
            _restaurantCollectionName = "";
            _cardReaderPort = "";
            _isBackgroundImageDefault = true;
            _backgroundImage = "";
            _openDrawerCommand = "";
            _allOrderPrinterName = "";
            _autoCreateFacture = false;
            _isTouchScreen = false;
            _printFactureAfterSave = false;
            _printFactureAfterSaveService0 = false;
            _printFactureAfterSaveService1 = false;
            _printFactureAfterSaveService2 = false;
            _lockIP = "127.0.0.1";
            _cardReaderType = CardReaderType.RASTA;
            _isCustomerDisplayConnected = false;
            _isBarcodeScannerActive = false;
            _savePresentMemberInfo = false;
            _payOffPresentMemberInfo = false;
            _mergeFactureContainer = true;
            _pDAUsedCustomInvoice = false;
            _pDADefaultPrintPath = @"C:\ZennenexPDA";
            _presentMemberShowMarketerId = false;
            _showManageCourier = false;
            _isConsoleFullScreen = false;
            _checkForLanguage = false;
            _enableKioskAPI = false;
            _kioskAPIPort = "localhost:1236";
            _verySmallFontSize = 3;
            _monitorSize = ScreenSize.ThreeSections;
            // All three console modes start checked, and the active service kind starts as Saloon.
            _serviceKind = ConsoleMode.Saloon;
            _isCheckedDeliveryMode = true;
            _isCheckedSaloonMode = true;
            _isCheckedFastFoodMode = true;
            _restaurantType = RestaurantType.ComplexRestaurant;
            _barcodeFormat = "";
            _barcodeQuantityFormat = "";
            _presentMemberForceSave = false;
            _presentMemberForceSaveName = false;
            _presentMemberForceSaveTitle = false;
            _presentMemberForceSaveRegion = false;
            _customerDisplayPort = 0;
            _isReadFromScale = false;
            _scalePort = 0;
            _scaleType = 0;
            _notificationServiceServerAddress = "";
            _notificationServiceSenderAddress = "";
            _showDebitFacturePriceOfMember = false;
            _checkItemMinimumQuantity = false;
            _defaultSaloonId = 1;
            _selectDeliveryServiceAfterSelectMember = false;
            _serverName = "";
            _showFeeInConsole = false;
            _backupsPath = "";
            _discardMemberSpecificMenu = false;
            _sWaiterMenuId = 1;
            _callCenterShowInTouchScreenConsole = false;
            _callCenterPrintOrderAfterAdd = false;
            _callCenterPrintOrderAfterEdit = false;
            _callCenterPrintOrderAfterDelete = false;
            _memberDescriptionBoardShowDiscountGroupRemainingShares = true;
            _searchMemberByCard = false;
            _searchMemberById = true;
            _searchMemberByName = true;
            _searchMemberByTell = true;
            _searchMemberByMobile = true;
            _searchMemberByNationalCode = false;
            _sMenuShowInTouchScreenConsole = false;
            _showPrintCountInConsole = false;
            _connectToBankPos = false;
            _memberDescriptionBoardIsActive = true;
            _isMemberAddressRequired = true;
            _memberDefaultRegionId = 0;
            _payoffFactureAfterPrint = false;
            _consoleServiceKindIsLocked = false;
            _consoleServiceKindService0 = false;
            _consoleServiceKindService1 = false;
            _consoleServiceKindService2 = false;
            _fingerPrintIsEnable = false;
            _onlineKioskSaveNotPayOff = false;
            _changeMemberByFingerPrint = false;
            _customerMonitorIsActive = false;
            _customerMonitorSlideShowInterval = 10;
            _customerMonitorHideOrderInterval = 30;
            _storeBackupDaysCount = 10;
            _searchMemberByNameWithPartial = false;
            _allowDeleteFacture = false;
            _discardDateCheck = false;
            _saloonViewIsEnable = false;
            _saloonViewShowTableCategories = true;
            _saloonViewDefaultTableCategoryId = 1;
            _licenseServerAddress = "";
            _licenseServerUseSecondaryServer = false;
            _licenseServerSecondaryServerAdress = "";
            _licenseServerSecondaryCustomerId = "";
            _licenseServerSecondaryLockIpAddress = "";
            _useMultipleCustomerPrinters = false;
            _onePrinterSetCustomInvoice = false;
            _multiplePrinterSetsCustomInvoice1 = false;
            _multiplePrinterSetsCustomInvoice2 = false;
            _onePrinterSetAddresses = "";
            _multiplePrinterSetAddresses1 = "";
            _multiplePrinterSetAddresses2 = "";
            _mifarePortNumber = 0;
            _isBarcodeActive = false;
            _showPayOffService0 = false;
            _showPayOffService1 = false;
            _showPayOffService2 = false;
            _selectServiceType = false;
            _isOnlineEnable = false;
            _stationId = 0;
            _receiveOnlineInfoRunTime = false;
            _useTip = false;
            _defaultPayOffTab = 0;
            _defaultPaidOffLimit = 0;
            _defaultBankPOS = 0;
            _barcodeDiscount = 0;
            _barcodeShopCode = "000";
            _reverseOrderPrintColorForSaloon = false;
            _reverseOrderPrintColorForPackage = false;
            _reverseOrderPrintColorForDelivery = false;
            _paidOffLimit = false;
            _defaultDriverId = 0;
            _mlmUserName = "";
            _mlmPassword = "";
            _checkForUpdates = false;
            _saloonZoomValue = 1;
            _userCanInsertPayOff = false;
            _visibleFacCount = 50;
            _editedFacCount = 2;
            _isRalnozoLogoEnabled = true;
            _restaurantName = "";
            _restaurantTel = "";
            _restaurantAddress = "";
            _branchNumber = 1;
            _printFactureDescriptionOnFacture = false;
            _printFactureId = true;
            _automaticallyReloadActive = false;
            _isTaxEnabled = false;
            // Default hour at which daily facture numbering restarts. GetDailyFactureId builds a
            // DateTime from ResetFactureIdHour, so the hour it reads must stay within 0 to 23.
            _resetFactureIdHour = 11;
            _isResetFactureDaily = true;
            _doesServiceHaveTimeLimit = false;
            _serviceStartTime = "0";
            _serviceEndTime = "0";
            _additionalPriceCondition = false;
            _creditCardMinAmount = 0;
            _additionalPriceConditionValue = "0";
            _moneyUnit = 0;
            _payOffOneHundredPercentDiscount = false;
            _resetFactureFirstNumber = 1;
            _saveFactureOutputPriceInFacture = true;
            _isSaloonFacturePaid = false;
            // Each service kind starts with a 0 percent that GetServiceTaxOfServiceKind returns
            // until it is changed.
            _servicePercent0 = 0;
            _servicePercent1 = 0;
            _servicePercent2 = 0;
            _deleteFactureDayOffset = 365;
            _factureNumberDigitCount = 3;
            _memberFavoritesWareCount = 7;
            _priceBasedDiscountIsActive = false;
            _priceBasedDiscountMinPrice = 0;
            _priceBasedDiscountPercent = 0;
            _dateBasedDiscountIsActive = false;
            _basedDiscountService0 = false;
            _basedDiscountService1 = false;
            _basedDiscountService2 = false;
            // Both ends of the date-based discount range start at DateTime.MinValue, while
            // _dateBasedDiscountIsActive starts false.
            _dateBasedDiscountFromDate = DateTime.MinValue;
            _dateBasedDiscountToDate = DateTime.MinValue;
            _dateBasedDiscountPercent = 0;
            _RRMServerName = "";
            _selectGarconAfterDelivery = false;
            _showSumOnFacture = false;
            _factureMessage = "";
            _setMemberDefaultDiscount = false;
            _canUserChangeFactureTax = false;
            _isCompoundDiscountEnable = false;
            _checkMemberEvents = false;
            _giftIsActive = false;
            _giftDaysCount = 0;
            _giftWareQuantity = 0;
            _giftWareCategoryId = 0;
            _guestCountIsChecked = false;
            _showReprintFactureHeader = false;
            _isFactureOutputEnterExitControlEnable = false;
            _reloadAutomaticCreditCard = false;
            _WPFuseToken = false;
            _discountForMarketer = 0;
            _printRegionNameOnFacture = false;
            _selectDescriptionType = SelectDescriptionType.Both;
            // The day-limit check starts switched off, and its limit starts at the largest int
            // value rather than at zero.
            CheckUnsaveAccountingBillsDayLimit = false;
            _unsaveAccountingBillsDayLimit = int.MaxValue;

            _kitchenPrinterOnlyPrintDifferences = false;
            _canEditFactureAfterPrintFacture = false;
            _kitchenPrinterEditedFactureMode = KitchenPrinterEditedFactureMode.Complete;
            _printPayOffService0 = false;
            _printPayOffService1 = false;
            _printPayOffService2 = false;
            _factureBackground = false;
            _roundFacturePrice = false;
            _roundFacturePriceTo = 1;
            _roundFacturePriceType = RoundPriceType.Nearest;
            _isMultiPriceActive = false;
            _consoleReportDayLimit = 3;
            _canSaleFinishedWare = true;
            _canAssignManyFacturestoOneTable = false;
            _reservationEarnestMoneyAccountId = 0;
            _sMenuWaiterCallMessage = "";
            _sMenuSubmitOrderMessage = "";
            _sMenuServiceKind = 0;
            _logoImageID =  0;
            _mainRestaurantPictureImageId = 0;
            _logoWideImageId = 0;
            _isWareInventoryActive = false;
            // Each service kind, the member default and the general default all start on menu id
            // 1.
            _service0MenuId = 1;
            _service1MenuId = 1;
            _service2MenuId = 1;
            _setMemberDefaultMenu = false;
            _memberDefaultMenuId = 1;
            _useSpecificMenu = false;
            _defaultMenuId = 1;

            // The new gift system starts disabled for every service kind, with a period of 1 day
            // and zero quantity, price and percent.
            _newGiftSystemEnable = false;
            _newGiftService0 = false;
            _newGiftService1 = false;
            _newGiftService2 = false;
            _newGiftSystemQuantity = 0;
            _newGiftSystemPrice = 0;
            _newGiftSystemDays = 1;
            _newGiftSystemDiscountPercent = 0;

            _isOnlineDiscountEnable = false;
            _onlineDiscountUserName = "";
            _onlineDiscountPassword = "";

            _showWPFConsole = false;

            _onlineDiscountBranchGuid = "";

            _qrCodeMerchnandId = "";
            _qrCodeRefrenceId = "";
            _qrCodeNotifyId = "";
            _qrCodeNotificationHost = "";
            _qrCodeNotificationUser = "";
            _qrCodeNotificationPassword = "";
            _qrCodeSign = "";
            _qrCodeHID = "";
            _qrCodeSID = "";
            _qrCodeAID = "";
            _qrCodeURL = "";
            // Unlike the other QR code fields, which start empty, the order id starts as the
            // non-empty text "10000".
            _qrCodeOrderId = "10000";

            _isCustomerClubEnable = false;
            _customerClubRestaurantName = "";
            _customerClubMobile = "";
            _customerClubURL = "";
            _customerClubUserName = "";
            _customerClubPassword = "";

            _bossMobile = "";

            _showGregorianDate = false;
            _enableOnlinePay = false;
            _tokenOnlinePay = "";
            // The online payment bank id starts at -1 rather than the 0 or 1 used for most other
            // ids.
            _onlinePayBankId = -1;
            _onlinePayType = OnlinePayType.Bmi;
            _onlinePayUserName = "";
            _onlinePayPassword = "";

            _customPhoneFormat = "";
            _customMobileFormat = "";

            _maxDiscountByUsers = 0;

            _askPrintOrderPPC = false;

            _customerId = "";
            _useGarnono = false;

            _usePersianFormat = false;
            _printAutoOrderForTablet = false;
            _printQrCodeOnFacture = false;
            _createInvoiceAfterPaidOff = false;
            _onlineDiscountType = OnlineDiscountType.Multiply;

            _defaultWareCategoryDiscountSystemEnable = false;
            _discountCardType = 0;
            // Called only after every field above, including the new empty fonts list, has its
            // value. If this call moved earlier, later assignments in this constructor would
            // overwrite anything it sets.
            PopulateFonts();
        }

        /// <summary>
        /// بررسی می کند آیا مشتری درست است یا خیر در صورت اشتباه بودن یک استثنا پرتاب می کندRAS.cfg بر روی فایل GlobalSettings.CustomerId با مقایسه مقدار
        /// </summary>
        public static void CheckCustomerId()
        {
            // Uses the ordinal, case-sensitive string inequality, so any difference throws,
            // including null on one side and empty text on the other. The result is a plain
            // Exception rather than a return value, so callers must catch it to continue.
            if (_settingControllerService.GlobalSettings.CustomerId != customerId)
                throw new Exception("برای این مشتری معتبر نمی باشد LORVIRO.cfg فایل");
        }

        

        /// <summary>
        /// Only resets IsConnectedToRRM to false and makes no connection attempt, so after any call
        /// the flag reads false.
        /// </summary>
        private static void connectToRRM()
        {
            IsConnectedToRRM = false;
        }

        /// <summary>
        /// بررسی می کند که آیا عدد و داده موردنظر درون بازه مورد نظر هست یا خیر
        /// </summary>
        public static NumberValidityCode CheckDoubleValidity(string input, double min, double max)
        {
            //اگر داده ورودی تهی باشد
            if (string.IsNullOrEmpty(input))
                return NumberValidityCode.NullValue;
            //اگر داده ورودی عدد نباشد
            double value;
            // TryParse uses the current culture, so which decimal separator is accepted depends on
            // the machine. Text such as "abc" or a lone space returns MustBeNumber, because only
            // null and "" are caught above.
            if (!double.TryParse(input, out value))
                return NumberValidityCode.MustBeNumber;

            //اگر عدد در بازه نباشد
            if (max != -1 && value > max)
                return NumberValidityCode.OutOfRreange;
            // A bound of -1 means no bound on that side, so -1 itself can never act as a real
            // limit. With min 0 and max 100, "150" fails the max test above and "-5" fails this
            // min test, and both give OutOfRreange.
            if (min != -1 && value < min)
                return NumberValidityCode.OutOfRreange;
            // Reached only for parsed values inside every active bound. The bounds are inclusive,
            // so with max 100 the input "100" is Valid.
            return NumberValidityCode.Valid;
        }

        /// <summary>
        /// بررسی می کند که آیا عدد و داده موردنظر درون بازه مورد نظر هست یا خیر
        /// </summary>
        public static NumberValidityCode CheckIntValidity(string input, int min, int max)
        {
            //اگر داده ورودی تهی باشد
            if (string.IsNullOrEmpty(input))
                return NumberValidityCode.NullValue;
            //اگر داده ورودی عدد نباشد
            int value;
            // int.TryParse rejects decimals such as "2.5" and values beyond the int range such as
            // "3000000000". Both give MustBeNumber, not OutOfRreange.
            if (!int.TryParse(input, out value))
                return NumberValidityCode.MustBeNumber;

            //اگر عدد در بازه نباشد
            if (max != -1 && value > max)
                return NumberValidityCode.OutOfRreange;
            // Uses the same -1 sentinel as CheckDoubleValidity. With min 1 and max -1, "0" is
            // OutOfRreange and every larger int is Valid.
            if (min != -1 && value < min)
                return NumberValidityCode.OutOfRreange;
            return NumberValidityCode.Valid;
        }

        /// <summary>
        /// تعداد درصد مالیات را برای نوع سرویس گزارش می کند
        /// <param name="serviceKind">نوع سرویس</param>
        /// </summary>
        public static int GetServiceTaxOfServiceKind(int serviceKind)
        {
            // Maps service kinds 0, 1 and 2 to their configured percents. Any other value,
            // including negatives, returns 0 instead of throwing.
            switch (serviceKind)
            {
                case 0: return ServicePercent0;
                case 1: return ServicePercent1;
                case 2: return ServicePercent2;
                default: return 0;
            }
        }

        /// <summary>
        /// شماره روزانه فاکتور را گزارش می کند
        /// </summary>
        public static int GetDailyFactureId(int _factureId, DateTime factureDateTime)
        {
            // The connection is created outside the try, so a malformed ConnectionString throws to
            // the caller instead of reaching the catch blocks below.
            SqlConnection sqlConn = new SqlConnection(ConnectionString);
            SqlCommand sqlCmd = new SqlCommand("GET_FIRST_FACTURE_ID_DAILY", sqlConn);
            sqlCmd.CommandType = CommandType.StoredProcedure;
            int firstFactureID = 0;
            try
            {
                // A newly created SqlConnection starts closed, so this opens it on every call.
                if (sqlConn.State != ConnectionState.Open)
                    sqlConn.Open();

                // The numbering day begins at ResetFactureIdHour on the facture's date, or on the
                // previous date when the facture is earlier than that hour. With hour 11, a
                // facture at 09:30 on the 5th uses 11:00 on the 4th, and one at 14:00 on the 5th
                // uses 11:00 on the 5th. An hour outside 0 to 23 makes this constructor throw, and
                // the general catch then sets the first id to 0.
                var resetTime = new DateTime(factureDateTime.Year, factureDateTime.Month, factureDateTime.Day, 
                    ResetFactureIdHour, 0, 0);
                if (factureDateTime.Hour < ResetFactureIdHour)
                    resetTime = resetTime.AddDays(-1);

                sqlCmd.Parameters.AddWithValue("@datetime", resetTime);
                // A DBNull result makes Convert.ToInt32 throw InvalidCastException, which the next
                // block handles. A null result, returned when there are no rows, converts to 0.
                firstFactureID = Convert.ToInt32(sqlCmd.ExecuteScalar());
            }
            catch (InvalidCastException ex)
            {
                Zennenex.Utility.LogManager.Logger.SaveError(ex, MethodBase.GetCurrentMethod());
                // Setting the day's first id to ResetFactureFirstNumber cancels it out of the
                // final formula, so the global id comes back unchanged. With first number 1 and
                // facture id 250, the result is 1 + 250 - 1 = 250.
                firstFactureID = ResetFactureFirstNumber;
            }
            catch
            {
                // Any other failure, such as connecting, executing or building the reset time,
                // uses 0. The result then becomes ResetFactureFirstNumber + _factureId, for
                // example 1 + 250 = 251.
                firstFactureID = 0;
            }
            finally
            {
                // Runs on every path, so the connection is closed even after an exception.
                sqlConn.Close();
            }
            // Shifts the global facture id so that the day's first facture gets
            // ResetFactureFirstNumber. With first number 1, facture id 250 and a first id of 240,
            // the result is 1 + 250 - 240 = 11, and id 240 itself becomes 1.
            return ResetFactureFirstNumber + _factureId - firstFactureID;
        }

        /// <summary>
        /// تمام مقادیر یک حطر در یک پایگاه داده به حطر موجود در پایگاده داده دیگر کپی می شود
        /// </summary>
        public static void CopyDataRow(DataRow source, DataRow destination)
        {
            // Values are looked up by each source column's string form. The destination therefore
            // needs a matching column for every source column, or the DataRow indexer throws.
            // Destination columns missing from the source keep the values the row already had.
            foreach (DataColumn dc in source.Table.Columns)
                destination[dc.ToString()] = source[dc.ToString()];
        }

        /// <summary>
        /// تمام حطرهای یک پایگاه داده به پایگاه داده دیگر کپی می شوند
        /// </summary>
        public static void CopyDataTable(DataTable source, DataTable destination)
        {
            // Rows are appended in source order, and an empty source adds nothing. If a constraint
            // such as a duplicate key rejects a row, the loop stops there and the rows already
            // added stay in the destination.
            foreach (DataRow dr in source.Rows)
            {
                // NewRow returns a row with the destination's schema and default values, and
                // CopyDataRow then overwrites it column by column. The row joins the table only on
                // the Add below.
                DataRow newDataRow = destination.NewRow();
                CopyDataRow(dr, newDataRow);
                destination.Rows.Add(newDataRow);
            }
        }
        
        #region SMS Settings
        /// <summary>
        /// Must run before the SMS getters can return stored values. Each line reads one numeric
        /// key with a fallback used when nothing is stored. Keys 1012, 1013 and 1015 are not read
        /// here. The provider goes through GetServiceProviderTypeSetting because it is stored as
        /// text, not as a number.
        /// </summary>
        public static void LoadSmsSettings()
        {
            sendSMSBirthDay = SettingTableUtility.GetBoolValue(1001, false);
            messageSendHour = SettingTableUtility.GetIntValue(1002, 10);
            smsTemplateId = SettingTableUtility.GetIntValue(1003, 1);
            loopSleepTime = SettingTableUtility.GetIntValue(1004, 60);
            smsUserName = SettingTableUtility.GetStringValue(1005, "");
            smsPassword = SettingTableUtility.GetStringValue(1006, "");
            smsDomain = SettingTableUtility.GetStringValue(1007, "");
            smsSenderNumber = SettingTableUtility.GetStringValue(1008, "");
            smsServiceProvider = GetServiceProviderTypeSetting(1009, ServiceProviderType.SmsNone);
            isDelivery = SettingTableUtility.GetBoolValue(1010, false);
            deliverySMSContent = SettingTableUtility.GetStringValue(1011, "");
            ultraSaleMember = SettingTableUtility.GetStringValue(1014, "");
            smsCompanyId = SettingTableUtility.GetStringValue(1016, "");
            smsBatchId = SettingTableUtility.GetStringValue(1017, "");
            memberCreationIsActive = SettingTableUtility.GetBoolValue(1018, false);
            memberCreationTemplate = SettingTableUtility.GetStringValue(1019, "");
            timeLimitSendSMSDelivery = SettingTableUtility.GetIntValue(1020, 10);
            timeLimitSendSMSMemberCreation = SettingTableUtility.GetIntValue(1021, 10);
            birthdayContent = SettingTableUtility.GetStringValue(1022, "");
            factureReadySmsContent = SettingTableUtility.GetStringValue(1023, "");
            timeLimitSendSMSFactureReadySms = SettingTableUtility.GetIntValue(1024, 10);
        }

        /// <summary>
        /// Reads the provider text from key 1009 and lower-cases it before matching, so stored text
        /// matches regardless of case. Empty or unrecognized text gives SmsNone. defaultValue is
        /// returned only when reading the value throws.
        /// </summary>
        private static ServiceProviderType GetServiceProviderTypeSetting(int settingID,
            ServiceProviderType defaultValue)
        {
            var value = ServiceProviderType.SahandSamanehSms;
            try
            {
                var getValue = SettingTableUtility.GetStringValue(1009, "").ToLower();
                switch (getValue)
                {
                    case "atie": value = ServiceProviderType.AtieSms; break;
                    case "magfa": value = ServiceProviderType.MagfaSms; break;
                    case "rahyabpayamgostar": value = ServiceProviderType.RahyabPayamGostarSms; break;
                    case "rahyabrayanehgostar": value = ServiceProviderType.RahyabRayanehGostarSms; break;
                    case "gsm": value = ServiceProviderType.Gsm; break;
                    case "sahandsamaneh": value = ServiceProviderType.SahandSamanehSms; break;
                    case "ghasedak": value = ServiceProviderType.GhasedakSms; break;
                    case "smartwifi": value = ServiceProviderType.SmartWifi; break;
                    default: value = ServiceProviderType.SmsNone; break;
                }
            }
            catch
            {
                value = defaultValue;
            }

            return value;
        }

        /// <summary>
        /// Each SMS setter first updates the cached field and then stores the value through
        /// SettingTableUtility.SetValue, under the key LoadSmsSettings reads it from (here 1002).
        /// Every assignment writes at once, even when the value has not changed.
        /// </summary>
        public static int MessageSendHour
        {
            get { return messageSendHour; }
            set
            {
                messageSendHour = value;
                SettingTableUtility.SetValue(1002, value);
            }
        }
        /// <summary>
        /// Key 1001, loaded with a default of false.
        /// </summary>
        public static bool SendSMSBirthDay
        {
            get { return sendSMSBirthDay; }
            set
            {
                sendSMSBirthDay = value;
                SettingTableUtility.SetValue(1001, value);
            }
        }
        public static int SmsTemplateId
        {
            get { return smsTemplateId; }
            set
            {
                smsTemplateId = value;
                SettingTableUtility.SetValue(1003, value);
            }
        }
        public static int LoopSleepTime
        {
            get { return loopSleepTime; }
            set
            {
                loopSleepTime = value;
                SettingTableUtility.SetValue(1004, value);
            }
        }
        public static string SmsUserName
        {
            get { return smsUserName; }
            set
            {
                smsUserName = value;
                SettingTableUtility.SetValue(1005, value);
            }
        }
        /// <summary>
        /// Stores the text under key 1006 exactly as given, and LoadSmsSettings reads it back from
        /// the same key.
        /// </summary>
        public static string SmsPasword
        {
            get { return smsPassword; }
            set
            {
                smsPassword = value;
                SettingTableUtility.SetValue(1006, value);
            }
        }
        public static string SmsDomain
        {
            get { return smsDomain; }
            set
            {
                smsDomain = value;
                SettingTableUtility.SetValue(1007, value);
            }
        }
        /// <summary>
        /// Stores a text name rather than the enum number, the reverse of the switch in
        /// GetServiceProviderTypeSetting. Some names are written in mixed case and still convert
        /// back correctly, because the reader lower-cases them before matching.
        /// </summary>
        public static ServiceProviderType SmsServiceProvider
        {
            get { return smsServiceProvider; }
            set
            {
                smsServiceProvider = value;
                switch (value)
                {
                    case ServiceProviderType.AtieSms: SettingTableUtility.SetValue(1009, "atie"); break;
                    case ServiceProviderType.Gsm: SettingTableUtility.SetValue(1009, "gsm"); break;
                    case ServiceProviderType.MagfaSms: SettingTableUtility.SetValue(1009, "magfa"); break;
                    case ServiceProviderType.RahyabPayamGostarSms: SettingTableUtility.SetValue(1009, "RahyabPayamGostar"); break;
                    case ServiceProviderType.RahyabRayanehGostarSms: SettingTableUtility.SetValue(1009, "RahyabRayanehGostar"); break;
                    case ServiceProviderType.SahandSamanehSms: SettingTableUtility.SetValue(1009, "SahandSamaneh"); break;
                    case ServiceProviderType.GhasedakSms: SettingTableUtility.SetValue(1009, "Ghasedak"); break;
                    case ServiceProviderType.SmartWifi: SettingTableUtility.SetValue(1009, "smartwifi"); break;
                    // SmsNone, and any value without its own case, is stored as empty text, which
                    // the reader turns back into SmsNone.
                    default: SettingTableUtility.SetValue(1009, ""); break;
                }
            }
        }
        public static string SmsSenderNumber
        {
            get { return smsSenderNumber; }
            set
            {
                smsSenderNumber = value;
                SettingTableUtility.SetValue(1008, value);
            }
        }
        public static bool IsDelivery
        {
            get { return isDelivery; }
            set
            {
                isDelivery = value;
                SettingTableUtility.SetValue(1010, value);
            }
        }
        public static string DeliverySMSContent
        {
            get { return deliverySMSContent; }
            set
            {
                deliverySMSContent = value;
                SettingTableUtility.SetValue(1011, value);
            }
        }
        /// <summary>
        /// Key 1014, loaded with empty text as its default.
        /// </summary>
        public static string UltraSaleMember
        {
            get { return ultraSaleMember; }
            set
            {
                ultraSaleMember = value;
                SettingTableUtility.SetValue(1014, value);
            }
        }
        public static string SmsCompanyId
        {
            get { return smsCompanyId; }
            set
            {
                smsCompanyId = value;
                SettingTableUtility.SetValue(1016, value);
            }
        }
        public static string SmsBatchId
        {
            get { return smsBatchId; }
            set
            {
                smsBatchId = value;
                SettingTableUtility.SetValue(1017, value);
            }
        }
        /// <summary>
        /// The member-creation flag (key 1018) and its template (key 1019) are loaded with defaults
        /// of false and empty text.
        /// </summary>
        public static bool MemberCreationIsActive
        {
            get { return memberCreationIsActive; }
            set
            {
                memberCreationIsActive = value;
                SettingTableUtility.SetValue(1018, value);
            }
        }
        public static string MemberCreationTemplate
        {
            get { return memberCreationTemplate; }
            set
            {
                memberCreationTemplate = value;
                SettingTableUtility.SetValue(1019, value);
            }
        }
        /// <summary>
        /// The three time-limit settings, at keys 1020, 1021 and 1024, are each loaded with a
        /// default of 10.
        /// </summary>
        public static int TimeLimitSendSMSDelivery
        {
            get { return timeLimitSendSMSDelivery; }
            set
            {
                timeLimitSendSMSDelivery = value;
                SettingTableUtility.SetValue(1020, value);
            }
        }
        public static int TimeLimitSendSMSMemberCreation
        {
            get { return timeLimitSendSMSMemberCreation; }
            set
            {
                timeLimitSendSMSMemberCreation = value;
                SettingTableUtility.SetValue(1021, value);
            }
        }
        public static string BirthdayContent
        {
            get { return birthdayContent; }
            set
            {
                birthdayContent = value;
                SettingTableUtility.SetValue(1022, value);
            }
        }
        public static string FactureReadySmsContent
        {
            get { return factureReadySmsContent; }
            set
            {
                factureReadySmsContent = value;
                SettingTableUtility.SetValue(1023, value);
            }
        }
        public static int TimeLimitSendSMSFactureReadySms
        {
            get { return timeLimitSendSMSFactureReadySms; }
            set
            {
                timeLimitSendSMSFactureReadySms = value;
                SettingTableUtility.SetValue(1024, value);
            }
        }

        /// <summary>
        /// Built again on every read from ServerName, so it follows changes to the server name
        /// without a reload. The address always uses plain http, port 8000 and a fixed path.
        /// </summary>
        public static string CreditCheckerServerAddress
        {
            get
            {
                return "http://" + ServerName + ":8000/ZennenexSmsWebService";
            }
        }
        #endregion
    }
}
