namespace PcPosDll
{
    public enum RequestPacketLen
    {
        /// <summary>
        /// 1 byte,"?"
        /// </summary>
        Type = 1,

        /// <summary>
        /// Sum of Length field of 16 OptionalFields,+2 byte
        /// </summary>
        OptField = 99,

        /// <summary>
        /// Field widths in characters; changing any of them shifts every later field of the
        /// request.
        /// </summary>
        Length = 3,

        /// <summary>
        /// Twelve amount digits plus one extra byte.
        /// </summary>
        Amount = 13,

        /// <summary>
        /// STX plus SaleId can be maximum of 9 byte,Or Null value
        /// </summary>
        Invoice =10,
        FunctionCode = 4,

        MessageType = 4,

        ProccessingCode=6,
        
        BitMap=1,


        /// <summary>
        /// Store Serial No
        /// </summary>
        SerialNo =16


    }

}
