/*
 * Downloads a list of files one after another and reports an overall status and percentage.
 * SetFiles wraps each DownloadFileInfo in a DownloadableFile and subscribes to its status and
 * progress events. Start begins the first file, and each file that reaches Finished or Failed
 * starts the next one in list order, passing over files already finished. Past the end of the
 * list, finishDownload scans every file to decide the manager's final status. Progress is
 * recomputed on each file progress event, and SetFiles must run before Start because Start reads
 * DownloadableFiles[0].
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.UpdateManager.Business.FileDownload
{
    public class DownloadManager
    {
        public event EventHandler<EventArgs> StatusChanged;
        public event EventHandler<EventArgs> ProgressChanged;

        private DownloadManagerStatus _status;
        private float _progressPercentage;

        public DownloadManager()
        {

        }

        /// <summary>
        /// Every assignment raises StatusChanged, even when the value does not change.
        /// </summary>
        public DownloadManagerStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;

                onStatusChanged();
            }
        }

        public IReadOnlyList<DownloadableFile> DownloadableFiles { get; private set; }

        /// <summary>
        /// Every assignment raises ProgressChanged, even when the value does not change.
        /// </summary>
        public float ProgressPercentage
        {
            get { return _progressPercentage; }
            private set
            {
                _progressPercentage = value;

                onProgressChanged();
            }
        }

        /// <summary>
        /// Set only by finishDownload, which copies it from the first failed file it finds.
        /// </summary>
        public UpdateManagerException Exception { get; private set; }

        /// <summary>
        /// An empty sequence gives NoFile, which makes Start return without doing anything.
        /// </summary>
        public void SetFiles(IEnumerable<DownloadFileInfo> files)
        {
            var result = new List<DownloadableFile>();

            foreach (var file in files)
            {
                var df = new DownloadableFile(file);
                df.StatusChanged += file_StatusChanged;
                df.ProgressChanged += file_ProgressChanged;
                result.Add(df);
            }

            DownloadableFiles = result;

            if (DownloadableFiles.Count == 0)
            {
                Status = DownloadManagerStatus.NoFile;
            }
            else
            {
                Status = DownloadManagerStatus.NotStarted;
            }
        }

        public void Start()
        {
            // Restarting after Finished raises StatusChanged here and again when Status becomes
            // InProgress below.
            if (Status == DownloadManagerStatus.InProgress || Status == DownloadManagerStatus.NoFile)
                return;

            if (Status == DownloadManagerStatus.Finished)
            {
                onStatusChanged();
            }

            // A file stopped by Cancel ignores StartDownload, so it is queued again.
            foreach (var f in DownloadableFiles.Where(d => d.Status == DownloadStatus.Canceled))
            {
                f.Status = DownloadStatus.NotStarted;
            }

            Status = DownloadManagerStatus.InProgress;

            // A first file that already finished is passed over like any later one.
            if (DownloadableFiles[0].Status == DownloadStatus.Finished)
            {
                startNextDownload(DownloadableFiles[0]);
            }
            else
            {
                DownloadableFiles[0].StartDownload();
            }
        }

        /// <summary>
        /// Only the first file in progress is stopped. The Canceled status then makes
        /// startNextDownload return, so no later file starts, and the next Start queues canceled
        /// files again.
        /// </summary>
        public void Cancel()
        {
            var currentDownloadingFile = getCurrentDownloadingFile();

            if (currentDownloadingFile != null)
            {
                currentDownloadingFile.CancelDownload();
            }

            Status = DownloadManagerStatus.Canceled;
        }

        /// <summary>
        /// A failed file does not stop the run; the queue moves on, and finishDownload reports the
        /// failure once the end of the list is reached.
        /// </summary>
        private void file_StatusChanged(object sender, EventArgs e)
        {
            var df = (DownloadableFile)sender;

            switch (df.Status)
            {
                case DownloadStatus.Finished:
                case DownloadStatus.Failed:
                    startNextDownload(df);
                    break;
            }
        }

        private void startNextDownload(DownloadableFile currentDownloadingFile)
        {
            if (Status == DownloadManagerStatus.Canceled)
            {
                return;
            }

            var nextDownload = getNextDownloadableFile(currentDownloadingFile);

            // A file that already finished ignores StartDownload and raises no event, so it is passed over.
            while (nextDownload != null && nextDownload.Status == DownloadStatus.Finished)
            {
                nextDownload = getNextDownloadableFile(nextDownload);
            }

            if (nextDownload != null)
            {
                nextDownload.StartDownload();
            }
            else
            {
                finishDownload();
            }
        }

        /// <summary>
        /// Walks the files in order and acts on the first one that is not finished. A NotStarted
        /// file is started and the run goes on; an InProgress file leaves the run in progress; a
        /// Failed file sets Failed with its exception; a Canceled file sets Canceled. For example,
        /// with A finished, B failed and C finished, the end of C leads here, B is the first
        /// unfinished file, and the manager becomes Failed.
        /// </summary>
        private void finishDownload()
        {
            foreach (var f in DownloadableFiles)
            {
                if (f.Status != DownloadStatus.Finished)
                {
                    switch (f.Status)
                    {
                        case DownloadStatus.NotStarted:
                            f.StartDownload();

                            Status = DownloadManagerStatus.InProgress;

                            return;

                        case DownloadStatus.InProgress:
                            Status = DownloadManagerStatus.InProgress;
                            return;

                        case DownloadStatus.Failed:
                            Exception = f.Exception;
                            Status = DownloadManagerStatus.Failed;
                            return;

                        case DownloadStatus.Canceled:
                            Status = DownloadManagerStatus.Canceled;
                            return;
                    }
                }
            }

            // Without this check, a manager that is already Finished would raise a second
            // StatusChanged, because the setter raises it on every assignment.
            if (Status != DownloadManagerStatus.Finished)
            {
                Status = DownloadManagerStatus.Finished;
            }
        }

        private DownloadableFile getCurrentDownloadingFile()
        {
            return DownloadableFiles
                          .Where(f => f.Status == DownloadStatus.InProgress)
                          .FirstOrDefault();
        }

        /// <summary>
        /// Matches by reference and returns null both for the last file and for a file not in the
        /// list.
        /// </summary>
        private DownloadableFile getNextDownloadableFile(DownloadableFile current)
        {
            for (int i = 0; i < DownloadableFiles.Count; i++)
            {
                if (DownloadableFiles[i] == current)
                {
                    return i == (DownloadableFiles.Count - 1) ? null : DownloadableFiles[i + 1];
                }
            }

            return null;
        }

        private void file_ProgressChanged(object sender, EventArgs e)
        {
            updateProgress();
        }

        /// <summary>
        /// The share of finished files, plus this file's percentage scaled to one file's share,
        /// gives the overall percentage. If no file is in progress, or its FileSize is -1, only
        /// finished files count.
        /// </summary>
        private void updateProgress()
        {
            var count = DownloadableFiles.Count;

            var progress = (float)DownloadableFiles
                                     .Where(f => f.Status == DownloadStatus.Finished)
                                     .Count() / count * 100;

            var currentDownloading = DownloadableFiles
                                     .Where(f => f.Status == DownloadStatus.InProgress)
                                     .FirstOrDefault();

            if (currentDownloading == null || currentDownloading.FileSize == -1)
            {
                ProgressPercentage = progress;
            }
            else
            {
                // With 4 files, 1 finished and the current one at 50, this gives 25 + 0.25 × 50 =
                // 37.5.
                ProgressPercentage = progress + ((1F / count) * currentDownloading.ProgressPercentage);
            }
        }

        protected void onStatusChanged()
        {
            StatusChanged?.Invoke(this, new EventArgs());
        }

        protected void onProgressChanged()
        {
            ProgressChanged?.Invoke(this, new EventArgs());
        }
    }
}
