/*
 * Message kinds and client states; the control-byte members equal their wire bytes.
 */
namespace Telbebex.Pc2Pos.Infrastructure
{
    public enum MessageState
    {
        Msg0x89 = 0x89, 
        Msg0x91 = 0x91, 
        Msg0x92 = 0x92, 
        MsgAck = 0x06, 
        MsgEOT = 0x04, 
        MsgNak = 0x15
    }
}
