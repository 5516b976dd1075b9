/*
 * Packet check outcomes, numbered 0 to 7 in declaration order.
 */
namespace PcPosDll
{
    public enum PacketError
    {
        MsgSizeError = 0,
        MsgHeaderError = 1,
        MsgFooterError = 2,
        MsgLenError = 3,
        MsgLrcError = 4,
        MsgInProgressError = 5,
        MsgSyncError = 6,
        
        MsgSuccessError = 7
    }
}
