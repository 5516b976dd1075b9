/*
 * States of a single download, starting at NotStarted.
 */
namespace Zennenex.POS.UpdateManager.Business.FileDownload
{
    public enum DownloadStatus : int
    {
        NotStarted = 0,
        InProgress,
        Finished,
        Failed,
        Canceled
    }
}
