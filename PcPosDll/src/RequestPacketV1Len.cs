namespace PcPosDll
{
    public enum RequestPacketV1Len
    {
        /// <summary>
        /// LEN=3
        /// </summary>
        MessageLength = 3,

        /// <summary>
        /// VER=03
        /// </summary>
        MessageVersion = 3,

        /// <summary>
        /// These widths are for the versioned request layout, which is separate from
        /// RequestPacketLen.
        /// </summary>
        FunctionCode = 4,

        /// <summary>
        /// DLN=03
        /// </summary>
        DataLength = 3,


        /// <summary>
        /// LTC=01
        /// </summary>
        LastTransactionCount = 2,

        /// <summary>
        /// LTT=1
        /// </summary>
        LastTransactionType = 1
    }
}
