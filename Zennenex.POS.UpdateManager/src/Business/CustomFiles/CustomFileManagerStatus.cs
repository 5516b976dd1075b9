/*
 * Overall states of a custom file run, with NoFile as zero.
 */
namespace Zennenex.POS.UpdateManager.Business.CustomFiles
{
    public enum CustomFileManagerStatus : int
    {
        NoFile = 0,
        NotStarted,
        InProgress,
        Canceled,
        Finished,
        Failed
    }
}
