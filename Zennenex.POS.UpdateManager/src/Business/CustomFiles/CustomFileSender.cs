/*
 * Uploads one custom file to the update server, then registers an update request that points at
 * the uploaded file's URL and the destination version. Each step moves Status forward, and every
 * change raises StatusChanged synchronously, which CustomFileManager uses to start the next
 * sender. A failure is kept in Exception and leaves a failed status from which Start can retry.
 * After an upload failure both steps run again; after a request failure only the request is sent
 * again.
 */
using Zennenex.POS.UpdateManager.ServiceClient;
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer;
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.IO;
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;
using System;

namespace Zennenex.POS.UpdateManager.Business.CustomFiles
{
    public class CustomFileSender : IDisposable
    {
        private CustomFileStatus _status = CustomFileStatus.NotStarted;
        public CustomFile CustomFile { get; private set; }
        public CustomFileStatus Status
        {
            get { return _status; }
            set
            {
                _status = value;
                onStatusChanged();
            }
        }
        public UpdateManagerException Exception { get; set; }
        public event EventHandler<EventArgs> StatusChanged;
        /// <summary>
        /// Set by a successful upload and kept afterwards, so a retry after SendUpdateRequestFailed
        /// sends the same URL without uploading again.
        /// </summary>
        private string _uploadedFileUrl = "";
        private string _destinationVersion = "";
        public CustomFileSender(CustomFile file, string destinationVersion)
        {
            CustomFile = file;
            _destinationVersion = destinationVersion;
        }
        public void Start()
        {
            // Any other status, including Finished and the sending states, makes Start do nothing.
            switch (Status)
            {
                case CustomFileStatus.NotStarted:
                case CustomFileStatus.SendFileFailed:
                    Status = CustomFileStatus.SendingFile;
                    // Runs the request only when this upload succeeded, so the request always
                    // carries the URL from the upload.
                    startSendFile();
                    if (Status == CustomFileStatus.SendFileSucceeded)
                        startSendRequest();
                    break;
                case CustomFileStatus.SendUpdateRequestFailed:
                    Status = CustomFileStatus.SendingUpdateRequest;
                    startSendRequest();
                    break;
            }
        }
        /// <summary>
        /// UpdateManagerException and file read errors are caught; a file read error is kept as
        /// the inner exception of an UpdateManagerException.
        /// </summary>
        private void startSendFile()
        {
            try
            {
                ZennenexUpdateServerProxy proxy = new ZennenexUpdateServerProxy();
                // The whole file is read into memory before the upload. A missing file or a bad
                // path is caught below and ends in SendFileFailed instead of escaping from Start.
                byte[] fileBytes = System.IO.File.ReadAllBytes(CustomFile.SourceFilePath);
                UploadCustomFileInput uploadInput = new UploadCustomFileInput()
                {
                    FileContents = fileBytes,
                    CustomerId = ZennenexPosSettingsManager.CustomerId,
                    FileName = CustomFile.FileName,
                    CurrentVersion = Settings.MainAssemblyVersion
                };
                _uploadedFileUrl = proxy.UploadCustomFile(uploadInput);
                Status = CustomFileStatus.SendFileSucceeded;
            }
            catch (UpdateManagerException ex)
            {
                Exception = ex;
                Status = CustomFileStatus.SendFileFailed;
            }
            catch (Exception ex) when (ex is System.IO.IOException || ex is ArgumentException)
            {
                // Both message arguments are the same fixed text, and the caught error becomes the
                // inner exception.
                Exception = new UpdateManagerException("خطایی در هنگام ارسال فایل اتفاق افتاده است.", "خطایی در هنگام ارسال فایل اتفاق افتاده است.", ex);
                Status = CustomFileStatus.SendFileFailed;
            }
        }
        private void startSendRequest()
        {
            try
            {
                // Unlike the upload, this step catches only UpdateManagerException.
                ZennenexUpdateServerProxy proxy = new ZennenexUpdateServerProxy();
                CreateFileUpdateRequestInput input = new CreateFileUpdateRequestInput()
                {
                    CustomFileType = CustomFile.FileType,
                    FileUrl = _uploadedFileUrl,
                    FromVersion = Settings.MainAssemblyVersion,
                    OfflineCustomerId = ZennenexPosSettingsManager.CustomerId,
                    ToVersion = _destinationVersion
                };
                proxy.CreateFileUpdateRequest(input);
                // Finished is the end state that CustomFileManager counts as success.
                Status = CustomFileStatus.Finished;
            }
            catch (UpdateManagerException ex)
            {
                Exception = ex;
                Status = CustomFileStatus.SendUpdateRequestFailed;
            }
        }
        public void Cancel()
        {
        }

        public void Dispose()
        {
        }
        protected void onStatusChanged()
        {
            StatusChanged?.Invoke(this, new EventArgs());
        }
    }
}
