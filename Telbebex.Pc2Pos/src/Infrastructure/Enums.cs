/*
 * Enumerations for the client's account type and language, the link medium to the terminal, and
 * message-state codes.
 */
namespace Telbebex.Pc2Pos.Infrastructure
{
    public enum AccountType
    {
        Single,
        Share,
    }

    public enum ClientLanguage
    {
        Persian,
        English,
    }

    public enum MediaType
    {
        RS232 = 0x001,
        LAN = 0x002
    }
    public enum MessageState
    {
        Msg0x89 = 0x89,
        Msg0x91 = 0x91,
        Msg0x92 = 0x92,

        /// <summary>
        /// These hold the ASCII control-character values ACK (0x06), EOT (0x04) and NAK (0x15).
        /// </summary>
        MsgAck = 0x06,
        MsgEOT = 0x04,
        MsgNak = 0x15,
    }
}
