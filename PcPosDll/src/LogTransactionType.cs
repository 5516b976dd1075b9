/*
 * Selects log entries by outcome: 0, 1, or 2 for all.
 */
namespace PcPosDll
{
    public enum LogTransactionType
    {
        Unsuccessful = 0,
        Successful = 1,
        All = 2
    }
}
