/*
 * Defines plain data shapes for a received result: two enums with fixed integer values and one
 * property bag. RecievedData has no logic or validation, and nothing here links it to the enums,
 * so HasError, ErrorCode and ErrorMessage are set independently of each other.
 */
namespace PcPosClassLibrary
{
    /// <summary>
    /// Numbering starts at 1, so default(errorTypes) is 0, which matches no named member.
    /// </summary>
    public enum errorTypes
    {
        Payload =1,
        Mac = 2,
        Other = 3

    }

    /// <summary>
    /// Values are explicit and sparse (2, 3, 9, 12 up to 99, then 120 to 129 and 999), so casting
    /// an arbitrary int can yield an unnamed value, which Enum.IsDefined detects.
    /// </summary>
    public enum responseCodes
    {
        AlreadyReversed = 2,
        InvalidMerchant = 3,
        SystemBusy = 9,
        TransactionInvalid = 12,
        IncorrectAmount = 13,
        InvalidCardNumber = 14,
        ReenterTransaction = 19,
        RecordNotFound = 25,
        InvalidRequiredData = 30,
        InvalidAquirer = 31,
        /// <summary>
        /// Members that share a base name carry their value as a suffix to stay unique, as
        /// ExpiredCard33 and ExpiredCard54 do.
        /// </summary>
        ExpiredCard33 = 33,
        NotApproval = 34,
        RestrictedCard36 = 36,
        ExceededPinRetry = 38,
        UnrecognizedAccountInfo = 39,
        LostCard = 41,
        StolenCard = 43,
        InsufficientFunds = 51,
        ExpiredCard54 = 54,
        IncorrectPIN = 55,
        NoCardRecord = 56,
        ServiceNotAllowedOnCard = 57,
        CardNotAllowedOnTerminal = 58,
        WithdrawalAmount = 61,
        RestrictedCard62 = 62,
        RestrictedWithdrawalNo = 65,
        InactiveAccount = 66,
        CaptureCard = 67,
        ReceivedTooLate = 68,
        ExceededPasswordRetry = 75,
        IncorrectInterchangeAmount = 76,
        InvalidWorkingDay = 77,
        InactiveCard = 78,
        UndefinedAccount = 79,
        InternalError = 80,
        NoResponse = 84,
        CutoffInProgress = 90,
        TimeOut = 91,
        InvalidCardIssuer = 92,
        IncompleteTransaction = 93,
        DuplicateMessage = 94,
        IncorrectOldPIN = 95,
        AllChargeSold = 97,
        ChargeNotAvailable =98,
        IncorrectBillPaymentID = 99,
        InvalidTransactionAmountTE = 120,
        InvalidTerminalPasswordTE = 121,
        InvalidBillIDTE = 122,
        InvalidPaymentIDTE = 123,
        InsufficientTransactionDataTE = 124,
        InvalideVoucherCodeTE = 125,
        TransactionNotFoundTE = 126,
        CardReaderOrGetPinTimeoutTE = 127,
        TransactionCancelByUserTE = 128,
        OtherErrorTE = 129,
        CancelByPos = 999
    }

    public class RecievedData
    {
        public string RequestCode { get; set; }

        public string TransactionStatus { get; set; }
        public string CardNumber { get; set; }
        /// <summary>
        /// Amount is a string, so no numeric format is enforced here.
        /// </summary>
        public string Amount { get; set; }
        public string Date { get; set; }
        public string SequenceNumber { get; set; }
        public string ReferenceNumber { get; set; }
        public bool HasError { get; set; }
        public string ErrorMessage { get; set; }
        /// <summary>
        /// A plain int rather than responseCodes, so it can hold values that no member names; its
        /// default 0 is not a member.
        /// </summary>
        public int ErrorCode { get; set; }
        public string TerminalCode { get; set; }
        public string MerchantCode { get; set; }
        /// <summary>
        /// Figures come in Succ, UnSucc and Total triples per category, and nothing checks that
        /// Total matches the other two.
        /// </summary>
        public string ReportPurchaseSucc { get; set; }
        public string ReportPurchaseUnSucc { get; set; }
        public string ReportPurchaseTotal { get; set; }
        public string ReportBalanceSucc { get; set; }
        public string ReportBalanceUnSucc { get; set; }
        public string ReportBalanceTotal { get; set; }
        public string ReportBillSucc { get; set; }
        public string ReportBillUnSucc { get; set; }
        public string ReportBillTotal { get; set; }

        public string ReportEVoucherSucc { get; set; }
        public string ReportEVoucherUnSucc { get; set; }
        public string ReportEVoucherTotal { get; set; }
    }
}
