/*
 * Drives the client update workflow through one shared instance. Init checks the main assembly
 * path and the database connection, then loads settings. CheckForUpdate asks the update server on
 * a background thread and fills VersionInfo, which most later steps need. Later steps send custom
 * files, download and extract the setup archive, then prepare, run or roll back the upgrade. Each
 * step reports progress by assigning Status, which raises StatusChanged, so a caller advances the
 * workflow by reacting to status values. Work handed to CustomFileManager, DownloadManager and
 * UpgradeManager comes back through handlers that map their statuses onto this class's status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer;
using Zennenex.POS.UpdateManager.Business.Upgrade;
using System.IO.Compression;
using Zennenex.POS.UpdateManager.Business.CustomFiles;
using Zennenex.POS.UpdateManager.Business.FileDownload;
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.IO;
using System.IO;
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;
using Zennenex.POS.UpdateManager.Utilities;
using Zennenex.POS.UpdateManager.DataTier;

namespace Zennenex.POS.UpdateManager.Business
{
    public class ZennenexUpdateManager
    {
        /// <summary>
        /// Created on the first read of Instance and reused afterwards, so every caller shares one
        /// Status, VersionInfo and set of sub-managers.
        /// </summary>
        private static ZennenexUpdateManager _instance;
        private UpdateManagerStatus _status;
        /// <summary>
        /// True when the current DownloadManager was started by DownloadFiles and false when it was
        /// started by DownloadCustomFiles. The download handler uses it to decide whether to
        /// extract the setup archive, and InitUpgrade uses it to refuse to upgrade before
        /// extraction.
        /// </summary>
        private bool _isDownloadingSetupFiles;

        /// <summary>
        /// Every step of the workflow writes progress and failures to this single log file.
        /// </summary>
        private Logging.Logger _logger = new Logging.Logger(Consts.UpdateManagerLogFilePath);


        public static ZennenexUpdateManager Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new ZennenexUpdateManager();

                }
                return _instance;
            }
        }
        public UpdateManagerStatus Status
        {
            get { return _status; }
            // Raises StatusChanged on every assignment, even when the value is unchanged. Handlers
            // run on whichever thread assigns, for example the background thread started by
            // CheckForUpdate or by the download handler.
            set
            {
                _status = value;
                onStatusChanged();
            }
        }
        /// <summary>
        /// Holds the most recent failure. It is overwritten by the next failure and is not cleared
        /// when a later step succeeds.
        /// </summary>
        public UpdateManagerException Exception { get; set; }
        public ServiceClient.ZennenexUpdateServer.Model.VersionInfo VersionInfo { get; set; }
        public CustomFileManager CustomFileManager { get; set; }
        public DownloadManager DownloadManager { get; set; }
        public UpgradeManager UpgradeManager { get; set; }
        public event EventHandler<EventArgs> StatusChanged;

        /// <summary>
        /// Starting in NotInitialized makes CheckForUpdate and InitUpgrade throw until Init has
        /// run.
        /// </summary>
        private ZennenexUpdateManager()
        {
            Status = UpdateManagerStatus.NotInitialized;
        }

        /// <summary>
        /// Validation stops at the first failed check and leaves Status at MainAssemblyError or
        /// DbConnectionError. Settings are stored only after both checks pass. A failure while
        /// loading settings is only logged, and Status still ends at Initialized.
        /// </summary>
        public void Init(string mainAssemblyPath, string dbConnectionString)
        {
            _logger.Log("Initializing...");
            // Check MainAssemblyPath
            _logger.Log("Checking MainAssemblyPath...");
            if (System.IO.File.Exists(mainAssemblyPath) == false)
            {
                Status = UpdateManagerStatus.MainAssemblyError;
                _logger.Log("The specified file as MainAssemblyPath does not exists. Path: "+mainAssemblyPath);
                return;
            }
            _logger.Log("MainAssemblyPath is OK.");

            // Check Db ConnectionString
            _logger.Log("Checking ConnectionString...");
            UpdateManagerException dbException = null;
            // On failure, CanConnectToDatabase returns the error through the ref parameter, which
            // is then kept in Exception.
            if (DatabaseUtility.CanConnectToDatabase(dbConnectionString, ref dbException) == false)
            {
                _logger.Log("There is a problem with specified ConnectionString.");
                Exception = dbException;
                Status = UpdateManagerStatus.DbConnectionError;
                _logger.Log(Exception);
                return;
            }
            _logger.Log("ConnectionString is OK.");

            // Load settings.
            Settings.MainAssemblyPath = mainAssemblyPath;
            Settings.ConnectionString = dbConnectionString;
            var securityService = Infrastructure.DependencyInjection.Controller.GetService<Security.Business.Shared.ISecurityService>();
            // CurrentUserId is left at its existing value when no user is signed in. That value is
            // later passed to the upgrader program and saved in the upgrade log.
            if (securityService.CurrentUser != null)
            {
                Settings.CurrentUserId = securityService.CurrentUser.Id;
            }

            Status = UpdateManagerStatus.LoadingSettings;
            _logger.Log("Loading settings...");
            // Settings such as customer id and custom invoice flags are read later, by
            // checkForUpdate and SendCustomFiles.
            try
            {
                ZennenexPosSettingsManager.LoadSettings();
                _logger.Log("Settings loaded.");
            }
            catch(Exception ex)
            {
                _logger.Log("Loading settings failed.");
                _logger.Log(ex);
            }

            // End proccess.
            Status = UpdateManagerStatus.Initialized;
        }

        #region CheckForUpdate

        /// <summary>
        /// Throws for the three states Init can leave behind and returns quietly if a check is
        /// already running. Otherwise it returns at once, and the outcome arrives later as
        /// CheckForUpdateSucceeded, ServerError or NetworkError.
        /// </summary>
        public void CheckForUpdate()
        {
            if (Status == UpdateManagerStatus.NotInitialized)
            {
                throw new Exception("UpdateManager not initialized. Use Init(...) method to initilize it first.");
            }
            if (Status == UpdateManagerStatus.MainAssemblyError)
            {
                throw new Exception("The system could not find the MainAssemblyPath provided in Init() method.");
            }
            if (Status == UpdateManagerStatus.DbConnectionError)
            {
                throw new Exception("The system could not connect to the db using connectionString provided in Init() method");
            }
            if (Status == UpdateManagerStatus.CheckingForUpdate)
            {
                return;
            }

            // Current proccess for CheckForUpdate.
            Thread processThread = new Thread(checkForUpdate);
            processThread.Start();
        }

        #endregion

        #region SendCustomFiles

        /// <summary>
        /// Needs VersionInfo from a successful check. It collects required custom files whose
        /// request has not been sent yet. If nothing remains, Status becomes
        /// SendCustomFilesSucceeded at once. Otherwise a new CustomFileManager reports back through
        /// CustomFileManager_StatusChanged.
        /// </summary>
        public void SendCustomFiles()
        {
            var files = new List<CustomFile>();
            // ToList takes a snapshot, so the loop runs over a fixed list of the files not yet
            // requested.
            foreach (var file in VersionInfo.RequiredCustomFiles.Where(f => f.IsRequestSent == false).ToList())
            {
                // A custom invoice file is skipped when the settings say that invoice variant is
                // not used; for example, a CustomInvoice1 file is dropped while UsesCustomInvoice1
                // is false. Files of any other type are always included.
                if ((file.FileType == CustomFileTypes.CustomInvoice0 && ZennenexPosSettingsManager.UsesCustomInvoice0 == false) ||
                    (file.FileType == CustomFileTypes.CustomInvoice1 && ZennenexPosSettingsManager.UsesCustomInvoice1 == false) ||
                    (file.FileType == CustomFileTypes.CustomInvoice2 && ZennenexPosSettingsManager.UsesCustomInvoice2 == false))
                {
                    continue;
                }


                files.Add(new CustomFile
                {
                    FileType = file.FileType,
                    SourceFilePath = CustomFileHelper.GetCustomFileSourcePath(file.FileType)
                });
            }

            if (files.Count == 0)
            {
                Status = UpdateManagerStatus.SendCustomFilesSucceeded;
                return;
            }

            // Detaching from the previous manager stops its late events from changing Status. The
            // handler reads the CustomFileManager property, which will now point to the new
            // manager.
            if (this.CustomFileManager != null)
            {
                CustomFileManager.StatusChanged -= CustomFileManager_StatusChanged;
            }
            CustomFileManager = new CustomFileManager(VersionInfo.LatestVersion);
            CustomFileManager.StatusChanged += CustomFileManager_StatusChanged;

            CustomFileManager.SetFiles(files);
            CustomFileManager.Start();
        }

        /// <summary>
        /// Maps the sub-manager state onto Status. A cancel goes back to CheckForUpdateSucceeded, a
        /// state InitUpgrade accepts. NotStarted is ignored.
        /// </summary>
        private void CustomFileManager_StatusChanged(object sender, EventArgs e)
        {
            switch (CustomFileManager.Status)
            {
                case CustomFileManagerStatus.NoFile:
                    Status = UpdateManagerStatus.SendCustomFilesSucceeded;
                    break;
                case CustomFileManagerStatus.InProgress:
                    Status = UpdateManagerStatus.SendingCustomFiles;
                    break;
                case CustomFileManagerStatus.Canceled:
                    Status = UpdateManagerStatus.CheckForUpdateSucceeded;
                    break;
                case CustomFileManagerStatus.Finished:
                    Status = UpdateManagerStatus.SendCustomFilesSucceeded;
                    break;
                case CustomFileManagerStatus.Failed:
                    // The failure is copied before Status changes, so a StatusChanged listener can
                    // already read Exception.
                    Exception = CustomFileManager.Exception;
                    _logger.Log("Send custom files failed.");
                    _logger.Log(Exception);
                    Status = UpdateManagerStatus.SendCustomFilesFailed;
                    break;
                case CustomFileManagerStatus.NotStarted:
                default:
                    break;
            }
        }

        #endregion

        #region DownloadCustomFiles

        /// <summary>
        /// Checks only that each destination file exists, not its size or content. Returns true
        /// when no custom files are required. Needs VersionInfo.
        /// </summary>
        public bool IsCustomFilesDownloaded()
        {
            List<DownloadFileInfo> downloadFiles = getDownloadableCustomFiles();
            if (downloadFiles.Count == 0)
            {
                // No file needed to be downloaded.
                return true;
            }

            foreach (var item in downloadFiles)
            {
                if (File.Exists(item.DestinationFullPath) == false)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Downloads only the custom files. Clearing the flag means a Finished download ends at
        /// DownloadFilesSucceeded without extraction, and InitUpgrade then accepts that state.
        /// </summary>
        public void DownloadCustomFiles()
        {
            List<DownloadFileInfo> downloadFiles = getDownloadableCustomFiles();

            if (this.DownloadManager != null)
            {
                DownloadManager.StatusChanged -= downloadManager_StatusChanged;
            }

            DownloadManager = new DownloadManager();
            _isDownloadingSetupFiles = false;
            DownloadManager.StatusChanged += downloadManager_StatusChanged;

            DownloadManager.SetFiles(downloadFiles);
            DownloadManager.Start();
        }

        #endregion

        #region Setup files

        #region DownloadFiles

        /// <summary>
        /// Builds one list from the setup archive of the latest version, one script per available
        /// version and every required custom file. For example, three available versions and two
        /// custom files give six downloads. Progress returns through downloadManager_StatusChanged.
        /// </summary>
        public void DownloadFiles()
        {
            if (VersionInfo == null)
            {
                // Throws the user-facing exception when no successful check has filled
                // VersionInfo.
                throw new UpdateManagerException("امکان دانلود فایل ها برای به روزرسانی وجود ندارد.",
                                                 "قبل از شروع به روزرسانی، ابتدا باید وضعیت موجود بودن نسخه جدید چک شود.");
            }

            _logger.Log("Starting downloads...");

            // Prepare file info list
            List<DownloadFileInfo> downloadFiles = new List<DownloadFileInfo>();
            ApplicationVersionInfo version = VersionInfo.LatestVersion;
            downloadFiles.Add(new DownloadFileInfo(
                version.SetupFileUrl,
                DownloadHelper.GetDownloadFolder(version),
                DownloadHelper.GetDownloadFileName(version, UpdateFileType.SetupFile),
                UpdateFileType.SetupFile));

            foreach (var item in VersionInfo.AvailableVersions)
            {
                downloadFiles.Add(new DownloadFileInfo(
                    item.ScriptFileUrl,
                    DownloadHelper.GetDownloadFolder(item),
                    DownloadHelper.GetDownloadFileName(item, UpdateFileType.Script),
                    UpdateFileType.Script));
            }

            // Custom files are included here even if they were not sent or are not used, because
            // getDownloadableCustomFiles does not filter them.
            downloadFiles.AddRange(getDownloadableCustomFiles());

            // Start download manager
            if (this.DownloadManager != null)
            {
                DownloadManager.StatusChanged -= downloadManager_StatusChanged;
            }

            DownloadManager = new DownloadManager();
            // Set before Start so the Finished case already sees that this run includes the setup
            // archive.
            _isDownloadingSetupFiles = true;
            DownloadManager.StatusChanged += downloadManager_StatusChanged;

            DownloadManager.SetFiles(downloadFiles);
            DownloadManager.Start();
        }

        /// <summary>
        /// Maps download states onto Status. On Finished, Status becomes DownloadFilesSucceeded
        /// first, and only then does the extraction thread start. Until that thread sets
        /// ExtractingSetupFiles, InitUpgrade uses the setup flag to refuse.
        /// </summary>
        private void downloadManager_StatusChanged(object sender, EventArgs e)
        {
            switch (DownloadManager.Status)
            {
                case DownloadManagerStatus.NoFile:
                    Status = UpdateManagerStatus.DownloadFilesSucceeded;
                    break;
                case DownloadManagerStatus.InProgress:
                    Status = UpdateManagerStatus.DownloadingFiles;
                    _logger.Log("Download started.");
                    break;
                case DownloadManagerStatus.Canceled:
                    Status = UpdateManagerStatus.DownloadFilesCanceled;
                    _logger.Log("Download canceled.");
                    break;
                case DownloadManagerStatus.Finished:
                    Status = UpdateManagerStatus.DownloadFilesSucceeded;
                    _logger.Log("Download finished.");
                    if (_isDownloadingSetupFiles)
                    {
                        // Extraction runs on its own thread, so the manager that raised this event
                        // is not held up while the archive is unpacked.
                        Thread extractSetupFilesThread = new Thread(extractSetupFiles);
                        extractSetupFilesThread.Start();
                    }
                    break;
                case DownloadManagerStatus.Failed:
                    Exception = DownloadManager.Exception;
                    _logger.Log("Download failed.");
                    _logger.Log(Exception);
                    Status = UpdateManagerStatus.DownloadFilesFailed;
                    break;
                case DownloadManagerStatus.NotStarted:
                default:
                    break;
            }
        }

        /// <summary>
        /// Does nothing when no download has started or the current one is not in progress.
        /// Otherwise the resulting Canceled state arrives through the handler.
        /// </summary>
        public void CancelDownload()
        {
            if (DownloadManager == null)
            {
                return;
            }

            if (DownloadManager.Status == DownloadManagerStatus.InProgress)
            {
                DownloadManager.Cancel();
            }
        }


        #endregion

        #region ExtractFiles

        /// <summary>
        /// Rebuilds the setup archive path the same way DownloadFiles built it. Any earlier
        /// extraction folder for that version is removed first, because ZipFile.ExtractToDirectory
        /// throws when a file it would write already exists. Any failure, including a missing
        /// archive, is wrapped into Exception and ends at ExtractSetupFilesFailed.
        /// </summary>
        private void extractSetupFiles()
        {
            _logger.Log("Extracting setup files...");
            Status = UpdateManagerStatus.ExtractingSetupFiles;
            string setupFilePath = Path.Combine(
                DownloadHelper.GetDownloadFolder(VersionInfo.LatestVersion),
                DownloadHelper.GetDownloadFileName(VersionInfo.LatestVersion, UpdateFileType.SetupFile));
            string extractPath = DownloadHelper.GetExtracFolderPath(VersionInfo.LatestVersion);
            try
            {
                if (Directory.Exists(extractPath))
                {
                    Directory.Delete(path: extractPath, recursive: true);
                }
                ZipFile.ExtractToDirectory(setupFilePath, extractPath);
                Status = UpdateManagerStatus.ExtractSetupFilesSucceeded;
                _logger.Log("Setup files extracted.");
            }
            catch (Exception ex)
            {
                Exception = new UpdateManagerException(
                    "امکان باز کردن فایل های نصب وجود ندارد.",
                    "خطایی در هنگام باز کردن فایل های نصب اتفاق افتاده است.",
                    ex);
                Status = UpdateManagerStatus.ExtractSetupFilesFailed;

                _logger.Log("Extracting setup files failed.");
                _logger.Log(Exception);
            }
        }


        #endregion

        #endregion

        #region StartUpgrader

        /// <summary>
        /// Launches the upgrader program from the extraction folder and returns without waiting for
        /// it. The arguments are the quoted main assembly path, the quoted connection string and
        /// the unquoted user id, for example "C:\App\Main.exe" "Data Source=srv;..." 7. On failure
        /// only Exception and the log record it, and Status stays unchanged.
        /// </summary>
        public void StartUpgraderProgram()
        {
            _logger.Log("Starting \"Upgrader\" program...");

            string programPath = Path.Combine(DownloadHelper.GetExtracFolderPath(VersionInfo.LatestVersion), Consts.UpdaterProgramFileName);

            string args = string.Format("\"{0}\" \"{1}\" {2}",
                Settings.MainAssemblyPath,
                Settings.ConnectionString,
                Settings.CurrentUserId);

            try
            {
                System.Diagnostics.Process.Start(programPath, args);
                _logger.Log("\"Upgrader\" program started.");
            }
            catch (Exception ex)
            {
                Exception = new UpdateManagerException(
                    "امکان به روزرسانی نرم افزار وجود ندارد.",
                    "خطایی در زمان اجرای برنامه به روزرسان اتفاق افتاده است.",
                    ex);
                _logger.Log("Starting \"Upgrader\" program failed.");
                _logger.Log(Exception);
            }
        }

        #endregion

        #region InitUpgrade
        
        /// <summary>
        /// Acts as the gate for preparing an upgrade. Only CheckForUpdateSucceeded,
        /// ExtractSetupFilesSucceeded and DownloadFilesSucceeded after a custom-file-only download
        /// go on to initUpgrade. Busy and failed states throw a plain Exception with a reason.
        /// Upgrade states and any state not listed fall to the default case and do nothing.
        /// </summary>
        public void InitUpgrade()
        {
            _logger.Log("Init upgrade started.Current status: " + Status.ToString());
            switch (Status)
            {
                case UpdateManagerStatus.NotInitialized:
                    throw new Exception("ZennenexUpdateManager is not initialized. Use Init(...) method to initilize.");
                case UpdateManagerStatus.MainAssemblyError:
                    throw new Exception("There is an error with specified mainAssembly.");
                case UpdateManagerStatus.DbConnectionError:
                    throw new Exception("There is an error with specified dbConnectionString.");
                case UpdateManagerStatus.LoadingSettings:
                    throw new Exception("The system is loading settings. Please wait until this process finished.");
                case UpdateManagerStatus.CheckingForUpdate:
                    throw new Exception("The system is checking available versions. Please wait until this process finished.");
                case UpdateManagerStatus.Initialized:
                case UpdateManagerStatus.NetworkError:
                case UpdateManagerStatus.ServerError:
                    throw new Exception("You must get available versions with CheckForUpdate() method.");
                case UpdateManagerStatus.DownloadFilesSucceeded:
                    // Here the flag means a setup archive was downloaded but the extraction thread
                    // has not yet reported.
                    if (_isDownloadingSetupFiles)
                    {
                        throw new Exception("Downloaded files are not extracted. Please wait until setup files extracted.");
                    }
                    initUpgrade();
                    break;
                case UpdateManagerStatus.DownloadFilesCanceled:
                    throw new Exception("Setup files are not downloaded. Please download them first.");
                case UpdateManagerStatus.DownloadFilesFailed:
                    throw new Exception("Setup files downloaded with errors. Please re-download them first.");
                case UpdateManagerStatus.CheckForUpdateSucceeded:
                    initUpgrade();
                    break;
                case UpdateManagerStatus.SendingCustomFiles:
                    throw new Exception("The system is sending custom files. Please wait until this process finished.");
                case UpdateManagerStatus.SendCustomFilesFailed:
                    throw new Exception("The system failed to send custom files. Please send custom files before starting the upgrade process.");
                case UpdateManagerStatus.SendCustomFilesSucceeded:
                    // After sending custom files the server data may have changed, so a new check
                    // is required before upgrading.
                    throw new Exception("Custom files have been sent to the server. You must get available versions with CheckForUpdate() method before starting upgrade.");
                case UpdateManagerStatus.ExtractSetupFilesSucceeded:
                    initUpgrade();
                    break;
                case UpdateManagerStatus.DownloadingFiles:
                    throw new Exception("The system is downloading files. Please wait until this process finished.");
                case UpdateManagerStatus.ExtractingSetupFiles:
                    throw new Exception("The system is extracting setup files. Please wait until this process finished.");
                case UpdateManagerStatus.ExtractSetupFilesFailed:
                    throw new Exception("The system couldn't extract setup files. Please retry downloading files.");
                case UpdateManagerStatus.Upgrading:
                case UpdateManagerStatus.UpgradeSucceeded:
                case UpdateManagerStatus.UpgradeFailed:
                default:
                    break;
            }
        }

        /// <summary>
        /// The database version check runs first, so a mismatch stops the upgrade before any
        /// UpgradeManager is created. The handler is attached before Initialize, so status changes
        /// raised during Initialize reach it.
        /// </summary>
        private void initUpgrade()
        {
            _logger.Log("initUpgrade");
            checkDatabaseVersion();
            _logger.Log("Creating upgrade manager");
            UpgradeManager = new UpgradeManager();
            _logger.Log("Update manager created");

            _logger.Log("creating status changed event");
            UpgradeManager.StatusChanged += upgradeManager_StatusChanged;
            _logger.Log("event registered");

            try
            {
                _logger.Log("Calling initialize on upgrade manager");
                UpgradeManager.Initialize(VersionInfo);
                _logger.Log("Calling initialize on upgrade manager passed.");
            }
            catch (DatabaseVersionMismatchException ex)
            {
                throw ex;
            }
            catch (Exception ex)
            {
                Exception = new UpdateManagerException("امکان ارتقاء سیستم وجود ندارد.", "خطایی در هنگام ارتقاء سیستم به وجود آمده است.", ex);
                Status = UpdateManagerStatus.UpgradeFailed;
            }
        }

        /// <summary>
        /// Applies only to a database that DatabaseUtility does not judge local. The stored version
        /// string must match the latest version string exactly, using ordinal, case-sensitive
        /// comparison. For example, a remote database reporting "2.1" while the latest is "2.2"
        /// throws. In that case the server side must be upgraded before clients.
        /// </summary>
        private void checkDatabaseVersion()
        {
            _logger.Log("checkDatabaseVersion");
            bool isLocal = DatabaseUtility.IsLocal(Settings.ConnectionString);
            var versionRepository = new VersionRepository();
            string dbVersionString = versionRepository.GetVersion();
            if (isLocal == false && dbVersionString.Equals(VersionInfo.LatestVersion.Version) == false)
            {
                throw new DatabaseVersionMismatchException(
                    "سیستم سرور به نسخه جدید آپگرید نشده است.",
                    "لطفا برای به روزرسانی کلاینت ها، ابتدا سیستم سرور را به روزرسانی کنید.");
            }
        }
        #endregion

        #region CheckForUpdate

        /// <summary>
        /// Runs on the thread started by CheckForUpdate. It sends a usage report with machine,
        /// user, customer and settings details, and receives VersionInfo in return.
        /// </summary>
        private void checkForUpdate()
        {
            _logger.Log("Checking for update...");
            Status = UpdateManagerStatus.CheckingForUpdate;
            ZennenexUpdateServerProxy proxy = new ZennenexUpdateServerProxy();
            var usageConnectionString = new System.Data.SqlClient.SqlConnectionStringBuilder(Settings.ConnectionString);
            // The password entry is removed before the connection string is put into the usage
            // report.
            usageConnectionString.Remove("Password");

            CheckForUpdateInput input = new CheckForUpdateInput
            {
                AppUsageLorviro = new ServiceClient.ZennenexUpdateServer.Model.AppUsageLorviro
                {
                    AppName = "LORVIRO",
                    ComputerName = Environment.MachineName,
                    ConnectionString = usageConnectionString.ConnectionString,
                    CustomerId = ZennenexPosSettingsManager.CustomerId,
                    CustomerName = ZennenexPosSettingsManager.CustomerName,
                    LocalIpAddress = NetworkUtility.GetLocalIPv4(),
                    Username = Environment.UserName,
                    UsesCustomInvoice = ZennenexPosSettingsManager.UsesCustomInvoice,
                    UsesCustomOrder = ZennenexPosSettingsManager.UsesCustomOrder,
                    Version = Settings.MainAssemblyVersion
                },
            };
            try
            {
                VersionInfo = proxy.CheckForUpdate(input);
                Status = UpdateManagerStatus.CheckForUpdateSucceeded;
                _logger.Log("Checking for update finished.");
            }
            catch (UpdateManagerException ex)
            {
                VersionInfo = null;
                Exception = ex;
                if (ex.InnerException == null)
                {
                    Status = UpdateManagerStatus.ServerError;
                }
                else
                {
                    Status = UpdateManagerStatus.NetworkError;
                }
                _logger.Log("Checking for update failed.");
                _logger.Log(Exception);
            }
            catch (Exception ex)
            {
                VersionInfo = null;
                Exception = new UpdateManagerException(
                    "امکان بررسی نسخه جدید وجود ندارد.",
                    "خطایی در زمان بررسی نسخه جدید اتفاق افتاده است.",
                    ex);
                Status = UpdateManagerStatus.NetworkError;
                _logger.Log("Checking for update failed.");
                _logger.Log(Exception);
            }
        }

        #endregion

        #region StartUpgrade

        /// <summary>
        /// Needs an UpgradeManager created by InitUpgrade. Progress and the result arrive through
        /// upgradeManager_StatusChanged.
        /// </summary>
        public void StartUpgrade()
        {
            UpgradeManager.Start();
        }
        public void StartRollback()
        {
            UpgradeManager.Rollback();
        }

        /// <summary>
        /// Maps upgrade states onto Status. On every finished or failed case the logs are written
        /// and reported before Status changes. A success is also recorded in the database, so
        /// listeners see the final status only after these records.
        /// </summary>
        private void upgradeManager_StatusChanged(object sender, EventArgs e)
        {
            switch (UpgradeManager.Status)
            {
                case UpgradeManagerStatus.NotStarted:
                    break;
                case UpgradeManagerStatus.InProgress:
                    Status = UpdateManagerStatus.Upgrading;
                    break;
                case UpgradeManagerStatus.Finished:
                    sendLogs(false, true);
                    saveUpgradeLogInDb();
                    Status = UpdateManagerStatus.UpgradeSucceeded;
                    break;
                case UpgradeManagerStatus.Failed:
                    Exception = UpgradeManager.Exception;
                    sendLogs(false, false);
                    Status = UpdateManagerStatus.UpgradeFailed;
                    break;
                case UpgradeManagerStatus.RollbackInProgress:
                    Status = UpdateManagerStatus.RollingBackUpgrade;
                    break;
                case UpgradeManagerStatus.RollbackFinished:
                    sendLogs(true, true);
                    Status = UpdateManagerStatus.RollbackUpgradeSucceeded;
                    break;
                case UpgradeManagerStatus.RollbackFailed:
                    Exception = UpgradeManager.Exception;
                    sendLogs(true, false);
                    Status = UpdateManagerStatus.RollbackUpgradeFailed;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Writes the upgrade log text into the backup root; a failed write is ignored. Only a
        /// normal upgrade, not a rollback, is reported to the server, with old and new version
        /// numbers and the success flag. A failed report is also ignored, so logging never changes
        /// the upgrade outcome.
        /// </summary>
        private void sendLogs(bool isRollback, bool succeeded)
        {
            string logs = UpgradeManager.GetLogs();
            try
            {
                System.IO.File.WriteAllText(Path.Combine(UpgradeManager.BackupRootPath, Consts.UpgradeLogFileName), logs);
            }
            catch
            {
            }

            if (isRollback == false)
            {
                LogUpdateInput input = new LogUpdateInput
                {
                    UpdateLog = new UpdateLog
                    {
                        CustomerId = ZennenexPosSettingsManager.CustomerId,
                        ComputerName = Environment.MachineName,
                        NewApplicationVersionNumber = VersionInfo.LatestVersion.VersionNumber,
                        OldApplicationVersionNumber = VersionInfo.CurrentVersion.VersionNumber,
                        Succeeded = succeeded,
                        Log = logs
                    }
                };
                ZennenexUpdateServerProxy proxy = new ZennenexUpdateServerProxy();
                try
                {
                    proxy.LogUpdate(input);
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Stores the local time, the user, the from and to versions, and the current highest
        /// facture, accounting bill and article ids. Because those ids are read right after a
        /// successful upgrade, they record where the data stood at that moment.
        /// </summary>
        private void saveUpgradeLogInDb()
        {
            var generalRepository = new GeneralRepository();
            Zennenex.POS.Model.OnlineUpdate.UpgradeLog upgradeLog = new Zennenex.POS.Model.OnlineUpdate.UpgradeLog
            {
                Date = DateTime.Now,
                UserId = Settings.CurrentUserId,
                ComputerName = Environment.MachineName,
                FromVersion = VersionInfo.CurrentVersion.Version,
                FromVersionNumber = VersionInfo.CurrentVersion.VersionNumber,
                ToVersion = VersionInfo.LatestVersion.Version,
                ToVersionNumber = VersionInfo.LatestVersion.VersionNumber,
                LastFactureId = generalRepository.GetMaxFactureId(),
                LastAccountingBillId = generalRepository.GetMaxAccountingBillId(),
                LastArticleId = generalRepository.GetMaxArticleId()
            };
            var upgradeLogService = Infrastructure.DependencyInjection.Controller.GetService<Shared.IUpgradeLogService>();
            upgradeLogService.Add(upgradeLog);
        }
        #endregion



        /// <summary>
        /// Passes a new EventArgs each time. Nothing is raised when there are no subscribers.
        /// </summary>
        protected void onStatusChanged()
        {
            if (StatusChanged != null)
            {
                StatusChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Builds one download entry for each required custom file, with no filtering by request
        /// state or settings. Each entry goes into the custom file subfolder of the latest
        /// version's download folder and is named by its file type. Needs VersionInfo.
        /// </summary>
        private List<DownloadFileInfo> getDownloadableCustomFiles()
        {
            var downloadFiles = new List<DownloadFileInfo>();
            // Prepare file info list for custom files
            foreach (var customFileInfo in VersionInfo.RequiredCustomFiles)
            {
                downloadFiles.Add(new DownloadFileInfo(
                    customFileInfo.FileUrl,
                    Path.Combine(DownloadHelper.GetDownloadFolder(VersionInfo.LatestVersion), Consts.CustomFileFolderName),
                    DownloadHelper.GetCustomFileName(customFileInfo.FileType),
                    UpdateFileType.CustomFile));
            }
            return downloadFiles;
        }
    }
}
