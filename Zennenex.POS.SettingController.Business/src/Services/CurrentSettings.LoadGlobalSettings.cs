/*
 * Copies the point-of-sale system's global settings from the settings table into static fields of
 * the partial CurrentSettings class, and builds the database connection strings from the
 * Lorviro.cfg file. LoadGlobalSettings makes one SettingTableUtility call per setting, each with
 * its own default argument. A few numeric or text codes are turned into enum values, and a few
 * values are clamped or adjusted after being read. LoadConnectionString decodes server, catalog
 * and credentials through ConfigReader. It then publishes an ADO.NET string on ConnectionUtility
 * and an Entity Framework string on OnlineConnectionString. Both methods assign shared static
 * state, so each call overwrites whatever an earlier call stored.
 */
namespace Zennenex.POS.SettingController.Business.Services
{
    #region UsingClause

    using POS.SettingController.Business.Classes;
    using System;
    using System.IO;
    using Infrastructure;
    using Infrastructure.Encryption;
    using Infrastructure.Enums;
    using Model;
    using POS.Model;
    using Utility;

    #endregion UsingClause

    public static partial class CurrentSettings
    {
        /// <summary>
        /// Reads every global setting in a fixed sequence with no early exit. Each assignment below
        /// replaces its field, so calling the method again refreshes all of these values together.
        /// If a lookup throws, the fields before it already hold new values and the fields after it
        /// keep their old ones.
        /// </summary>
        public static void LoadGlobalSettings()
        {
            // Integer counts use 200 and 2 as their default arguments. Nothing here checks their
            // range, so zero or negative stored numbers reach the fields unchanged.
            _visibleFacCount = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.VisibleFacCount, 200);
            _editedFacCount = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.EditedFacCount, 2);
            _userCanInsertPayOff = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.UserCanInsertPayOff, false);
            // This flag is true for every stored string except that exact text. The comparison is
            // ordinal and case-sensitive, so the empty default also makes it true.
            _isRalnozoLogoEnabled = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.IsRalnozoLogoEnabled, "") != "WHYNOT";
            _restaurantName = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.RestaurantName, "");
            _branchNumber = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.BranchNumber, 1);
            _restaurantTel = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.RestaurantTel, "");
            _restaurantAddress = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.RestaurantAddress, "");
            // Boolean flags in this block use false as the default argument. PrintFactureId is the
            // exception and passes true.
            _isSaloonFacturePaid = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.IsSaloonFacturePaid, false);
            _saveFactureOutputPriceInFacture = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.SaveFactureOutputPriceInFacture, false);
            _printFactureDescriptionOnFacture = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.PrintFactureDescriptionOnFacture, false);
            _printFactureId = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.PrintFactureId, true);
            _automaticallyReloadActive = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.AutomaticallyReloadActive, false);
            _isTaxEnabled = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.IsTaxEnabled, false);
            // The tax percent is stored as a whole number. Nothing here limits it to 0–100, and it
            // is read even when _isTaxEnabled is false.
            _taxPercent = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.TaxPercent, 0);
            // These three settings control numbering resets: the starting number (default 1), a
            // daily-reset flag, and an hour (default 11). No check here keeps the hour within
            // 0–23.
            _resetFactureFirstNumber = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.ResetFactureFirstNumber, 1);
            _isResetFactureDaily = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.IsResetFactureDaily, false);
            _resetFactureIdHour = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.ResetFactureIdHour, 11);

            #region Services

            // Three parallel service percentages indexed 0 to 2, each with a default of 0. The
            // same 0/1/2 indexing appears below for menu ids, payoff printing, gift services and
            // discount services.
            _servicePercent0 = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.ServicePercent0, 0);
            _servicePercent1 = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.ServicePercent1, 0);
            _servicePercent2 = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.ServicePercent2, 0);

            #endregion Services

            // The day offset uses 365 as its default and the digit count uses 3. Neither is
            // range-checked here.
            _deleteFactureDayOffset = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.DeleteFactureDayOffset, 365);
            _factureNumberDigitCount = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.FactureNumberDigitCount, 3);
            _memberFavoritesWareCount = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.MemberFavoritesWareCount, 7);
            _priceBasedDiscountIsActive = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.PriceBasedDiscountIsActive, false);
            _priceBasedDiscountMinPrice = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.PriceBasedDiscountMinPrice, 0);
            _priceBasedDiscountPercent = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.PriceBasedDiscountPercent, 0);

            // The price-based discount above and this date-based discount each have an on/off flag
            // plus their own parameters. Both are loaded unconditionally, whatever their flags
            // say.
            _dateBasedDiscountIsActive = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.DateBasedDiscountIsActive, false);
            _dateBasedDiscountFromDate = SettingTableUtility.GetDateTimeValue(
                (int)GlobalSettings.DateBasedDiscountFromDate, DateTime.MinValue);
            // With the DateTime.MinValue default, the end below becomes DateTime.MinValue plus one
            // day minus 100 ms.
            DateTime holdDate = SettingTableUtility.GetDateTimeValue(
                 (int)GlobalSettings.DateBasedDiscountToDate, DateTime.MinValue);
            // The stored end date is moved to the start of the next day and then pulled back
            // slightly, which makes the range cover the whole final day. A stored value on the
            // last representable day would make AddDays throw ArgumentOutOfRangeException and end
            // the load at this point.
            holdDate = holdDate.AddDays(1);
            // Example: an end date stored at midnight of some day becomes 23:59:59.900 of that
            // same day. An end date stored with a 15:00 time becomes 14:59:59.900 of the following
            // day, because the stored time is kept.
            _dateBasedDiscountToDate = holdDate.AddMilliseconds(-100);
            _dateBasedDiscountPercent = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.DateBasedDiscountPercent, 0);

            // String settings default to the empty string. They are stored exactly as read,
            // without trimming or validation.
            _RRMServerName = SettingTableUtility.GetStringValue(
            (int)GlobalSettings.RRMServerName, "");
            _selectGarconAfterDelivery = SettingTableUtility.GetBoolValue(
            (int)GlobalSettings.SelectGarconAfterDelivery, false);
            _showSumOnFacture = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ShowSumOnFacture, false);
            _factureMessage = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.FactureMessage, "");
            _setMemberDefaultDiscount = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.SetMemberDefaultDiscount, false);
            _canUserChangeFactureTax = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.CanUserChangeFactureTax, false);
            _isCompoundDiscountEnable = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.IsCompoundDiscountEnable, false);
            _checkMemberEvents = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.CheckMemberEvents, false);

            // These are the older gift settings: flag, ware category id, quantity and day count.
            // The NewGiftSystem settings further down are loaded separately and do not replace
            // them.
            _giftIsActive = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.GiftIsActive, false);
            _giftWareCategoryId = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.GiftWareCategoryId, 0);
            _guestCountIsChecked = SettingTableUtility.GetBoolValue(
               (int)GlobalSettings.GuestCountIsChecked, false);
            _giftWareQuantity = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.GiftWareQuantity, 0);
            _giftDaysCount = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.GiftDaysCount, 0);
            _showReprintFactureHeader = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ShowReprintFactureHeader, false);
            _printCreditCardInfoOnFacture = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.PrintCreditCardInfoOnFacture, false);
            _isFactureOutputEnterExitControlEnable = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.IsFactureOutputEnterExitControlEnable, false);
            _reloadAutomaticCreditCard = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ReloadAutomaticCreditCard, false);
            _WPFuseToken = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.WPFUseToken, false);
            _discountForMarketer = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.DiscountForMarketer, 0);
            _printRegionNameOnFacture = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.PrintRegionNameOnFacture, false);
            _printPayOffService0 = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.PrintPayOffService0, false);
            _printPayOffService1 = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.PrintPayOffService1, false);
            _printPayOffService2 = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.PrintPayOffService2, false);
            _factureBackground = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.FactureBackground, false);
            _doesServiceHaveTimeLimit = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.DoesServiceHaveTimeLimit, false);
            // Service start and end times stay as raw strings with "0" as the default. Nothing
            // parses them here, so a malformed value is stored as is.
            _serviceStartTime = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.ServiceStartTime, "0");
            _serviceEndTime = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.ServiceEndTime, "0");
            _additionalPriceCondition = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.AdditionalPriceCondition, false);
            // The additional price condition value is also kept as a string defaulting to "0",
            // separate from its boolean flag above.
            _additionalPriceConditionValue = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.AdditionalPriceConditionValue, "0");
            _creditCardMinAmount = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.CreditCardMinAmount, 0);
            _moneyUnit = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.MoneyUnit, 0);
            _payOffOneHundredPercentDiscount = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.PayOffOneHundredPercentDiscount, false);
            // This date is read as a plain string with an empty default. No conversion to DateTime
            // happens here, unlike the date-based discount dates.
            _factureNumberlastUpdateDate = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.FactureNumberlastUpdateDate, "");
            _isInventoryTransactionForSaleFactureEnable = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.IsInventoryTransactionForSaleFactureEnable, false);
            _canEditFactureAfterPrintFacture = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.CanEditFactureAfterPrintFacture, true);
            // Matches the stored text exactly. Only "2" and "3" change the type; "1", the "1"
            // default and any other text (for example " 2" or "02") all give Name.
            switch (SettingTableUtility.GetStringValue(
                (int)GlobalSettings.SelectDescriptionOption, "1"))
            {
                case "1":
                    _selectDescriptionType = SelectDescriptionType.Name;
                    break;

                case "2":
                    _selectDescriptionType = SelectDescriptionType.Number;
                    break;

                case "3":
                    _selectDescriptionType = SelectDescriptionType.Both;
                    break;

                // Unknown codes fall back to Name, the same result as the default "1".
                default:
                    _selectDescriptionType = SelectDescriptionType.Name;
                    break;
            }
            // A direct cast from int to enum accepts any number. A stored value that is not a
            // defined OnlineDiscountType member is kept as that raw number instead of being
            // replaced by a default.
            _onlineDiscountType = (Infrastructure.Enums.OnlineDiscountType)
                SettingTableUtility.GetIntValue(
                (int)GlobalSettings.DiscountType, 1);
            // Int32.MaxValue is the default argument. A missing setting therefore leaves the check
            // enabled by the rule below, with a limit too large to be reached in practice.
            _unsaveAccountingBillsDayLimit = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.UnsaveAccountingBillsDayLimit, Int32.MaxValue);
            // Only a result of exactly 0 turns the check off. For example, 0 gives false, while
            // 30, -1 and the Int32.MaxValue default all give true.
            if (_unsaveAccountingBillsDayLimit == 0)
                CheckUnsaveAccountingBillsDayLimit = false;
            else
                CheckUnsaveAccountingBillsDayLimit = true;
            _kitchenPrinterOnlyPrintDifferences = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.KitchenPrinterOnlyPrintDifferences, false);
            // This is a cast without validation, as with _onlineDiscountType. The default argument
            // is the First member's underlying number.
            _kitchenPrinterEditedFactureMode = (KitchenPrinterEditedFactureMode)
                SettingTableUtility.GetIntValue(
                (int)GlobalSettings.KitchenPrinterEditedFactureMode, (int)KitchenPrinterEditedFactureMode.First);
            _roundFacturePrice = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.RoundFacturePrice, false);
            _roundFacturePriceTo = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.RoundFacturePriceTo, 1);
            // The rounding step is never zero after loading: 0 becomes 1, while a value such as
            // 500 stays 500. Negative values pass through unchanged.
            if (_roundFacturePriceTo == 0)
                _roundFacturePriceTo = 1;
            // Unlike the direct enum casts, this switch maps only the three known RoundPriceType
            // numbers. Any other stored integer becomes RoundDown, which is also the default
            // argument.
            switch (SettingTableUtility.GetIntValue((int)GlobalSettings.RoundFacturePriceType, (int)RoundPriceType.RoundDown))
            {
                case (int)RoundPriceType.RoundDown:
                    _roundFacturePriceType = RoundPriceType.RoundDown;
                    break;

                case (int)RoundPriceType.RoundUp:
                    _roundFacturePriceType = RoundPriceType.RoundUp;
                    break;

                case (int)RoundPriceType.RoundAutomatic:
                    _roundFacturePriceType = RoundPriceType.RoundAutomatic;
                    break;

                default:
                    _roundFacturePriceType = RoundPriceType.RoundDown;
                    break;
            }
            // The multi-price, inventory and sale flags follow. CanSaleFinishedWare passes true as
            // its default, unlike most flags here.
            _isMultiPriceActive = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.IsMultiPriceActive, false);
            _consoleReportDayLimit = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.ConsoleReportDayLimit, 3);
            _canSaleFinishedWare = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.CanSaleFinishedWare, true);
            _reservationEarnestMoneyAccountId = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.ReservationEarnestMoneyAccountId, 0);
            _isSMenuPollingActive = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.IsSMenuPollingActive, false);
            _isSMenuSpecialOfferActive = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.IsSMenuSpecialOfferActive, false);
            _sMenuWaiterCallMessage = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.SMenuWaiterCallMessage, "");
            _sMenuSubmitOrderMessage = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.SMenuSubmitOrderMessage, "");
            // Image ids default to 0. The website address and about text are plain strings.
            _logoImageID = SettingTableUtility.GetIntValue((int)GlobalSettings.LogoImageId, 0);
            _mainRestaurantPictureImageId = SettingTableUtility.GetIntValue((int)GlobalSettings.MainRestaurantPictureImageId, 0);
            _logoWideImageId = SettingTableUtility.GetIntValue((int)GlobalSettings.LogoWideImageId, 0);
            _websiteAddress = SettingTableUtility.GetStringValue((int)GlobalSettings.WebsiteAddress, "");
            _aboutRestaurant = SettingTableUtility.GetStringValue((int)GlobalSettings.AboutRestaurant, "");
            _sMenuMenuId = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.SMenuMenuId, 1);
            // The digital menu user id uses -1 as its default rather than the 0 or 1 that most ids
            // here use. ControlCenterClientBranchId and OnlinePayBankId do the same below.
            _digitalMenuUserId = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.DigitalMenuUserId, -1);
            _sMenuServiceKind = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.SMenuServiceKind, 0);
            _isDiscountGroupActive = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.IsDiscountGroupActive, false);
            _isWareInventoryActive = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.IsWareInventoryActive, false);
            _callCenterIsActive = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.CallCenterIsActive, false);
            // Call-center node codes: 0 gives ClientAndServer, 1 gives Client and 2 gives Server.
            // The default 0 and any unknown code also give ClientAndServer.
            switch (SettingTableUtility.GetIntValue(
                (int)GlobalSettings.CallCenterNodeType, 0))
            {
                case 0:
                    _callCenterNodeType = Infrastructure.Enums.ClientServerNodeType.ClientAndServer;

                    break;

                case 1:
                    _callCenterNodeType = Infrastructure.Enums.ClientServerNodeType.Client;
                    break;

                case 2:
                    _callCenterNodeType = Infrastructure.Enums.ClientServerNodeType.Server;
                    break;

                // Any code other than 0, 1 or 2 lands here and gets the same result as 0.
                default:
                    _callCenterNodeType = Infrastructure.Enums.ClientServerNodeType.ClientAndServer;
                    break;
            }
            _callCenterServerAddress = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.CallCenterServerAddress, "");
            _callCenterServerMenuId = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.CallCenterServerMenuId, 1);
            _callCenterClientMenuId = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.CallCenterClientMenuId, 1);
            _callCenterClientBranchId = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.CallCenterClientBranchId, 0);
            _discountGroupLastShareRefreshMonth = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.DiscountGroupLastShareRefreshMonth, 0);
            _controlCenterIsActive = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ControlCenterIsActive, false);
            // Unlike the call-center switch above, this one uses -1 as the default argument and
            // matches -1 instead of 0. A stored 0 still ends up as ClientAndServer through the
            // default branch, so -1, 0 and unknown codes behave the same.
            switch (SettingTableUtility.GetIntValue(
                (int)GlobalSettings.ControlCenterNodeType, -1))
            {
                case -1:
                    _controlCenterNodeType = Infrastructure.Enums.ClientServerNodeType.ClientAndServer;

                    break;

                case 1:
                    _controlCenterNodeType = Infrastructure.Enums.ClientServerNodeType.Client;
                    break;

                case 2:
                    _controlCenterNodeType = Infrastructure.Enums.ClientServerNodeType.Server;
                    break;

                default:
                    _controlCenterNodeType = Infrastructure.Enums.ClientServerNodeType.ClientAndServer;
                    break;
            }
            _controlCenterServerAddress = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.ControlCenterServerAddress, "");
            // The control-center branch id uses -1 as its default, while the call-center branch id
            // above uses 0.
            _controlCenterClientBranchId = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.ControlCenterClientBranchId, -1);
            // These flags each mark one kind of data (menu, inventory, regions, member kinds,
            // introduction methods, user groups, members) as defined on or shared through the
            // control-center server. They all default to false.
            _controlCenterIsMenuDefinedOnServer = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ControlCenterIsMenuDefinedOnServer, false);
            _controlCenterIsInventoryControllerAtServer = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ControlCenterIsInventoryControllerAtServer, false);
            _controlCenterIsInventoryDefinedOnServer = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ControlCenterIsInventoryDefinedOnServer, false);
            _controlCenterIsRegionsDefinedOnServer = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ControlCenterIsRegionsDefinedOnServer, false);
            _controlCenterIsMemberKindsDefinedOnServer = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ControlCenterIsMemberKindsDefinedOnServer, false);
            _controlCenterIsMemberIntroductionMethodsDefinedOnServer = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ControlCenterIsMemberIntroductionMethodsDefinedOnServer, false);
            _controlCenterIsUserGroupsDefinedOnServer = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ControlCenterIsUserGroupsDefinedOnServer, false);
            _controlCenterIsMembersSharedBetweenBranches = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ControlCenterIsMembersSharedBetweenBranches, false);
            _controlCenterIsClientSettingsReceived = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ControlCenterIsClientSettingsReceived, false);
            // The last-receive-settings date is read as an integer, not a DateTime, with 0 as the
            // default.
            _controlCenterLastReceiveSettingsDate = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.ControlCenterLastReceiveSettingsDate, 0);
            _controlCenterIsItemRequestEnable = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ControlCenterIsItemRequestEnable, false);
            _controlCenterIsPurchaseFacturesMustBeAcceptedByServer = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.ControlCenterIsPurchaseFacturesMustBeAcceptedByServer, false);
            // The central office account id uses 0 as its default, as the reservation
            // earnest-money account id does above.
            _controlCenterCentralOfficeAccountId = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.ControlCenterCentralOfficeAccountId, 0);
            // Each of the three services, and the member default menu below, uses 1 as its default
            // menu id, matching the SMenu and call-center menu ids.
            _service0MenuId = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.Service0MenuId, 1);
            _service1MenuId = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.Service1MenuId, 1);
            _service2MenuId = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.Service2MenuId, 1);
            _setMemberDefaultMenu = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.SetMemberDefaultMenu, false);
            _memberDefaultMenuId = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.MemberDefaultMenuId, 1);
            _canAssignManyFacturestoOneTable = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.CanAssignManyFacturestoOneTable, false);

            // The new gift system settings are its flag, quantity, price, days and discount
            // percent. Which services it applies to comes from NewGiftSystemService0–2 further
            // down.
            _newGiftSystemEnable = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.NewGiftSystemEnable, false);
            _newGiftSystemQuantity = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.NewGiftSystemQuantity, 0);
            _newGiftSystemPrice = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.NewGiftSystemPrice, 0);
            _newGiftSystemDays = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.NewGiftSystemDays, 0);
            _newGiftSystemDiscountPercent = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.NewGiftSystemDiscountPercent, 0);

            // From here on the setting keys are written with the full namespace; they are passed
            // through the same (int) cast as the shorter keys above.
            _isOnlineDiscountEnable = SettingTableUtility.GetBoolValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.IsOnlineDiscountEnable, false);
            _onlineDiscountUserName = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.OnlineDiscountUserName, "");
            // Credentials such as this password are stored in the field as the plain strings
            // returned by the lookup. No decoding is done in this method.
            _onlineDiscountPassword = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.OnlineDiscountPassword, "");
            _onlineDiscountBranchGuid = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.OnlineDiscountBranchGuid, "");
            _useGarnono = SettingTableUtility.GetBoolValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.UseGarnono, false);
            // The field _usePersianFormat is filled from the key spelled UsePersionFormat; both
            // names are used exactly as they stand.
            _usePersianFormat = SettingTableUtility.GetBoolValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.UsePersionFormat, false);
            _printAutoOrderForTablet = SettingTableUtility.GetBoolValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.PrintAutoOrderTablet, false);

            // The QR-code flag and its related strings follow, each defaulting to the empty string
            // and stored without validation.
            _printQrCodeOnFacture = SettingTableUtility.GetBoolValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.PrintQrCodeOnFacture, false);
            _qrCodeMerchnandId = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.QrCodeMerchnandId, "");
            _qrCodeRefrenceId = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.QrCodeRefrenceId, "");
            _qrCodeNotifyId = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.QrCodeNotifyId, "");
            _qrCodeOrderId = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.QrCodeOrderId, "");
            _qrCodeNotificationHost = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.QrCodeNotificationHost, "");
            _qrCodeNotificationUser = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.QrCodeNotificationUser, "");
            _qrCodeNotificationPassword = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.QrCodeNotificationPassword, "");
            _qrCodeSign = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.QrCodeSign, "");
            _qrCodeHID = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.QrCodeHID, "");
            _qrCodeSID = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.QrCodeSID, "");
            _qrCodeAID = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.QrCodeAID, "");
            _qrCodeURL = SettingTableUtility.GetStringValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.QrCodeURL, "");
            _showWPFConsole = SettingTableUtility.GetBoolValue(
                   (int)POS.SettingController.Business.Classes.GlobalSettings.ShowWPFConsole, false);
            _createInvoiceAfterPaidOff = SettingTableUtility.GetBoolValue(
                   (int)POS.SettingController.Business.Classes.GlobalSettings.CreateInvoiceAfterpaidOff, false);

            _isCustomerClubEnable = SettingTableUtility.GetBoolValue(
                   (int)POS.SettingController.Business.Classes.GlobalSettings.IsCustomerClubEnable, false);
            _customerClubRestaurantName = SettingTableUtility.GetStringValue(
                   (int)POS.SettingController.Business.Classes.GlobalSettings.CustomerClubRestaurantName, "");
            _customerClubMobile = SettingTableUtility.GetStringValue(
                   (int)POS.SettingController.Business.Classes.GlobalSettings.CustomerClubMobile, "");
            _customerClubURL = SettingTableUtility.GetStringValue(
                   (int)POS.SettingController.Business.Classes.GlobalSettings.CustomerClubURL, "");
            _customerClubUserName = SettingTableUtility.GetStringValue(
                   (int)POS.SettingController.Business.Classes.GlobalSettings.CustomerClubUserName, "");
            _customerClubPassword = SettingTableUtility.GetStringValue(
                   (int)POS.SettingController.Business.Classes.GlobalSettings.CustomerClubPassword, "");

            // This reads the customer id from the settings table into _customerId. It is a
            // different member from the customerId that LoadConnectionString fills from
            // Lorviro.cfg.
            _customerId = SettingTableUtility.GetStringValue(
                    (int)Business.Classes.GlobalSettings.CustomerId, "");

            _notifyKitchenOnChangedTable = SettingTableUtility.GetBoolValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.NotifyKitchenOnChangedTable, false);
            _sendSMSEditInvoice = SettingTableUtility.GetBoolValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.SendSmsEditInvoice, false);
            _bossMobile = SettingTableUtility.GetStringValue(
                   (int)POS.SettingController.Business.Classes.GlobalSettings.BossMobile, "");
            _showGregorianDate = SettingTableUtility.GetBoolValue(
                  (int)POS.SettingController.Business.Classes.GlobalSettings.ShowGregorianDate, false);
            _enableOnlinePay = SettingTableUtility.GetBoolValue(
                  (int)POS.SettingController.Business.Classes.GlobalSettings.EnableOnlinePay, false);
            _tokenOnlinePay = SettingTableUtility.GetStringValue(
                   (int)POS.SettingController.Business.Classes.GlobalSettings.TokenOnlinePay, "");
            // The online-pay bank id uses -1 as its default.
            _onlinePayBankId = SettingTableUtility.GetIntValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.OnlinePayBankId, -1);
            _customPhoneFormat = SettingTableUtility.GetStringValue(
                    (int)POS.SettingController.Business.Classes.GlobalSettings.CustomPhoneFormat, "");
            _customMobileFormat = SettingTableUtility.GetStringValue(
                   (int)POS.SettingController.Business.Classes.GlobalSettings.CustomMobileFormat, "");
            // This is an unvalidated int-to-enum cast. The default argument is the Token member's
            // number, and any other stored integer is kept even if it is not a defined
            // OnlinePayType member.
            _onlinePayType = (Infrastructure.Enums.OnlinePayType)
                SettingTableUtility.GetIntValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.OnlinePayType, (int)OnlinePayType.Token);
            _onlinePayUserName = SettingTableUtility.GetStringValue(
                   (int)POS.SettingController.Business.Classes.GlobalSettings.OnlinePayUserName, "");
            _onlinePayPassword = SettingTableUtility.GetStringValue(
                   (int)POS.SettingController.Business.Classes.GlobalSettings.OnlinePayPassword, "");

            // These per-service flags, and the BasedDiscount ones below, use the same 0/1/2
            // service indexing as the service percentages.
            _newGiftService0 = SettingTableUtility.GetBoolValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.NewGiftSystemService0, false);
            _newGiftService1 = SettingTableUtility.GetBoolValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.NewGiftSystemService1, false);
            _newGiftService2 = SettingTableUtility.GetBoolValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.NewGiftSystemService2, false);

            _basedDiscountService0 = SettingTableUtility.GetBoolValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.BasedDiscountService0, false);
            _basedDiscountService1 = SettingTableUtility.GetBoolValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.BasedDiscountService1, false);
            _basedDiscountService2 = SettingTableUtility.GetBoolValue(
                (int)POS.SettingController.Business.Classes.GlobalSettings.BasedDiscountService2, false);

            // The cap on discounts given by users defaults to 0. Nothing here checks its range.
            _maxDiscountByUsers = SettingTableUtility.GetIntValue(
               (int)POS.SettingController.Business.Classes.GlobalSettings.MaxDiscountByUsers, 0);

            _askPrintOrderPPC = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.AskPrintOrderPPC, false);
            _defaultWareCategoryDiscountSystemEnable = SettingTableUtility.GetBoolValue(
                (int)GlobalSettings.DefaultWareCategoryDiscountSystemEnable, false);
            _discountCardType = SettingTableUtility.GetIntValue(
                (int)GlobalSettings.DiscountCardType, 0);
            // The license server address is read last, and it is the final field this method
            // assigns.
            _licenseServerAddress = SettingTableUtility.GetStringValue(
                (int)GlobalSettings.LicenseServerAddress, "");
        }
        /// <summary>
        /// Builds the ADO.NET connection string and the Entity Framework connection string from
        /// Lorviro.cfg in the application base folder. It throws if that file is missing, so it must
        /// run before any database access, including LoadGlobalSettings.
        /// </summary>
        public static void LoadConnectionString()
        {
            // These empty initial values never survive. C# requires DecodeConfig to assign every
            // out argument before it returns normally.
            string source = "";
            string initialCatalog = "";
            string userId = "";
            string password = "";

            // The existence check uses the full path under the application base directory.
            // DecodeConfig below receives only the bare file name and does its own file lookup.
            if (!File.Exists(AppDomain.CurrentDomain.BaseDirectory + "\\Lorviro.cfg"))
                throw new Exception("در مسیر نصب برنامه موجود نمی باشد" + " LORVIRO.cfg فایل");


            // These three config entries are overwritten with a single space before decoding. The
            // stored values are therefore not used; the connection is always built from Lorviro.cfg.
            ConfigFileUtility.SetValue("LORVIROBankConnectionString", " ");
            ConfigFileUtility.SetValue("LORVIROBankConnectionStringServer", " ");
            ConfigFileUtility.SetValue("LORVIROBankConnectionStringClient", " ");

            // If DecodeConfig throws, neither connection string below is assigned, so both keep
            // their previous values. The three config entries have already been blanked by that
            // point.
            ConfigReader cr = new ConfigReader();
            // Fills the four locals and the class member customerId from the file.
            cr.DecodeConfig("Lorviro.cfg", out source, out initialCatalog, out userId, out password, out customerId);

            // This connection uses SQL Server authentication with the decoded user and password,
            // because Integrated Security is false. The four values are inserted exactly as
            // decoded.
            string connectionString = "Data Source=" + source + ";Initial Catalog=" + initialCatalog + ";"
                + "Integrated Security=false;User ID=" + userId +
                   ";Password=" + password + ";";

            // The Entity Framework form wraps the same server, catalog and credentials as the
            // provider connection string. The metadata points at the embedded csdl, ssdl and msl
            // resources of LORVIROBankAccountingModel. MultipleActiveResultSets lets EF keep several
            // readers open on one connection.
            OnlineConnectionString = "metadata=res://*/Models.LORVIROBankAccountingModel.csdl|res://*/Models.LORVIROBankAccountingModel.ssdl|res://*/Models.LORVIROBankAccountingModel.msl;provider=System.Data.SqlClient;provider connection string=\"data source=" + source +
                 ";initial catalog=" + initialCatalog + ";User ID=" + userId + ";Password=" + password + ";MultipleActiveResultSets=True;App=EntityFramework\"";

            // Published last, after OnlineConnectionString, so ConnectionUtility only receives the
            // new string once both forms have been built.
            ConnectionUtility.ConnectionString = connectionString;
        }
    }
}
