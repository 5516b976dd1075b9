/*
 * Downloads one file asynchronously into a ".tmp" file beside its destination and, on success,
 * replaces the destination with it, retrying failed attempts and raising an event on each change
 * of status, progress or size. StartDownload begins an attempt, and each attempt builds a new
 * CustomWebClient whose progress and completion callbacks drive the rest. The first progress
 * callback records the total size; if a file of exactly that length is already at the destination,
 * the transfer is canceled and that file is kept. A cancellation deletes the temporary file.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using Zennenex.POS.UpdateManager.Utilities;

namespace Zennenex.POS.UpdateManager.Business.FileDownload
{
    public class DownloadableFile : IDisposable
    {
        /// <summary>
        /// Static and writable, so it is shared by all instances; with 3, a file gets four attempts
        /// before it is marked Failed, as traced in downloadFileCompleted.
        /// </summary>
        public static int MAX_TRY_COUNT = 3;
        /// <summary>
        /// Counts attempts since the last final failure: it is raised after each attempt starts and
        /// reset to 0 when the file is marked Failed, so a later StartDownload gets the full set of
        /// retries again.
        /// </summary>
        private int _tryCount = 0;

        private long _fileSize;
        private DownloadStatus _status;
        private float _progressPercentage;

        private WebClient _downloadClient;
        /// <summary>
        /// Set when the destination already holds a file of the reported size, so downloadFinished
        /// keeps that file instead of moving the temporary one over it; nothing clears it.
        /// </summary>
        private bool _alreadyDownloaded;

        public DownloadableFile(string url, string destinationFolder, string destinationFileName, UpdateFileType fileType)
            : this(new DownloadFileInfo(url, destinationFolder, destinationFileName, fileType))
        { }

        public DownloadableFile(DownloadFileInfo downloadFileInfo)
        {
            DownloadFileInfo = downloadFileInfo;

            Status = DownloadStatus.NotStarted;
            // -1 marks the size as unknown: FileSizeText then shows "--", and the first progress
            // callback fills in the real total.
            FileSize = -1;
        }

        public DownloadFileInfo DownloadFileInfo { get; private set; } = null;

        /// <summary>
        /// Every assignment raises FileSizeChanged, even when the value is unchanged; Status and
        /// ProgressPercentage raise their events the same way.
        /// </summary>
        public long FileSize
        {
            get { return _fileSize; }
            set
            {
                _fileSize = value;

                onFileSizeChanged();
            }
        }

        public DownloadStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;

                onStatusChanged();
            }
        }

        public float ProgressPercentage
        {
            get { return _progressPercentage; }
            set
            {
                _progressPercentage = value;

                onProgressChanged();
            }
        }

        public UpdateManagerException Exception { get; set; } = null;

        public string FileName { get { return DownloadFileInfo?.DestinationFileName; } }

        public string StatusText
        {
            get
            {
                switch (Status)
                {
                    case DownloadStatus.NotStarted:
                        return "در صف دانلود";

                    case DownloadStatus.InProgress:
                        return "در حال دانلود...";

                    case DownloadStatus.Finished:
                        return "دانلود شده";

                    case DownloadStatus.Failed:
                        return "خطا!";

                    case DownloadStatus.Canceled:
                        return "متوقف شده";

                    default:
                        return "";
                }
            }
        }

        public string FileSizeText
        {
            get
            {
                if (FileSize == -1)
                {
                    return "--";
                }

                return FileSizeUtility.ToFileSize(FileSize);
            }
        }

        /// <summary>
        /// Replaces any '/' with '.', so a culture whose decimal separator is '/' still shows a
        /// dot, e.g. "12/5" becomes "12.5%".
        /// </summary>
        public string ProgressText { get { return (ProgressPercentage.ToString("0.##") + "%").Replace("/", "."); } }

        public string ExceptionText
        {
            get
            {
                switch (Status)
                {
                    case DownloadStatus.Failed:
                        return "مشاهده مشکل";

                    default:
                        return "";
                }
            }
        }

        public event EventHandler<EventArgs> ProgressChanged;

        public event EventHandler<EventArgs> StatusChanged;

        public event EventHandler<EventArgs> FileSizeChanged;

        /// <summary>
        /// Only NotStarted and Failed start a new attempt; calls made while InProgress, Finished or
        /// Canceled are ignored.
        /// </summary>
        public void StartDownload()
        {
            switch (Status)
            {
                case DownloadStatus.NotStarted:
                case DownloadStatus.Failed:
                    Status = DownloadStatus.InProgress;
                    startDownload();
                    break;
            }
        }

        /// <summary>
        /// Status becomes Canceled at once, and the completion callback arrives later with
        /// RequestCanceled and deletes the temporary file. If no attempt has started there is no
        /// client, and nothing happens.
        /// </summary>
        public void CancelDownload()
        {
            if (_downloadClient != null)
            {
                _downloadClient.CancelAsync();
                Status = DownloadStatus.Canceled;
            }
        }

        private void startDownload()
        {
            var tempFileName = DownloadFileInfo.DestinationFullPath + ".tmp";

            if (!Directory.Exists(DownloadFileInfo.DestinationFolder))
            {
                Directory.CreateDirectory(DownloadFileInfo.DestinationFolder);
            }

            // Detaches the handlers from the previous attempt's client so its late callbacks no
            // longer reach this object.
            if (_downloadClient != null)
            {
                _downloadClient.DownloadProgressChanged -= downloadProgressChanged;
                _downloadClient.DownloadFileCompleted -= downloadFileCompleted;
            }

            _downloadClient = new CustomWebClient();

            _downloadClient.DownloadProgressChanged += downloadProgressChanged;
            _downloadClient.DownloadFileCompleted += downloadFileCompleted;

            _downloadClient.Proxy = GlobalProxySelection.GetEmptyWebProxy();
            ProgressPercentage = 0;
            _downloadClient.DownloadFileAsync(new Uri(DownloadFileInfo.Url), tempFileName);

            _tryCount++;
        }

        /// <summary>
        /// When the file was already present, the delete and move are skipped; otherwise the old
        /// destination is removed first, because File.Move fails if its target exists.
        /// </summary>
        private void downloadFinished()
        {
            if (!_alreadyDownloaded)
            {
                if (File.Exists(DownloadFileInfo.DestinationFullPath))
                {
                    File.Delete(DownloadFileInfo.DestinationFullPath);
                }

                if (File.Exists(DownloadFileInfo.DestinationFullPath + ".tmp"))
                {
                    File.Move(DownloadFileInfo.DestinationFullPath + ".tmp", DownloadFileInfo.DestinationFullPath);
                }
            }

            ProgressPercentage = 100;
            Status = DownloadStatus.Finished;
        }

        /// <summary>
        /// An error other than cancellation leads to a retry or to Failed. A cancellation deletes
        /// the temporary file, and finishes the download only when it came from the
        /// already-downloaded check. No error finishes the download.
        /// </summary>
        private void downloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            if (e.Error != null && ((WebException)e.Error).Status != WebExceptionStatus.RequestCanceled)
            {
                // With MAX_TRY_COUNT at 3, the attempts raise _tryCount to 1, 2, 3 and 4; after
                // the fourth failure 4 > 3 holds, so the error is wrapped and the file is marked
                // Failed.
                if (_tryCount > MAX_TRY_COUNT)
                {
                    _tryCount = 0;
                    Exception = new UpdateManagerException("امکان دانلود فایل وجود ندارد.", "خطایی در هنگام دانلود فایل اتفاق افتاده است.", e.Error);
                    Status = DownloadStatus.Failed;
                }
                else
                {
                    startDownload();
                }
            }
            else if (e.Error != null && ((WebException)e.Error).Status == WebExceptionStatus.RequestCanceled)
            {
                var tempFileName = DownloadFileInfo.DestinationFullPath + ".tmp";

                if (File.Exists(tempFileName))
                {
                    File.Delete(tempFileName);
                }

                // In the already-downloaded case, downloadFinished has already run from the
                // progress callback, so this second run only sets 100% and Finished again and
                // raises those events once more.
                if (_alreadyDownloaded)
                {
                    downloadFinished();
                }
            }
            else
            {
                downloadFinished();
            }
        }

        private void downloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            if (FileSize == -1)
            {
                FileSize = e.TotalBytesToReceive;

                var destFileInfo = DownloadFileInfo.DestinationFullPath;

                if (File.Exists(destFileInfo))
                {
                    var fullFileInfo = new FileInfo(destFileInfo);

                    // The match is decided by length alone: any file of the same size is kept as
                    // though it had been downloaded.
                    if (fullFileInfo.Length == FileSize)
                    {
                        _downloadClient.CancelAsync();
                        _alreadyDownloaded = true;
                        downloadFinished();
                        return;
                    }
                }
            }

            // Rounds the fraction to four decimals before scaling, which leaves two decimals of
            // percent, e.g. 1,234 of 10,000 bytes gives 0.1234 and then 12.34.
            ProgressPercentage = (float)Math.Round((float)e.BytesReceived / e.TotalBytesToReceive, 4) * 100;
        }

        public void Dispose()
        {
            _downloadClient?.Dispose();
        }

        protected void onProgressChanged()
        {
            ProgressChanged?.Invoke(this, new EventArgs());
        }

        protected void onStatusChanged()
        {
            StatusChanged?.Invoke(this, new EventArgs());
        }

        protected void onFileSizeChanged()
        {
            FileSizeChanged?.Invoke(this, new EventArgs());
        }
    }
}
