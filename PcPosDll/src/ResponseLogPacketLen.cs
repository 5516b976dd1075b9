/*
 * Widths of one log response record's fields; together they sum to 67.
 */
namespace PcPosDll
{
    public enum ResponseLogPacketLen
    {
        FuncCode = 4,
        DataLen = 3,
        TransactionType=2,
        Amount=12,
        TraceNo=6,
        CardNo=12,
        TransactionDate=8,
        TransactionTime=6,
        Rrn = 12,
        ResponseCode=2
    }
}
