/*
 * Widths of card-info response fields: 4, 3, 64 and 8.
 */
namespace PcPosDll
{
    public enum ResponseCardInfoPacketLen
    {
        FuncCode = 4,
        DataLen = 3,
        CardInfo = 64,
        TerminalId= 8,
    }
}
