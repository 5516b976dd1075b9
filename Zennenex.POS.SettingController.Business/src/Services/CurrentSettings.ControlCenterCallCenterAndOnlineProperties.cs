/*
 * Exposes application settings as static properties, each backed by a cached field and changed
 * through a write-then-cache setter. Every setter calls either SettingTableUtility.SetValue, keyed
 * by a GlobalSettings member cast to int, or ConfigFileUtility.SetValue, keyed by the property's
 * own name. The cached field is assigned only when that call returns true, and the getters return
 * the cached field. A failed write therefore leaves readers seeing the previous value, and the
 * caller gets no signal beyond reading the property back. Two setters do more after a successful
 * write: one derives a full call-center server URL, and one mirrors its flag into
 * _settingControllerService.GlobalSettings.
 */
using Zennenex.POS.SettingController.Business.Classes;
using Zennenex.Infrastructure.Enums;
using Zennenex.Utility;

namespace Zennenex.POS.SettingController.Business.Services
{
    /// <summary>
    /// new static class which is availbale everywhere and is used to get the setting for the controllers
    /// </summary>
    public static partial class CurrentSettings
    {
        /// <summary>
        /// Selects which description variant is used. It accepts only the three named
        /// SelectDescriptionType members.
        /// </summary>
        public static SelectDescriptionType SelectDescriptionType
        {
            set
            {
                // Any value outside Description, Description2 and Description3 matches no case.
                // Nothing is then written, the cached field keeps its previous value, and the
                // caller is not told.
                switch (value)
                {
                    case SelectDescriptionType.Description:
                        // Each case passes the enum constant it matched rather than value itself.
                        // The stored number is the same either way. For example, setting
                        // Description2 stores (int)SelectDescriptionType.Description2 under the
                        // SelectDescriptionType key, and the cache changes only if SetValue
                        // returns true.
                        if (SettingTableUtility.SetValue((int)GlobalSettings.SelectDescriptionType, (int)SelectDescriptionType.Description))
                        {
                            // Reached only after a successful write, so the cache never holds a
                            // variant that the store rejected through this setter.
                            _selectDescriptionType = value;
                        }
                        break;

                    case SelectDescriptionType.Description2:
                        if (SettingTableUtility.SetValue((int)GlobalSettings.SelectDescriptionType, (int)SelectDescriptionType.Description2))
                        {
                            _selectDescriptionType = value;
                        }
                        break;

                    case SelectDescriptionType.Description3:
                        if (SettingTableUtility.SetValue((int)GlobalSettings.SelectDescriptionType, (int)SelectDescriptionType.Description3))
                        {
                            _selectDescriptionType = value;
                        }
                        break;
                }
            }
            // Returns the cached field without consulting SettingTableUtility. The getter itself
            // never re-reads the stored value.
            get
            {
                return _selectDescriptionType;
            }
        }

        /// <summary>
        /// A day-count limit stored as a plain int. No range check is made here, so zero or
        /// negative numbers reach SetValue unchanged.
        /// </summary>
        public static int UnsaveAccountingBillsDayLimit
        {
            set
            {
                // The key is the integer value of the GlobalSettings member. Renumbering that enum
                // would make this property address a different stored entry.
                if (SettingTableUtility.SetValue((int)GlobalSettings.UnsaveAccountingBillsDayLimit, value))
                {
                    // Assigned only on a true result. A rejected write leaves the earlier limit
                    // visible to every reader of the getter.
                    _unsaveAccountingBillsDayLimit = value;
                }
            }
            get
            {
                return _unsaveAccountingBillsDayLimit;
            }
        }

        /// <summary>
        /// The bool argument selects the bool overload of SetValue at compile time. The same
        /// pattern applies to every bool property below.
        /// </summary>
        public static bool KitchenPrinterOnlyPrintDifferences
        {
            set
            {
                // Setting the value it already holds still calls SetValue, because no comparison
                // with the cached field is made first.
                if (SettingTableUtility.SetValue((int)GlobalSettings.KitchenPrinterOnlyPrintDifferences, value))
                {
                    _kitchenPrinterOnlyPrintDifferences = value;
                }
            }
            get
            {
                return _kitchenPrinterOnlyPrintDifferences;
            }
        }

