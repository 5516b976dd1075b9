namespace Zennenex.POS.UpdateManager.Business.FileDownload
{
    /// <summary>
    /// Values up to Failed match CustomFileManagerStatus one for one.
    /// </summary>
    public enum DownloadManagerStatus : int
    {
        NoFile = 0,
        NotStarted,
        InProgress,
        Canceled,
        Finished,
        Failed
    }
}
