/*
 * Numeric status codes that a POS exchange can report, each mapped to a named condition. The
 * values start at 332 but are not contiguous and are not declared in ascending order, so convert
 * by value rather than by position or range. Names that differ only by a numeric suffix, such as
 * InvalidBillId, InvalidBillId2 and InvalidBillId3, are separate codes with distinct values.
 */
namespace PcPos.PcPosBusiness
{
    public enum PosResponseCode
    {
        InternalError = 332,
        NoCarrier = 333,
        LineIsBusy = 334,
        NoDialTone = 335,
        Timeout = 336,
        NoPaper = 337,
        InvalidPassword = 343,
        InvalidPasswordOverflow = 344,
        FailedtoReadCard = 345,
        NoRecordFound = 346,
        LogonRequired = 347,
        InvalidBillId2 = 348,
        InvalidBillId = 349,
        InvalidPaymentId = 350,
        InvalidBillId3 = 351,
        InvalidPaymentId2 = 352,
        FailedtoDialup = 353,
        NoResponse = 354,
        InvalidPinBlock = 356,
        UnderTmsMode = 357,
        HostIsNotResolved = 358,
        FailedToConnect = 359,
        DeviceNotOpened = 360,
        NotConnectedCable = 361,
        InvalidInputData = 362,
        NotImplemented = 363,
        SaleIdIsInvalid = 364,
        InputMismatch = 365,
        KeyMismatch = 366,
        OperationNotAllowed = 367,
        InvalidNationalCode = 368,
        /// <summary>
        /// Declared between 368 and 369, so sorting by value moves it after every code from 369 to
        /// 374.
        /// </summary>
        ExpiredTestVersion = 443,
        StoreSuccessfulyOpened = 369,
        StoreSuccessfulyClosed = 370,
        AnotherStoreIsOpen = 371,
        NoStoreIsOpen = 372,
        ThereIsNoStore = 373,
        WifiAuthorizationFailed = 374,
        WifiDisabled = 446,
        SsidCleared = 449,
        NoSamFound = 450,
        UnknownFaraPayCard = 451,
        FaraPayCardWassoldbefore = 452,
        NoFaraPayCardFound = 453,
        MaxTransactionAmountLimitation = 454,
        MaxBalanceLimitation = 455,
        CardIsDeactive = 456
    }
    
}