        /// <summary>
        /// A single flag. Its setter has the same write-then-cache order as the others, and failure
        /// keeps the old flag.
        /// </summary>
        public static bool CanEditFactureAfterPrintFacture
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CanEditFactureAfterPrintFacture, value))
                {
                    _canEditFactureAfterPrintFacture = value;
                }
            }
            get
            {
                return _canEditFactureAfterPrintFacture;
            }
        }

        /// <summary>
        /// An enum setting stored as its underlying int. Renumbering
        /// KitchenPrinterEditedFactureMode members would change what previously stored numbers mean
        /// when they are read back.
        /// </summary>
        public static KitchenPrinterEditedFactureMode KitchenPrinterEditedFactureMode
        {
            set
            {
                // Both casts are needed: the key is the GlobalSettings member as int, and the
                // value is the KitchenPrinterEditedFactureMode member as int.
                if (SettingTableUtility.SetValue((int)GlobalSettings.KitchenPrinterEditedFactureMode, (int)value))
                {
                    _kitchenPrinterEditedFactureMode = value;
                }
            }
            get
            {
                return _kitchenPrinterEditedFactureMode;
            }
        }

        /// <summary>
        /// The first of three parallel flags indexed 0, 1 and 2. Each has its own key, so setting
        /// one never changes the other two.
        /// </summary>
        public static bool PrintPayOffService0
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.PrintPayOffService0, value))
                {
                    _printPayOffService0 = value;
                }
            }
            get
            {
                return _printPayOffService0;
            }
        }

        /// <summary>
        /// Independent of PrintPayOffService0 and PrintPayOffService2. Its write succeeds or fails
        /// on its own.
        /// </summary>
        public static bool PrintPayOffService1
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.PrintPayOffService1, value))
                {
                    _printPayOffService1 = value;
                }
            }
            get
            {
                return _printPayOffService1;
            }
        }

        /// <summary>
        /// The third flag of the set. Callers that change all three make three separate SetValue
        /// calls, with no grouping between them.
        /// </summary>
        public static bool PrintPayOffService2
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.PrintPayOffService2, value))
                {
                    _printPayOffService2 = value;
                }
            }
            get
            {
                return _printPayOffService2;
            }
        }

        /// <summary>
        /// A plain flag, written and cached in the same way as the properties above.
        /// </summary>
        public static bool FactureBackground
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.FactureBackground, value))
                {
                    _factureBackground = value;
                }
            }
            get
            {
                return _factureBackground;
            }
        }

        /// <summary>
        /// This flag, RoundFacturePriceTo and RoundFacturePriceType are written by three separate
        /// setters. If one write fails, the others can already be applied, leaving a mixed
        /// combination cached.
        /// </summary>
        public static bool RoundFacturePrice
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.RoundFacturePrice, value))
                {
                    _roundFacturePrice = value;
                }
            }
            get
            {
                return _roundFacturePrice;
            }
        }

        /// <summary>
        /// The int is passed through without validation, so zero or a negative number is stored as
        /// given if SetValue accepts it.
        /// </summary>
        public static int RoundFacturePriceTo
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.RoundFacturePriceTo, value))
                {
                    _roundFacturePriceTo = value;
                }
            }
            get
            {
                return _roundFacturePriceTo;
            }
        }

        /// <summary>
        /// An enum stored as int, in the same way as KitchenPrinterEditedFactureMode. The cache
        /// holds the enum value, not the stored number.
        /// </summary>
        public static RoundPriceType RoundFacturePriceType
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.RoundFacturePriceType, (int)value))
                {
                    _roundFacturePriceType = value;
                }
            }
            get
            {
                return _roundFacturePriceType;
            }
        }

        /// <summary>
        /// A plain flag. A false return from SetValue keeps the previous activation state cached.
        /// </summary>
        public static bool IsMultiPriceActive
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsMultiPriceActive, value))
                {
                    _isMultiPriceActive = value;
                }
            }
            get
            {
                return _isMultiPriceActive;
            }
        }

        /// <summary>
        /// Another day limit stored as an unchecked int. It has its own key, separate from
        /// UnsaveAccountingBillsDayLimit.
        /// </summary>
        public static int ConsoleReportDayLimit
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ConsoleReportDayLimit, value))
                {
                    _consoleReportDayLimit = value;
                }
            }
            get
            {
                return _consoleReportDayLimit;
            }
        }

        /// <summary>
        /// A plain flag using the bool overload of SetValue.
        /// </summary>
        public static bool CanSaleFinishedWare
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CanSaleFinishedWare, value))
                {
                    _canSaleFinishedWare = value;
                }
            }
            get
            {
                return _canSaleFinishedWare;
            }
        }

        /// <summary>
        /// The only property here that propagates its value to a second holder after a successful
        /// write.
        /// </summary>
        public static bool CanAssignManyFacturestoOneTable
        {
            set
            {
                // Both assignments sit inside the success branch. A failed write leaves the cached
                // field and the service's copy agreeing on the old value.
                if (SettingTableUtility.SetValue((int)GlobalSettings.CanAssignManyFacturestoOneTable, value))
                {
                    _canAssignManyFacturestoOneTable = value;
                    // Keeps _settingControllerService.GlobalSettings in step with the cached
                    // field. Skipping this line would let the two holders disagree after a change
                    // made through this property.
                    _settingControllerService.GlobalSettings.CanAssignManyFacturestoOneTable = value;
                }
            }
            get
            {
                return _canAssignManyFacturestoOneTable;
            }
        }

        /// <summary>
        /// Holds an account id as an int. No check is made here that the id refers to anything; the
        /// number is stored as given.
        /// </summary>
        public static int ReservationEarnestMoneyAccountId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ReservationEarnestMoneyAccountId, value))
                {
                    _reservationEarnestMoneyAccountId = value;
                }
            }
            get
            {
                return _reservationEarnestMoneyAccountId;
            }
        }

        /// <summary>
        /// A plain flag on its own key.
        /// </summary>
        public static bool IsSMenuPollingActive
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsSMenuPollingActive, value))
                {
                    _isSMenuPollingActive = value;
                }
            }
            get
            {
                return _isSMenuPollingActive;
            }
        }

        /// <summary>
        /// Independent of IsSMenuPollingActive. Each of the two flags has its own SetValue call.
        /// </summary>
        public static bool IsSMenuSpecialOfferActive
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsSMenuSpecialOfferActive, value))
                {
                    _isSMenuSpecialOfferActive = value;
                }
            }
            get
            {
                return _isSMenuSpecialOfferActive;
            }
        }

        /// <summary>
        /// A text setting. The string, including null or empty, is handed to SetValue unchanged,
        /// with no trimming or length check here.
        /// </summary>
        public static string SMenuWaiterCallMessage
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.SMenuWaiterCallMessage, value))
                {
                    _sMenuWaiterCallMessage = value;
                }
            }
            get
            {
                return _sMenuWaiterCallMessage;
            }
        }

        /// <summary>
        /// Stored and cached the same way as SMenuWaiterCallMessage, under a separate key.
        /// </summary>
        public static string SMenuSubmitOrderMessage
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.SMenuSubmitOrderMessage, value))
                {
                    _sMenuSubmitOrderMessage = value;
                }
            }
            get
            {
                return _sMenuSubmitOrderMessage;
            }
        }

        /// <summary>
        /// An int rather than an enum, so any integer passes through to SetValue with no member
        /// check.
        /// </summary>
        public static int SMenuServiceKind
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.SMenuServiceKind, value))
                {
                    _sMenuServiceKind = value;
                }
            }
            get
            {
                return _sMenuServiceKind;
            }
        }

        /// <summary>
        /// An image id stored as an unchecked int.
        /// </summary>
        public static int LogoImageID
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.LogoImageID, value))
                {
                    _logoImageID = value;
                }
            }
            get
            {
                return _logoImageID;
            }
        }

        /// <summary>
        /// A separate image id with its own key, unrelated to LogoImageID in this code.
        /// </summary>
        public static int MainRestaurantPictureImageId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.MainRestaurantPictureImageId, value))
                {
                    _mainRestaurantPictureImageId = value;
                }
            }
            get
            {
                return _mainRestaurantPictureImageId;
            }
        }

        /// <summary>
        /// A third image id. The three image properties are written independently of each other.
        /// </summary>
        public static int LogoWideImageId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.LogoWideImageId, value))
                {
                    _logoWideImageId = value;
                }
            }
            get
            {
                return _logoWideImageId;
            }
        }

        /// <summary>
        /// The text is stored as given; no format check is applied before SetValue.
        /// </summary>
        public static string WebsiteAddress
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.WebsiteAddress, value))
                {
                    _websiteAddress = value;
                }
            }
            get
            {
                return _websiteAddress;
            }
        }

        /// <summary>
        /// Free text passed to SetValue unchanged.
        /// </summary>
        public static string AboutRestaurant
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.AboutRestaurant, value))
                {
                    _aboutRestaurant = value;
                }
            }
            get
            {
                return _aboutRestaurant;
            }
        }

        /// <summary>
        /// A menu id. This setter does not check it against any menu list.
        /// </summary>
        public static int SMenuMenuId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.SMenuMenuId, value))
                {
                    _sMenuMenuId = value;
                }
            }
            get
            {
                return _sMenuMenuId;
            }
        }

        /// <summary>
        /// An int id stored without validation.
        /// </summary>
        public static int DigitalMenuUserId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.DigitalMenuUserId, value))
                {
                    _digitalMenuUserId = value;
                }
            }
            get
            {
                return _digitalMenuUserId;
            }
        }

        /// <summary>
        /// A plain flag. Failure keeps the previous state cached.
        /// </summary>
        public static bool IsDiscountGroupActive
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsDiscountGroupActive, value))
                {
                    _isDiscountGroupActive = value;
                }
            }
            get
            {
                return _isDiscountGroupActive;
            }
        }

        /// <summary>
        /// A plain flag on its own key.
        /// </summary>
        public static bool IsWareInventoryActive
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsWareInventoryActive, value))
                {
                    _isWareInventoryActive = value;
                }
            }
            get
            {
                return _isWareInventoryActive;
            }
        }

        /// <summary>
        /// An activation flag. Setting it does not change CallCenterNodeType or the server address
        /// properties.
        /// </summary>
        public static bool CallCenterIsActive
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CallCenterIsActive, value))
                {
                    _callCenterIsActive = value;
                }
            }
            get
            {
                return _callCenterIsActive;
            }
        }

        /// <summary>
        /// A ClientServerNodeType stored as its underlying int. The cache holds the enum member.
        /// </summary>
        public static ClientServerNodeType CallCenterNodeType
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CallCenterNodeType, (int)value))
                {
                    _callCenterNodeType = value;
                }
            }
            get
            {
                return _callCenterNodeType;
            }
        }

        /// <summary>
        /// Has a private setter and is assigned only inside CallCenterServerAddress's setter, so
        /// outside the class it is read-only.
        /// </summary>
        public static string CallCenterServerFullAddress { private set; get; }

        /// <summary>
        /// Setting the host both stores it and rebuilds CallCenterServerFullAddress from it.
        /// </summary>
        public static string CallCenterServerAddress
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CallCenterServerAddress, value))
                {
                    _callCenterServerAddress = value;
                    // Builds the URL by wrapping the host in the http scheme, port 9000 and the
                    // /CallCenter/Server/ path. For example, a host named srv gives http, then
                    // srv, then :9000, then that path. It runs only after a successful write, so a
                    // failed write leaves the previous full address as it was.
                    CallCenterServerFullAddress = $"http://{value}:9000/CallCenter/Server/";

                }
            }
            get
            {
                return _callCenterServerAddress;
            }
        }

        /// <summary>
        /// A menu id for the server side, stored independently of CallCenterClientMenuId.
        /// </summary>
        public static int CallCenterServerMenuId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CallCenterServerMenuId, value))
                {
                    _callCenterServerMenuId = value;
                }
            }
            get
            {
                return _callCenterServerMenuId;
            }
        }

        /// <summary>
        /// A menu id for the client side, with its own key.
        /// </summary>
        public static int CallCenterClientMenuId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CallCenterClientMenuId, value))
                {
                    _callCenterClientMenuId = value;
                }
            }
            get
            {
                return _callCenterClientMenuId;
            }
        }

        /// <summary>
        /// A branch id. It is separate from ControlCenterClientBranchId, and each has its own key.
        /// </summary>
        public static int CallCenterClientBranchId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CallCenterClientBranchId, value))
                {
                    _callCenterClientBranchId = value;
                }
            }
            get
            {
                return _callCenterClientBranchId;
            }
        }
        /// <summary>
        /// A month held as an int. This setter applies no 1 to 12 range check.
        /// </summary>
        public static int DiscountGroupLastShareRefreshMonth
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.DiscountGroupLastShareRefreshMonth, value))
                {
                    _discountGroupLastShareRefreshMonth = value;
                }
            }
            get
            {
                return _discountGroupLastShareRefreshMonth;
            }
        }

        /// <summary>
        /// An activation flag with the same shape as CallCenterIsActive, under its own key.
        /// </summary>
        public static bool ControlCenterIsActive
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterIsActive, value))
                {
                    _controlCenterIsActive = value;
                }
            }
            get
            {
                return _controlCenterIsActive;
            }
        }
        /// <summary>
        /// An enum stored as int, separate from CallCenterNodeType.
        /// </summary>
        public static ClientServerNodeType ControlCenterNodeType
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterNodeType, (int)value))
                {
                    _controlCenterNodeType = value;
                }
            }
            get
            {
                return _controlCenterNodeType;
            }
        }

        /// <summary>
        /// Unlike CallCenterServerAddress, this setter derives no full address. Only the raw string
        /// is stored and cached.
        /// </summary>
        public static string ControlCenterServerAddress
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterServerAddress, value))
                {
                    _controlCenterServerAddress = value;
                }
            }
            get
            {
                return _controlCenterServerAddress;
            }
        }

        /// <summary>
        /// A branch id stored as an unchecked int.
        /// </summary>
        public static int ControlCenterClientBranchId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterClientBranchId, value))
                {
                    _controlCenterClientBranchId = value;
                }
            }
            get
            {
                return _controlCenterClientBranchId;
            }
        }

        /// <summary>
        /// The first of several flags naming what is defined on the server. Each is written
        /// separately, so changing a group of them takes one SetValue call per flag.
        /// </summary>
        public static bool ControlCenterIsMenuDefinedOnServer
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterIsMenuDefinedOnServer, value))
                {
                    _controlCenterIsMenuDefinedOnServer = value;
                }
            }
            get
            {
                return _controlCenterIsMenuDefinedOnServer;
            }
        }

        /// <summary>
        /// A plain flag with its own key.
        /// </summary>
        public static bool ControlCenterIsInventoryControllerAtServer
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterIsInventoryControllerAtServer, value))
                {
                    _controlCenterIsInventoryControllerAtServer = value;
                }
            }
            get
            {
                return _controlCenterIsInventoryControllerAtServer;
            }
        }

        /// <summary>
        /// Independent of ControlCenterIsInventoryControllerAtServer. Setting one does not set the
        /// other.
        /// </summary>
        public static bool ControlCenterIsInventoryDefinedOnServer
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterIsInventoryDefinedOnServer, value))
                {
                    _controlCenterIsInventoryDefinedOnServer = value;
                }
            }
            get
            {
                return _controlCenterIsInventoryDefinedOnServer;
            }
        }

        /// <summary>
        /// A plain flag on its own key.
        /// </summary>
        public static bool ControlCenterIsRegionsDefinedOnServer
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterIsRegionsDefinedOnServer, value))
                {
                    _controlCenterIsRegionsDefinedOnServer = value;
                }
            }
            get
            {
                return _controlCenterIsRegionsDefinedOnServer;
            }
        }

        /// <summary>
        /// A plain flag on its own key.
        /// </summary>
        public static bool ControlCenterIsMemberKindsDefinedOnServer
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterIsMemberKindsDefinedOnServer, value))
                {
                    _controlCenterIsMemberKindsDefinedOnServer = value;
                }
            }
            get
            {
                return _controlCenterIsMemberKindsDefinedOnServer;
            }
        }

        /// <summary>
        /// A plain flag on its own key.
        /// </summary>
        public static bool ControlCenterIsMemberIntroductionMethodsDefinedOnServer
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterIsMemberIntroductionMethodsDefinedOnServer, value))
                {
                    _controlCenterIsMemberIntroductionMethodsDefinedOnServer = value;
                }
            }
            get
            {
                return _controlCenterIsMemberIntroductionMethodsDefinedOnServer;
            }
        }

        /// <summary>
        /// A plain flag on its own key.
        /// </summary>
        public static bool ControlCenterIsUserGroupsDefinedOnServer
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterIsUserGroupsDefinedOnServer, value))
                {
                    _controlCenterIsUserGroupsDefinedOnServer = value;
                }
            }
            get
            {
                return _controlCenterIsUserGroupsDefinedOnServer;
            }
        }

        /// <summary>
        /// A plain flag on its own key.
        /// </summary>
        public static bool ControlCenterIsMembersSharedBetweenBranches
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterIsMembersSharedBetweenBranches, value))
                {
                    _controlCenterIsMembersSharedBetweenBranches = value;
                }
            }
            get
            {
                return _controlCenterIsMembersSharedBetweenBranches;
            }
        }

        /// <summary>
        /// A flag written through the same setter path as the others. Nothing here sets it
        /// automatically when settings arrive.
        /// </summary>
        public static bool ControlCenterIsClientSettingsReceived
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterIsClientSettingsReceived, value))
                {
                    _controlCenterIsClientSettingsReceived = value;
                }
            }
            get
            {
                return _controlCenterIsClientSettingsReceived;
            }
        }

        /// <summary>
        /// A date carried as an int. This code does no conversion or validation, so the number is
        /// stored as given.
        /// </summary>
        public static int ControlCenterLastReceiveSettingsDate
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterLastReceiveSettingsDate, value))
                {
                    _controlCenterLastReceiveSettingsDate = value;
                }
            }
            get
            {
                return _controlCenterLastReceiveSettingsDate;
            }
        }

        /// <summary>
        /// A plain flag on its own key.
        /// </summary>
        public static bool ControlCenterIsItemRequestEnable
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterIsItemRequestEnable, value))
                {
                    _controlCenterIsItemRequestEnable = value;
                }
            }
            get
            {
                return _controlCenterIsItemRequestEnable;
            }
        }

        /// <summary>
        /// A plain flag on its own key.
        /// </summary>
        public static bool ControlCenterIsPurchaseFacturesMustBeAcceptedByServer
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterIsPurchaseFacturesMustBeAcceptedByServer, value))
                {
                    _controlCenterIsPurchaseFacturesMustBeAcceptedByServer = value;
                }
            }
            get
            {
                return _controlCenterIsPurchaseFacturesMustBeAcceptedByServer;
            }
        }

        /// <summary>
        /// An account id stored without validation.
        /// </summary>
        public static int ControlCenterCentralOfficeAccountId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ControlCenterCentralOfficeAccountId, value))
                {
                    _controlCenterCentralOfficeAccountId = value;
                }
            }
            get
            {
                return _controlCenterCentralOfficeAccountId;
            }
        }

        /// <summary>
        /// The menu id for service index 0, parallel to PrintPayOffService0. Each index has its own
        /// key.
        /// </summary>
        public static int Service0MenuId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.Service0MenuId, value))
                {
                    _service0MenuId = value;
                }
            }
            get
            {
                return _service0MenuId;
            }
        }

        /// <summary>
        /// The menu id for service index 1.
        /// </summary>
        public static int Service1MenuId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.Service1MenuId, value))
                {
                    _service1MenuId = value;
                }
            }
            get
            {
                return _service1MenuId;
            }
        }

        /// <summary>
        /// The menu id for service index 2.
        /// </summary>
        public static int Service2MenuId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.Service2MenuId, value))
                {
                    _service2MenuId = value;
                }
            }
            get
            {
                return _service2MenuId;
            }
        }

        /// <summary>
        /// Independent of MemberDefaultMenuId. Setting the id does not turn this flag on, and
        /// clearing this flag does not clear the id.
        /// </summary>
        public static bool SetMemberDefaultMenu
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.SetMemberDefaultMenu, value))
                {
                    _setMemberDefaultMenu = value;
                }
            }
            get
            {
                return _setMemberDefaultMenu;
            }
        }

        /// <summary>
        /// A menu id stored as an unchecked int.
        /// </summary>
        public static int MemberDefaultMenuId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.MemberDefaultMenuId, value))
                {
                    _memberDefaultMenuId = value;
                }
            }
            get
            {
                return _memberDefaultMenuId;
            }
        }

        /// <summary>
        /// Written through ConfigFileUtility instead of SettingTableUtility, so it is kept in a
        /// different store from most properties here.
        /// </summary>
        public static bool UseSpecificMenu
        {
            set
            {
                // The key is the property's own name. Renaming the property changes the key passed
                // to ConfigFileUtility.
                if (ConfigFileUtility.SetValue(nameof(UseSpecificMenu), value))
                {
                    _useSpecificMenu = value;
                }
            }
            get
            {
                return _useSpecificMenu;
            }
        }

        public static int DefaultMenuId
        {
            set
            {
                // Uses the same name-based key as UseSpecificMenu. The cache changes only when
                // ConfigFileUtility.SetValue returns true.
                if (ConfigFileUtility.SetValue(nameof(DefaultMenuId), value))
                {
                    _defaultMenuId = value;
                }
            }
            get
            {
                return _defaultMenuId;
            }
        }

        /// <summary>
        /// A date kept as a string and not parsed here, so any text, including null, is passed to
        /// ConfigFileUtility as given.
        /// </summary>
        public static string LastBackUpDate
        {
            set
            {
                if (ConfigFileUtility.SetValue(nameof(LastBackUpDate), value))
                {
                    _lastBackUpDate = value;
                }
            }
            get
            {
                return _lastBackUpDate;
            }
        }

        /// <summary>
        /// The master flag for the NewGift settings that follow. Setting it does not change any of
        /// them.
        /// </summary>
        public static bool NewGiftSystemEnable
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.NewGiftSystemEnable, value))
                {
                    _newGiftSystemEnable = value;
                }
            }
            get
            {
                return _newGiftSystemEnable;
            }
        }

        /// <summary>
        /// The first of three per-service flags indexed 0 to 2, each on its own key.
        /// </summary>
        public static bool NewGiftService0
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.NewGiftService0, value))
                {
                    _newGiftService0 = value;
                }
            }
            get
            {
                return _newGiftService0;
            }
        }

        /// <summary>
        /// The per-service flag for index 1.
        /// </summary>
        public static bool NewGiftService1
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.NewGiftService1, value))
                {
                    _newGiftService1 = value;
                }
            }
            get
            {
                return _newGiftService1;
            }
        }

        /// <summary>
        /// The per-service flag for index 2.
        /// </summary>
        public static bool NewGiftService2
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.NewGiftService2, value))
                {
                    _newGiftService2 = value;
                }
            }
            get
            {
                return _newGiftService2;
            }
        }

        /// <summary>
        /// A quantity stored as an unchecked int. Zero or negative values pass through.
        /// </summary>
        public static int NewGiftSystemQuantity
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.NewGiftSystemQuantity, value))
                {
                    _newGiftSystemQuantity = value;
                }
            }
            get
            {
                return _newGiftSystemQuantity;
            }
        }

        /// <summary>
        /// A price kept as an int, so fractional amounts cannot be expressed through this property.
        /// </summary>
        public static int NewGiftSystemPrice
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.NewGiftSystemPrice, value))
                {
                    _newGiftSystemPrice = value;
                }
            }
            get
            {
                return _newGiftSystemPrice;
            }
        }

        /// <summary>
        /// A day count stored as an unchecked int.
        /// </summary>
        public static int NewGiftSystemDays
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.NewGiftSystemDays, value))
                {
                    _newGiftSystemDays = value;
                }
            }
            get
            {
                return _newGiftSystemDays;
            }
        }

        /// <summary>
        /// A percentage held as an int with no 0 to 100 clamp here. For example, 150 is passed to
        /// SetValue as 150.
        /// </summary>
        public static int NewGiftSystemDiscountPercent
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.NewGiftSystemDiscountPercent, value))
                {
                    _newGiftSystemDiscountPercent = value;
                }
            }
            get
            {
                return _newGiftSystemDiscountPercent;
            }
        }

        /// <summary>
        /// The flag for the OnlineDiscount settings that follow. The other OnlineDiscount settings
        /// are written separately.
        /// </summary>
        public static bool IsOnlineDiscountEnable
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsOnlineDiscountEnable, value))
                {
                    _isOnlineDiscountEnable = value;
                }
            }
            get
            {
                return _isOnlineDiscountEnable;
            }
        }

        /// <summary>
        /// A string credential passed to SetValue unchanged.
        /// </summary>
        public static string OnlineDiscountUserName
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.OnlineDiscountUserName, value))
                {
                    _onlineDiscountUserName = value;
                }
            }
            get
            {
                return _onlineDiscountUserName;
            }
        }

        /// <summary>
        /// Stored and cached as a plain string, in the same way as the user name.
        /// </summary>
        public static string OnlineDiscountPassword
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.OnlineDiscountPassword, value))
                {
                    _onlineDiscountPassword = value;
                }
            }
            get
            {
                return _onlineDiscountPassword;
            }
        }

        /// <summary>
        /// A plain flag on its own key.
        /// </summary>
        public static bool ShowWPFConsole
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ShowWPFConsole, value))
                {
                    _showWPFConsole = value;
                }
            }
            get
            {
                return _showWPFConsole;
            }
        }

        /// <summary>
        /// Kept as a string rather than a Guid, so no format check happens before it is stored.
        /// </summary>
        public static string OnlineDiscountBranchGuid
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.OnlineDiscountBranchGuid, value))
                {
                    _onlineDiscountBranchGuid = value;
                }
            }
            get
            {
                return _onlineDiscountBranchGuid;
            }
        }

        /// <summary>
        /// The first of a run of QrCode string settings. Each uses its own key and its own SetValue
        /// call.
        /// </summary>
        public static string QrCodeMerchnandId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.QrCodeMerchnandId, value))
                {
                    _qrCodeMerchnandId = value;
                }
            }
            get
            {
                return _qrCodeMerchnandId;
            }
        }

        /// <summary>
        /// A string setting stored as given.
        /// </summary>
        public static string QrCodeRefrenceId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.QrCodeRefrenceId, value))
                {
                    _qrCodeRefrenceId = value;
                }
            }
            get
            {
                return _qrCodeRefrenceId;
            }
        }

        /// <summary>
        /// A string setting stored as given.
        /// </summary>
        public static string QrCodeNotifyId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.QrCodeNotifyId, value))
                {
                    _qrCodeNotifyId = value;
                }
            }
            get
            {
                return _qrCodeNotifyId;
            }
        }

        /// <summary>
        /// Host text stored without parsing.
        /// </summary>
        public static string QrCodeNotificationHost
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.QrCodeNotificationHost, value))
                {
                    _qrCodeNotificationHost = value;
                }
            }
            get
            {
                return _qrCodeNotificationHost;
            }
        }

        /// <summary>
        /// A string credential stored unchanged.
        /// </summary>
        public static string QrCodeNotificationUser
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.QrCodeNotificationUser, value))
                {
                    _qrCodeNotificationUser = value;
                }
            }
            get
            {
                return _qrCodeNotificationUser;
            }
        }

        /// <summary>
        /// A string credential stored unchanged.
        /// </summary>
        public static string QrCodeNotificationPassword
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.QrCodeNotificationPassword, value))
                {
                    _qrCodeNotificationPassword = value;
                }
            }
            get
            {
                return _qrCodeNotificationPassword;
            }
        }

        /// <summary>
        /// A string setting stored as given.
        /// </summary>
        public static string QrCodeSign
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.QrCodeSign, value))
                {
                    _qrCodeSign = value;
                }
            }
            get
            {
                return _qrCodeSign;
            }
        }

        /// <summary>
        /// A string setting with its own key.
        /// </summary>
        public static string QrCodeHID
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.QrCodeHID, value))
                {
                    _qrCodeHID = value;
                }
            }
            get
            {
                return _qrCodeHID;
            }
        }

        /// <summary>
        /// A string setting with its own key.
        /// </summary>
        public static string QrCodeSID
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.QrCodeSID, value))
                {
                    _qrCodeSID = value;
                }
            }
            get
            {
                return _qrCodeSID;
            }
        }

        /// <summary>
        /// A string setting with its own key.
        /// </summary>
        public static string QrCodeAID
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.QrCodeAID, value))
                {
                    _qrCodeAID = value;
                }
            }
            get
            {
                return _qrCodeAID;
            }
        }

        /// <summary>
        /// URL text stored without validation.
        /// </summary>
        public static string QrCodeURL
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.QrCodeURL, value))
                {
                    _qrCodeURL = value;
                }
            }
            get
            {
                return _qrCodeURL;
            }
        }

        /// <summary>
        /// Kept as a string even though it is an id, so non-numeric text is accepted here.
        /// </summary>
        public static string QrCodeOrderId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.QrCodeOrderId, value))
                {
                    _qrCodeOrderId = value;
                }
            }
            get
            {
                return _qrCodeOrderId;
            }
        }

        /// <summary>
        /// The flag for the CustomerClub string settings that follow. They are written
        /// independently.
        /// </summary>
        public static bool IsCustomerClubEnable
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.IsCustomerClubEnable, value))
                {
                    _isCustomerClubEnable = value;
                }
            }
            get
            {
                return _isCustomerClubEnable;
            }
        }

        /// <summary>
        /// A string setting stored as given.
        /// </summary>
        public static string CustomerClubRestaurantName
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CustomerClubRestaurantName, value))
                {
                    _customerClubRestaurantName = value;
                }
            }
            get
            {
                return _customerClubRestaurantName;
            }
        }

        /// <summary>
        /// Phone text stored without format checking, even though CustomMobileFormat exists as a
        /// separate setting.
        /// </summary>
        public static string CustomerClubMobile
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CustomerClubMobile, value))
                {
                    _customerClubMobile = value;
                }
            }
            get
            {
                return _customerClubMobile;
            }
        }

        /// <summary>
        /// URL text stored without validation.
        /// </summary>
        public static string CustomerClubURL
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CustomerClubURL, value))
                {
                    _customerClubURL = value;
                }
            }
            get
            {
                return _customerClubURL;
            }
        }

        /// <summary>
        /// A string credential stored unchanged.
        /// </summary>
        public static string CustomerClubUserName
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CustomerClubUserName, value))
                {
                    _customerClubUserName = value;
                }
            }
            get
            {
                return _customerClubUserName;
            }
        }

        /// <summary>
        /// A string credential stored unchanged.
        /// </summary>
        public static string CustomerClubPassword
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CustomerClubPassword, value))
                {
                    _customerClubPassword = value;
                }
            }
            get
            {
                return _customerClubPassword;
            }
        }

        /// <summary>
        /// A plain flag on its own key.
        /// </summary>
        public static bool NotifyKitchenOnChangedTable
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.NotifyKitchenOnChangedTable, value))
                {
                    _notifyKitchenOnChangedTable = value;
                }
            }
            get
            {
                return _notifyKitchenOnChangedTable;
            }
        }

        /// <summary>
        /// A flag independent of BossMobile. Enabling it does not check that a number is set.
        /// </summary>
        public static bool SendSMSEditInvoice
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.SendSMSEditInvoice, value))
                {
                    _sendSMSEditInvoice = value;
                }
            }
            get
            {
                return _sendSMSEditInvoice;
            }
        }

        /// <summary>
        /// A mobile number kept as an unvalidated string.
        /// </summary>
        public static string BossMobile
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.BossMobile, value))
                {
                    _bossMobile = value;
                }
            }
            get
            {
                return _bossMobile;
            }
        }
        /// <summary>
        /// A plain flag on its own key.
        /// </summary>
        public static bool ShowGregorianDate
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.ShowGregorianDate, value))
                {
                    _showGregorianDate = value;
                }
            }
            get
            {
                return _showGregorianDate;
            }
        }

        /// <summary>
        /// The flag for the OnlinePay settings that follow. Each of them has its own setter.
        /// </summary>
        public static bool EnableOnlinePay
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.EnableOnlinePay, value))
                {
                    _enableOnlinePay = value;
                }
            }
            get
            {
                return _enableOnlinePay;
            }
        }
        /// <summary>
        /// A token string stored as given.
        /// </summary>
        public static string TokenOnlinePay
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.TokenOnlinePay, value))
                {
                    _tokenOnlinePay = value;
                }
            }
            get
            {
                return _tokenOnlinePay;
            }
        }

        /// <summary>
        /// A bank id stored as an unchecked int.
        /// </summary>
        public static int OnlinePayBankId
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.OnlinePayBankId, value))
                {
                    _onlinePayBankId = value;
                }
            }
            get
            {
                return _onlinePayBankId;
            }
        }

        /// <summary>
        /// An enum stored as its underlying int. The cache holds the OnlinePayType member.
        /// </summary>
        public static OnlinePayType OnlinePayType
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.OnlinePayType, (int)value))
                {
                    _onlinePayType = value;
                }
            }
            get
            {
                return _onlinePayType;
            }
        }

        /// <summary>
        /// A string credential stored unchanged.
        /// </summary>
        public static string OnlinePayUserName
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.OnlinePayUserName, value))
                {
                    _onlinePayUserName = value;
                }
            }
            get
            {
                return _onlinePayUserName;
            }
        }

        /// <summary>
        /// A string credential stored unchanged.
        /// </summary>
        public static string OnlinePayPassword
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.OnlinePayPassword, value))
                {
                    _onlinePayPassword = value;
                }
            }
            get
            {
                return _onlinePayPassword;
            }
        }

        /// <summary>
        /// A format string. It is not tested against any phone number here.
        /// </summary>
        public static string CustomPhoneFormat
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CustomPhoneFormat, value))
                {
                    _customPhoneFormat = value;
                }
            }
            get
            {
                return _customPhoneFormat;
            }
        }

        /// <summary>
        /// Stored the same way as CustomPhoneFormat, under a separate key.
        /// </summary>
        public static string CustomMobileFormat
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.CustomMobileFormat, value))
                {
                    _customMobileFormat = value;
                }
            }
            get
            {
                return _customMobileFormat;
            }
        }

        /// <summary>
        /// An int with no clamp here, so the stored ceiling is whatever the caller passes.
        /// </summary>
        public static int MaxDiscountByUsers
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.MaxDiscountByUsers, value))
                {
                    _maxDiscountByUsers = value;
                }
            }
            get
            {
                return _maxDiscountByUsers;
            }
        }

        /// <summary>
        /// A plain flag on its own key.
        /// </summary>
        public static bool AskPrintOrderPPC
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.AskPrintOrderPPC, value))
                {
                    _askPrintOrderPPC = value;
                }
            }
            get
            {
                return _askPrintOrderPPC;
            }
        }

        /// <summary>
        /// There is no setter, so assigning this property from outside does not compile, and no
        /// store write happens through it.
        /// </summary>
        public static string CustomerId
        {
            get
            {
                return _customerId;
            }

        }

        /// <summary>
        /// The last flag here. It follows the same write-then-cache order, and failure keeps the
        /// old value.
        /// </summary>
        public static bool UseGarnono
        {
            set
            {
                if (SettingTableUtility.SetValue((int)GlobalSettings.UseGarnono, value))
                {
                    _useGarnono = value;
                }
            }
            get
            {
                return _useGarnono;
            }
        }
    }

}
