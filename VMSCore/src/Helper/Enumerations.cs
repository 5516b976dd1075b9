/*
 * Groups the enums used across the helpers: API endpoint keys, numeric error codes, order and
 * payment states, and push message kinds. Where members carry explicit numbers, those numbers are
 * their meaning, and ErrorCodes casts raw integers to ErrorCode to look up messages.
 */
namespace VMSCore.Helper
{
    internal class Enumerations
    {
        /// <summary>
        /// Members have no explicit values, so they are numbered from 0 in declaration order.
        /// Inserting or reordering a member shifts every later value, which matters wherever the
        /// numeric value is stored or compared.
        /// </summary>
        internal enum Api
        {
            UserLogin,
            UserLogOut,
            GetVendorMenu,
            OrderAck,
            OrderPick,
            OrderAccept,
            OrderReject,
            OrdersStatus,
            OrderReady,
            GetOrders,
            SetUserSubscription,
            VendorSendPing,
            DeclineReasons,
            EnableFood,
            DisableFood,
            UpdateFood,
            DisableCategory,
            ContactUs,
            GetReport,
            GetSummaryReport,
            GetBranches,
            GetMessages,
            ReadMessage,
            SaveLocation,
            RatingBiker,
            ProductSalesReport,
            GetToken,
            ActiveByBarcode,
            DeactiveByBarcode,
            UpdateByBarcode,
            UploadMenuPic,
            VendorOpen,
            ProductImage,
            UpdateCategory,
            UpdateProduct,
            GetProduct,
            ActiveProducts,
            DeactiveProducts,
            DeactiveCategory,
            ActiveCategory,
            BikerDetail,
            ExpressLogin,
            ExpressCredit,
            ExpressReport,
            ExpressCreateTrip,
            ExpressCalculateTrip,
            ExpressCancelTrip,
            ExpressTripDetail,
            ExpressPaymentLink,
            ExpressToken,
            ExpressReverse,
            ChangeBroker,
            ProductReplacement,
            RemoteControl,
            UploadProducts,
            RamadanMenu,
            GetRamadanMenu,
            ExpressDelayResponse
        }

        /// <summary>
        /// Values are explicit and not in order. Any int casts to this type without error, and a
        /// value with no member here finds no entry in the ErrorCodes table. ConnectToInternetError
        /// is -1, below the positive values of all the others.
        /// </summary>
        internal enum ErrorCode
        {
            OrderRejected = 1060,
            OrderAccepted = 1059,
            ConnectToInternetError = -1, // no internet error
            InternalServerError = 500,
            ValidationFailed = 501,
            InvalidArgument = 502,
            Maintenance = 1000,
            ForceUpdate = 1001,
            SecurityViolation = 1002,
            UserNotLoggedIn = 1003,
            DataNotJson = 1004,
            WrongUsernameOrPassword = 1005,
            UserAlreadyExist = 1006,
            LoginError = 1007,
            WrongPassword = 1008,
            EmailAlreadyExist = 1009,
            UserInsufficientCredit = 1010,
            UserNotFound = 1011,
            CityNotFound = 1012,
            AddressNotFound = 1013,
            PermissionDenied = 1014,
            ShouldBeNumeric = 1015,
            LogoutError = 1016,
            EmailNotFound = 1017,
            InvalidEmail = 1018,
            VendorNotFound = 1019,
            CellphoneIsNotInCorrectFormat = 1020,
            PhoneIsNotInCorrectFormat = 1021,
            WrongPayType = 1022,
            OrderNotFound = 1023,
            UserIsInactive = 1024,
            ExpressBalanceNotEnough = 101,
            TripNotCancelable = 102,
        }

        /// <summary>
        /// Nested with no access modifier, so this enum and the next two are private to
        /// Enumerations. Other classes can use them only once they are made internal.
        /// </summary>
        enum OrderStatus
        {
            New = 1,
            Open = 5,
            Accept = 2,
            Reject = 3,
            NeedForCall = 4
        }

        enum OrderStatusCode
        {
            OrderSentToVendorWaitForAck = 714,
            VendorPickedWaitForConfirmation = 713,
            VendorInformedWaitForConfirmation = 61,
            OrderAccepted = 42,
            OrderCancelled = 54,
            Open = 51,
            PendingUpdateInternalComment = 56
        }

        enum PaymentType
        {
            Online = 1,
            Credit = 2,
            Cash = 3
        }

        /// <summary>
        /// Values jump from 7 to 10, so 8 and 9 have no name; casting either gives a value equal to
        /// none of these members.
        /// </summary>
        internal enum PushType
        {
            OrderPush = 1,
            MessagePush = 2,
            BikerNamePush = 3,
            FailOrderPush = 4,
            AlertVendorClose = 5,
            TripStatusPush = 6,
            PaymentStatus = 7,
            ExpressDelayMessage = 10,
            PrintMessage = 11,
            Delay = 12
        }
    }

}
