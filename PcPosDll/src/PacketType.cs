namespace PcPosDll
{
    public enum PacketType
    {
        /// <summary>
        /// Values are the actual control bytes on the wire; STX and ETX are the ASCII control codes
        /// 2 and 3.
        /// </summary>
        Inm = 0xf1,
        Eot = 0x04, //EOT
        Ack = 0x06, //ACK
        Stx = 0x02, //STX
        Etx = 0x03, //ETX
        Nack = 0x15, //NACK
        Request = 0x19, //Request
        Response = 0x1a, //Response
        Unkonwn = 27 //Unknown
    }
}
