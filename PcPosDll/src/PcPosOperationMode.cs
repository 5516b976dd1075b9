/*
 * Whether calls run synchronously (0) or asynchronously (1).
 */
namespace PcPosDll
{
    public enum PcPosOperationMode
    {
        Sync = 0,
        Async = 1,

    }
}
