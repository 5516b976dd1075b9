namespace PcPosDll
{
    public enum ResponsePacketLen
    {
        /// <summary>
        /// 1 byte,"?"
        /// </summary>
        Type = 1,

        /// <summary>
        /// STX plus ResponseCode can be maximum of 3 byte,e.g "000"
        /// </summary>
        Responsecode = 4,

        /// <summary>
        /// 1 byte e.g Amount=12 byte
        /// </summary>
        Amount = 13,

        /// <summary>
        /// STX plus cardNo can be maximum of 16 byte,Or Null value e.g="6363637_______3121"
        /// </summary>
        CardNo = 17,

        /// <summary>
        /// Widths here include the leading STX byte where the comment says so, one more than the
        /// value's own length.
        /// </summary>
        ProcessingCode = 7,

        /// <summary>
        /// STX plus TransactionNo can be maximum of 6 byte,e.g="000012"
        /// </summary>
        TransactionNo = 7,

        TransactionDate = 6,

        TransactionTime = 8,

        /// <summary>
        /// STX plus Rrn can be maximum of 12 byte,e.g="000333444555",Or Null Value
        /// </summary>
        RRN = 13,

        /// <summary>
        /// STX plus PosMessage can be maximum of 6 byte,e.g="23434234",Or Null Value
        /// </summary>
        ApprovalCode = 7,

        /// <summary>
        /// STX plus TerminalId can be maximum of 9 byte,e.g="23434234"
        /// </summary>
        Terminal = 9,

        /// <summary>
        /// STX plus MerchantId can be maximum of 15 byte,e.g="s55magetin88"
        /// </summary>
        Merchant = 16,

        /// <summary>
        /// STX plus OptionalField(8-30)byte,Or Null Value
        /// </summary>
        OptionalField = 30

    }
}
