/*
 * Runs a list of CustomFileSender objects one after another and reduces their results to one
 * CustomFileManagerStatus. SetFiles wraps each CustomFile in a sender and subscribes to its
 * StatusChanged event. Start launches only the first sender, and each later one is started from
 * FileSender_StatusChanged when the one before it finishes or fails. Sender events are raised
 * synchronously, so a single Start call can run the whole chain before it returns. When the chain
 * passes the last sender, finish scans the list, and the first sender that is not finished decides
 * the manager's outcome.
 */
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.UpdateManager.Business.CustomFiles
{
    public class CustomFileManager
    {
        private CustomFileManagerStatus _status = CustomFileManagerStatus.NoFile;
        public CustomFileManagerStatus Status
        {
            // The setter below raises StatusChanged on every assignment, even when the value is
            // unchanged.
            get { return _status; }
            set
            {
                _status = value;
                onStatusChanged();
            }
        }
        public IReadOnlyList<CustomFileSender> CustomFiles { get; private set; }
        public event EventHandler<EventArgs> StatusChanged;
        private float _progressPercentage;
        public float ProgressPercentage
        {
            get { return _progressPercentage; }
            private set
            {
                _progressPercentage = value;
                onProgressChanged();
            }
        }
        public event EventHandler<EventArgs> ProgressChanged;
        public UpdateManagerException Exception { get; private set; }
        public ApplicationVersionInfo DestinationVersion { get; set; }
        public CustomFileManager(ApplicationVersionInfo destinationVersion)
        {
            DestinationVersion = destinationVersion;
            CustomFiles = new List<CustomFileSender>();
        }
        /// <summary>
        /// Old senders are unsubscribed first so that events they raise later no longer drive this
        /// manager. A null or empty input leaves an empty list and NoFile; any other input gives
        /// NotStarted, which is what lets Start index the first sender safely.
        /// </summary>
        public void SetFiles(IReadOnlyList<CustomFile> files)
        {
            if(CustomFiles != null)
            {
                foreach(CustomFileSender item in CustomFiles)
                {
                    item.StatusChanged -= FileSender_StatusChanged;
                }
            }
            if(files == null || files.Count() == 0)
            {
                CustomFiles = new List<CustomFileSender>();
                Status = CustomFileManagerStatus.NoFile;
                return;
            }
            List<CustomFileSender> senders = new List<CustomFileSender>();
            foreach(CustomFile file in files)
            {
                // DestinationVersion must be non-null here, since each sender takes its Version
                // string as the target of its update request.
                CustomFileSender sender = new CustomFileSender(file, DestinationVersion.Version);
                sender.StatusChanged += FileSender_StatusChanged;
                senders.Add(sender);
            }
            CustomFiles = senders;
            Status = CustomFileManagerStatus.NotStarted;
        }
        /// <summary>
        /// Both failure states move the chain on just as success does, so one failed file does not
        /// stop the rest; finish reports the failure afterwards. In-between states such as
        /// SendingFile are ignored.
        /// </summary>
        private void FileSender_StatusChanged(object sender, EventArgs e)
        {
            CustomFileSender fileSender = (CustomFileSender)sender;
            switch (fileSender.Status)
            {
                case CustomFileStatus.Finished:
                case CustomFileStatus.SendFileFailed:
                case CustomFileStatus.SendUpdateRequestFailed:
                    startNext(fileSender);
                    break;
            }
        }
        public void Start()
        {
            // A call made while a run is active is ignored, and with no files the run counts as
            // finished at once.
            if(Status == CustomFileManagerStatus.InProgress)
            {
                return;
            }
            if(Status == CustomFileManagerStatus.NoFile)
            {
                Status = CustomFileManagerStatus.Finished;
                return;
            }
            if(Status == CustomFileManagerStatus.Finished)
            {
                onStatusChanged();
            }
            Status = CustomFileManagerStatus.InProgress;
            // Only the first sender is started; the rest follow through FileSender_StatusChanged.
            // A first sender that already finished is passed over like any later one.
            if(CustomFiles[0].Status == CustomFileStatus.Finished)
                startNext(CustomFiles[0]);
            else
                CustomFiles[0].Start();
        }
        /// <summary>
        /// Setting Canceled makes startNext return at the next sender event, so no further sender
        /// is started and finish does not run.
        /// </summary>
        public void Cancel()
        {
            CustomFileSender file = getCurrentProcessingFile();
            if (file != null)
                file.Cancel();
            Status = CustomFileManagerStatus.Canceled;
        }
        private void startNext(CustomFileSender currentFile)
        {
            if (Status == CustomFileManagerStatus.Canceled)
                return;
            CustomFileSender nextFile = getNextFile(currentFile);
            // A sender that already finished ignores Start and raises no event, so it is passed over.
            while(nextFile != null && nextFile.Status == CustomFileStatus.Finished)
                nextFile = getNextFile(nextFile);
            if(nextFile != null)
            {
                nextFile.Start();
            }
            else
            {
                finish();
            }
        }
        /// <summary>
        /// Matches the sender by reference and returns the one after it. With three senders,
        /// passing the third returns null, and so does a sender that is not in the list.
        /// </summary>
        private CustomFileSender getNextFile(CustomFileSender currentFile)
        {
            for(int i = 0; i < CustomFiles.Count; i++)
            {
                if(CustomFiles[i] == currentFile)
                {
                    if (i == CustomFiles.Count - 1)
                        return null;
                    else
                        return CustomFiles[i + 1];
                }
            }
            return null;
        }
        /// <summary>
        /// Returns the first sender that is uploading or sending its request, or null when none is.
        /// </summary>
        private CustomFileSender getCurrentProcessingFile()
        {
            return CustomFiles
                .Where(f => f.Status == CustomFileStatus.SendingFile || f.Status == CustomFileStatus.SendingUpdateRequest)
                .FirstOrDefault();
        }
        /// <summary>
        /// Example: with three files where the second fails its upload, the chain still runs the
        /// third to Finished, then arrives here. The scan passes the Finished first sender, stops
        /// at the second in SendFileFailed, and copies its Exception while setting Failed. A sender
        /// still in NotStarted is started instead, and the run stays InProgress.
        /// </summary>
        private void finish()
        {
            foreach(CustomFileSender file in CustomFiles)
            {
                if(file.Status != CustomFileStatus.Finished)
                {
                    switch (file.Status)
                    {
                        case CustomFileStatus.NotStarted:
                            file.Start();
                            Status = CustomFileManagerStatus.InProgress;
                            return;
                        case CustomFileStatus.SendingFile:
                        case CustomFileStatus.SendingUpdateRequest:
                            Status = CustomFileManagerStatus.InProgress;
                            return;
                        case CustomFileStatus.SendFileFailed:
                        case CustomFileStatus.SendUpdateRequestFailed:
                            Exception = file.Exception;
                            Status = CustomFileManagerStatus.Failed;
                            return;
                        case CustomFileStatus.Canceled:
                            Status = CustomFileManagerStatus.Canceled;
                            return;
                    }
                }
            }
            // The check keeps a repeated Finished from raising StatusChanged again.
            if(Status != CustomFileManagerStatus.Finished)
                Status = CustomFileManagerStatus.Finished;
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
