/*
 * Builds an ordered chain of commands that backs up, replaces and restores the POS application
 * folder, and also backs up and upgrades the database when it is local and on another version. It
 * then drives that chain, and after a failure it drives a rollback chain. Initialize must run
 * first. Start executes only the first command on a BackgroundWorker, and each later step is
 * started from upgradeCommand_StatusChanged when the previous command reports Finished or Skiped.
 * A Failed command stops the chain and gathers the rollbacks of that step and all earlier ones,
 * which Rollback runs the same event-driven way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using Zennenex.POS.Model;
using Zennenex.POS.UpdateManager.Business.FileDownload;
using Zennenex.POS.UpdateManager.Business.Upgrade.Commands;
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;
using Zennenex.POS.UpdateManager.Utilities;

namespace Zennenex.POS.UpdateManager.Business.Upgrade
{
    public class UpgradeManager
    {
        #region Upgrade Properties

        /// <summary>
        /// Backing field for Status. It keeps the enum's default value until Initialize assigns it,
        /// and Start relies on that to refuse a run before Initialize.
        /// </summary>
        private UpgradeManagerStatus _status;
        private VersionInfo _versionInfo;
        /// <summary>
        /// Collects a line for every command status, manager status and command exception, and
        /// GetLogs returns them.
        /// </summary>
        private readonly UpgradeLogger _logger = new UpgradeLogger();

        // Contain a list of commands needed for current option.
        public IReadOnlyCollection<ICommand> UpgradeCommands { get; protected set; }

        // Contian a list of commands needed to be executed if there is a problem with update and we've to roll back to previous version.
        // by default it is null and only fills in when occurs an exception during update process.
        public IReadOnlyCollection<ICommand> RollbackCommands { get; protected set; }

        // Represent the status of update manager.
        public UpgradeManagerStatus Status
        {
            get { return _status; }
            // Every assignment, even of the same value, logs and raises StatusChanged on the
            // thread doing the assignment.
            set
            {
                _status = value;
                onStatusChanged();
            }
        }

        // Contain UpdateManagerException.
        // This property is filled when update manager has reahced to an exception.
        public UpdateManagerException Exception { get; internal set; }

        #endregion


        // Contian path to backup root folder.
        // Under this folder there sub folders created for every different upgrade and sub folders are cotaining backup of Sepad POS folder and database.
        public string BackupRootPath { get; set; }


        #region Events

        public event EventHandler<EventArgs> StatusChanged;

        #endregion


        /// <summary>
        /// Builds a fresh command list on each call and subscribes to the new commands only.
        /// Without database work the list holds 14 commands; with it, 19. The create-backup-folder
        /// command is always first.
        /// </summary>
        public void Initialize(VersionInfo versionInfo)
        {
            _logger.Log("Initializing upgrade manager");
            _versionInfo = versionInfo;

            bool shouldUpgradeDatabase = DatabaseUtility.IsLocal(Settings.ConnectionString);
            List<ICommand> _upgradeCommands = new List<ICommand>();
            bool scriptsReadFailed = false;

            // Example: upgrading 1.2 to 1.3 gives a folder named "1.2 to 1.3 - " followed by the
            // localized timestamp, placed under the upgrade backup root.
            string backupFolderName = Settings.MainAssemblyVersion + " to " + _versionInfo.LatestVersion.Version + " - " + DateTimeUtility.ToLocalizedString(DateTime.Now, "YYYYMMDD hhmmss");
            BackupRootPath = Path.Combine(Consts.UpgradeBackupFolderPath, backupFolderName);

            // Add command to create root folder.
            ICommand createFolderCommand = CommandsFactory.GetCreateFolderCommand(BackupRootPath);
            createFolderCommand.Name = "Create backup folder";
            createFolderCommand.Title = "ایجاد پوشه بکاپ";
            // Added first so that every later backup step has its parent folder.
            _upgradeCommands.Add(createFolderCommand);

            string databaseBackupSubFolderName = "";
            // Add commands to backup database state (if database is local).
            string databaseBackupCommandFileName = "";
            // Skipped when the database is not local or is already at the target version. The
            // chain then has no database backup, upgrade or restore.
            if (shouldUpgradeDatabase && !ZennenexPosSettingsManager.DatabaseVersion.Equals(_versionInfo.LatestVersion.Version))
            {
                // Add command to create sub folder to backup database state.
                databaseBackupSubFolderName = Path.Combine(BackupRootPath, Consts.DatabaseBackupFolderName);
                ICommand createDatabaseBackupFolderCommand = CommandsFactory.GetCreateFolderCommand(databaseBackupSubFolderName);
                createDatabaseBackupFolderCommand.Name = "Create datavase backup folder";
                createDatabaseBackupFolderCommand.Title = "ایجاد پوشه بکاپ دیتابیس";
                _upgradeCommands.Add(createDatabaseBackupFolderCommand);

                // Add command to set permissions to backup/restore database state folder.
                string serviceLogonName = DatabaseUtility.GetSerivceLogonName(Settings.ConnectionString);
                // The database service account, not this process, writes the .bak file during
                // BACKUP DATABASE. It therefore gets Modify on the backup subfolder before the
                // backup command runs.
                ICommand setPermissionCommand = CommandsFactory.GetSetFolderPermissionCommand(Consts.CurrentUserRootPath, databaseBackupSubFolderName, serviceLogonName, FileSystemRights.Modify);
                setPermissionCommand.Name = "Set folder permissions for database backup";
                setPermissionCommand.Title = "ایجاد سطوح دسترسی لازم برای سرویس دیتابیس - تهیه نسخه پشتیبان";
                _upgradeCommands.Add(setPermissionCommand);
                // Uses the overload without a subfolder and grants only Read to the same service
                // logon.
                ICommand setPermissionCommand2 = CommandsFactory.GetSetFolderPermissionCommand(Consts.CurrentUserRootPath, serviceLogonName, FileSystemRights.Read);
                setPermissionCommand2.Name = "Set folder permissions for database restore";
                setPermissionCommand2.Title = "ایجاد سطوح دسترسی لازم برای سرویس دیتابیس - بازیابی پشتیبان";
                _upgradeCommands.Add(setPermissionCommand2);

                // Add command to  backup current state of MS SQL Service database.
                databaseBackupCommandFileName = "LORVIROBankAccounting - " + ZennenexPosSettingsManager.DatabaseVersion + " - " + DateTimeUtility.ToLocalizedString(DateTime.Now, "YYYYMMDD hh-mm-ss") + ".bak";
                ICommand backupDatabaseStateCommand = CommandsFactory.GetDatabaseBackupCommand(Settings.ConnectionString, databaseBackupSubFolderName, databaseBackupCommandFileName);
                backupDatabaseStateCommand.Name = "Backup database";
                backupDatabaseStateCommand.Title = "تهیه پشتیبان از دیتابیس";
                _upgradeCommands.Add(backupDatabaseStateCommand);
            }

            // Add command to backup current version of Zennenex POS application folder.
            string zennenexPosBackupFolder = Path.Combine(BackupRootPath, Consts.ZennenexPOSBackupFolderName);
            // The application folder is copied before the processes are closed and before new
            // files overwrite it. The restore and custom-file steps below read from this copy.
            ICommand backupZennenexPosCommand =
                CommandsFactory.GetCopyFolderCommand(Settings.MainAssemblyFolderPath, zennenexPosBackupFolder, true);
            backupZennenexPosCommand.Name = "Backup Zennenex POS folder";
            backupZennenexPosCommand.Title = "تهیه پشتیبان از نرم افزار";
            _upgradeCommands.Add(backupZennenexPosCommand);

            // Close ZennenexPOS.exe if it is running.
            ICommand closeZennenexPOSCommand = CommandsFactory.GetCloseProcessCommand(Consts.ZennenexPOSProcessName);
            closeZennenexPOSCommand.Name = "Close Zennenex POS application";
            closeZennenexPOSCommand.Title = "بستن نرم افزار سپند";
            _upgradeCommands.Add(closeZennenexPOSCommand);

            // Close CallerId.exe if it is running.
            ICommand closeCallerIdCommand = CommandsFactory.GetCloseProcessCommand(Consts.CallerIdProcessName);
            closeCallerIdCommand.Name = "Stop CallerID service";
            closeCallerIdCommand.Title = "توقف سرویس کالرآیدی";
            _upgradeCommands.Add(closeCallerIdCommand);

            // Add command to update Zennenex POS folder from resource folder.
            ICommand updateZennenexPosCommand = CommandsFactory.GetCopyFolderCommand(DownloadHelper.GetExtracFolderPath(_versionInfo.LatestVersion), Settings.MainAssemblyFolderPath, true);
            updateZennenexPosCommand.Name = "Copy Zennenex POS folder";
            updateZennenexPosCommand.Title = "جایگزینی پوشه نرم افزار";
            // Update command for Zennenex POS application can be rollback, so set rollback command.
            ICommand restoreZennenexPOSCommand = CommandsFactory.GetCopyFolderCommand(zennenexPosBackupFolder, Settings.MainAssemblyFolderPath, true);
            restoreZennenexPOSCommand.Name = "Restore Zennenex POS folder";
            restoreZennenexPOSCommand.Title = "بازگردانی پوشه نرم افزار";
            updateZennenexPosCommand.RollbackCommand = restoreZennenexPOSCommand;
            _upgradeCommands.Add(updateZennenexPosCommand);


            // Add commands to upgrade database (if database is local).
            if (shouldUpgradeDatabase && !ZennenexPosSettingsManager.DatabaseVersion.Equals(_versionInfo.LatestVersion.Version))
            {
                // Get list of commands which should be executed to upgrade database version.
                List<string> scripts = new List<string>();
                // If reading the scripts fails, the manager is marked Failed and stays Failed at the
                // end of this method, so Start refuses to run.
                try
                {
                    scripts = UpgradeDatabaseScriptHelper.GetCommands(_versionInfo);
                }
                catch (Exception ex)
                {
                    Exception = new UpdateManagerException("خطایی در هنگام خواندن اسکریپت های به روزرسانی اتفاق افتاده است.", "", ex);
                    scriptsReadFailed = true;
                    Status = UpgradeManagerStatus.Failed;
                }

                // Built even when reading failed, in which case it has an empty script list.
                ICommand upgradeDatabaseCommand = CommandsFactory.GetDatabaseScriptExecutorCommand(Settings.ConnectionString, scripts);
                upgradeDatabaseCommand.Name = "Upgrade database";
                upgradeDatabaseCommand.Title = "ارتقاء دیتابیس";

                string databaseBackupFullPath = Path.Combine(databaseBackupSubFolderName, databaseBackupCommandFileName);
                ICommand restoreDatabaseCommand = CommandsFactory.GetRestoreDatabaseCommand(Settings.ConnectionString, databaseBackupFullPath);
                restoreDatabaseCommand.Name = "Restore database";
                restoreDatabaseCommand.Title = "بازگردانی دیتابیس";
                // The rollback restores the .bak written by the backup command earlier in the
                // chain.
                upgradeDatabaseCommand.RollbackCommand = restoreDatabaseCommand;
               
                _upgradeCommands.Add(upgradeDatabaseCommand);
            }

            // From here on, the steps run after the new files are in place. They copy
            // site-specific files from the application backup, or from the download, onto the
            // fresh install.
            string zennenexPosBackupSQlConfig = Path.Combine(zennenexPosBackupFolder, Consts.MainAssemblyFileName);
            string zennenexPosNewSQlConfig = Path.Combine(Settings.MainAssemblyFolderPath, Consts.MainAssemblyFileName);
            ICommand copyConfigState = CommandsFactory.GetCopyConfigSettingsCommand(zennenexPosBackupSQlConfig, zennenexPosNewSQlConfig);
            copyConfigState.Name = "Update LORVIRO.exe.config";
            copyConfigState.Title = "بازگردانی فایل های اختصاصی (فایل تنظیمات)";
            _upgradeCommands.Add(copyConfigState);

            string zennenexPosBackupLogo = Path.Combine(zennenexPosBackupFolder, Consts.LogoFileName);
            string zennenexPosNewLogo = Path.Combine(Settings.MainAssemblyFolderPath, Consts.LogoFileName);
            ICommand copyLogoState = CommandsFactory.GetCopyFileCommand(zennenexPosBackupLogo, zennenexPosNewLogo, true);
            copyLogoState.Name = "Restore logo";
            copyLogoState.Title = "بازگردانی فایل های اختصاصی (فایل لوگو)";
            _upgradeCommands.Add(copyLogoState);

            string zennenexPosBackupCfg = Path.Combine(zennenexPosBackupFolder, Consts.CfgFileName);
            string zennenexPosNewCfg = Path.Combine(Settings.MainAssemblyFolderPath, Consts.CfgFileName);
            ICommand copyCfgState = CommandsFactory.GetCopyFileCommand(zennenexPosBackupCfg, zennenexPosNewCfg, true);
            copyCfgState.Name = "Restore " + Consts.CfgFileName;
            copyCfgState.Title = "بازگردانی فایل های اختصاصی (فایل تنظیمات دیتابیس)";
            _upgradeCommands.Add(copyCfgState);

            // Custom order
            string zennenexPosBackupCustomOrder;
            // When the new version lists a required custom order file, the copy comes from the
            // downloaded custom-file folder; otherwise the file saved in the application backup is
            // put back. The invoice and reservation files below follow the same rule.
            if (versionInfo.RequiredCustomFiles.Any(f => f.FileType == CustomFileTypes.CustomOrder))
            {
                zennenexPosBackupCustomOrder = Path.Combine(DownloadHelper.GetDownloadFolder(versionInfo.LatestVersion), Consts.CustomFileFolderName, DownloadHelper.GetCustomFileName(CustomFileTypes.CustomOrder));
            }
            else
            {
                zennenexPosBackupCustomOrder = Path.Combine(zennenexPosBackupFolder, Consts.CustomOrderFileName);

            }
            string zennenexPosNewCustomOrder = Path.Combine(Settings.MainAssemblyFolderPath, Consts.CustomOrderFileName);
            ICommand copyCustomOrderCommand = CommandsFactory.GetCopyFileCommand(zennenexPosBackupCustomOrder, zennenexPosNewCustomOrder, true);
            copyCustomOrderCommand.Name = "Restore " + Consts.CustomOrderFileName;
            copyCustomOrderCommand.Title = "بازگردانی فایل های اختصاصی (فایل چاپ آشپزخانه سفارشی)";
            _upgradeCommands.Add(copyCustomOrderCommand);

            // Custom invoice 0
            string zennenexPosBackupCustomInvoice0;
            if (versionInfo.RequiredCustomFiles.Any(f => f.FileType == CustomFileTypes.CustomInvoice0))
            {
                zennenexPosBackupCustomInvoice0 = Path.Combine(DownloadHelper.GetDownloadFolder(versionInfo.LatestVersion), Consts.CustomFileFolderName, DownloadHelper.GetCustomFileName(CustomFileTypes.CustomInvoice0));
            }
            else
            {
                zennenexPosBackupCustomInvoice0 = Path.Combine(zennenexPosBackupFolder, Consts.CustomInvoice0FileName);

            }
            string zennenexPosNewCustomInvoice0 = Path.Combine(Settings.MainAssemblyFolderPath, Consts.CustomInvoice0FileName);
            ICommand copyCustomInvoice0Command = CommandsFactory.GetCopyFileCommand(zennenexPosBackupCustomInvoice0, zennenexPosNewCustomInvoice0, true);
            copyCustomInvoice0Command.Name = "Restore " + Consts.CustomInvoice0FileName;
            copyCustomInvoice0Command.Title = "بازگردانی فایل های اختصاصی (فایل چاپ فاکتور سفارشی)";
            _upgradeCommands.Add(copyCustomInvoice0Command);

            // Custom invoice 1
            string zennenexPosBackupCustomInvoice1;
            if (versionInfo.RequiredCustomFiles.Any(f => f.FileType == CustomFileTypes.CustomInvoice1))
            {
                zennenexPosBackupCustomInvoice1 = Path.Combine(DownloadHelper.GetDownloadFolder(versionInfo.LatestVersion), Consts.CustomFileFolderName, DownloadHelper.GetCustomFileName(CustomFileTypes.CustomInvoice1));
            }
            else
            {
                zennenexPosBackupCustomInvoice1 = Path.Combine(zennenexPosBackupFolder, Consts.CustomInvoice1FileName);

            }
            string zennenexPosNewCustomInvoice1 = Path.Combine(Settings.MainAssemblyFolderPath, Consts.CustomInvoice1FileName);
            ICommand copyCustomInvoice1Command = CommandsFactory.GetCopyFileCommand(zennenexPosBackupCustomInvoice1, zennenexPosNewCustomInvoice1, true);
            copyCustomInvoice1Command.Name = "Restore " + Consts.CustomInvoice1FileName;
            copyCustomInvoice1Command.Title = "بازگردانی فایل های اختصاصی (فایل چاپ فاکتور سفارشی 1)";
            _upgradeCommands.Add(copyCustomInvoice1Command);

            // Custom invoice 2
            string zennenexPosBackupCustomInvoice2;
            if (versionInfo.RequiredCustomFiles.Any(f => f.FileType == CustomFileTypes.CustomInvoice2))
            {
                zennenexPosBackupCustomInvoice2 = Path.Combine(DownloadHelper.GetDownloadFolder(versionInfo.LatestVersion), Consts.CustomFileFolderName, DownloadHelper.GetCustomFileName(CustomFileTypes.CustomInvoice2));
            }
            else
            {
                zennenexPosBackupCustomInvoice2 = Path.Combine(zennenexPosBackupFolder, Consts.CustomInvoice2FileName);

            }
            string zennenexPosNewCustomInvoice2 = Path.Combine(Settings.MainAssemblyFolderPath, Consts.CustomInvoice2FileName);
            ICommand copyCustomInvoice2Command = CommandsFactory.GetCopyFileCommand(zennenexPosBackupCustomInvoice2, zennenexPosNewCustomInvoice2, true);
            copyCustomInvoice2Command.Name = "Restore " + Consts.CustomInvoice2FileName;
            copyCustomInvoice2Command.Title = "بازگردانی فایل های اختصاصی (فایل چاپ فاکتور سفارش 2)";
            _upgradeCommands.Add(copyCustomInvoice2Command);

            // Custom reservation
            string zennenexPosBackupCustomReservation;
            if (versionInfo.RequiredCustomFiles.Any(f => f.FileType == CustomFileTypes.CustomReservation))
            {
                zennenexPosBackupCustomReservation = Path.Combine(DownloadHelper.GetDownloadFolder(versionInfo.LatestVersion), Consts.CustomFileFolderName, DownloadHelper.GetCustomFileName(CustomFileTypes.CustomReservation));
            }
            else
            {
                zennenexPosBackupCustomReservation = Path.Combine(zennenexPosBackupFolder, Consts.CustomReservationFileName);

            }
            string zennenexPosNewCustomReservation = Path.Combine(Settings.MainAssemblyFolderPath, Consts.CustomReservationFileName);
            ICommand copyCustomReservationCommand = CommandsFactory.GetCopyFileCommand(zennenexPosBackupCustomReservation, zennenexPosNewCustomReservation, true);
            copyCustomReservationCommand.Name = "Restore " + Consts.CustomReservationFileName;
            copyCustomReservationCommand.Title = "بازگردانی فایل های اختصاصی (فایل چاپ قرارداد رزرو)";
            _upgradeCommands.Add(copyCustomReservationCommand);

            // The barcode file has no download alternative and always comes from the application
            // backup.
            string zennenexPosBackupCustomBarcode = Path.Combine(zennenexPosBackupFolder, Consts.CustomBarcodeFileName);
            string zennenexPosNewCustomBarcode = Path.Combine(Settings.MainAssemblyFolderPath, Consts.CustomBarcodeFileName);
            ICommand copyCustomBarcodeCommand = CommandsFactory.GetCopyFileCommand(zennenexPosBackupCustomBarcode, zennenexPosNewCustomBarcode, true);
            copyCustomBarcodeCommand.Name = "Restore " + Consts.CustomBarcodeFileName;
            copyCustomBarcodeCommand.Title = "بازگردانی فایل های اختصاصی (فایل چاپ بارکد)";
            _upgradeCommands.Add(copyCustomBarcodeCommand);

            // The list order is the execution order, and both startNextUpgradeCommand and
            // prepareRollbackCommands depend on it.
            UpgradeCommands = _upgradeCommands;

            // Add handlers to inform upgrade manager when status of each command chanegd.
            foreach (ICommand upgradeCommand in UpgradeCommands)
            {
                // One handler serves every command and finds the command's position in
                // UpgradeCommands when the event fires.
                upgradeCommand.StatusChanged += upgradeCommand_StatusChanged;
            }

            if (!scriptsReadFailed)
            {
                Status = UpgradeManagerStatus.NotStarted;
            }
        }

        /// <summary>
        /// Returns right away, and the chain runs off the calling thread. Status becomes InProgress
        /// on the caller's thread before the worker starts, so listeners see InProgress before any
        /// command status.
        /// </summary>
        public void Start()
        {
            // Refuses while Status still holds its default value, and also after any failure,
            // including a failed script read during Initialize.
            if (Status != default(UpgradeManagerStatus) && Status != UpgradeManagerStatus.Failed)
            {
                // Normal update process.
                Status = UpgradeManagerStatus.InProgress;

                // BackgroundWorker only supplies a thread here. No progress or completion handlers
                // are attached, so the outcome is reported only through StatusChanged.
                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += upgradeWorker_DoWork;
                worker.RunWorkerAsync();
            }
            else
            {
                throw new UpdateManagerException("امکان اجرای به روزرسانی وجود ندارد.", "قبل از شروع به روزرسانی باید متد Initilize(...) فراخوانی شده باشد.");
            }
        }

        /// <summary>
        /// Allowed only after a failure. The list it runs was gathered when the failing command
        /// reported Failed.
        /// </summary>
        public void Rollback()
        {
            if (Status == UpgradeManagerStatus.Failed)
            {
                // Normal update process.
                Status = UpgradeManagerStatus.RollbackInProgress;

                BackgroundWorker worker = new BackgroundWorker();
                worker.DoWork += rollbackWorker_DoWork;
                worker.RunWorkerAsync();
            }
            else
            {
                throw new UpdateManagerException("امکان بازگردانی عملیات وجود ندارد.", "تنها در صورتی امکان بازگردانی عملیات وجود دارد که عملیات به روز رسانی با خطا مواجه شده باشد.");
            }
        }

        public string GetLogs()
        {
            return _logger.GetLogs();
        }

        /// <summary>
        /// True when the failed step or an earlier one carried a rollback command. It is false
        /// before any failure, because RollbackCommands is still null then.
        /// </summary>
        public bool RollbackRequired()
        {
            return (RollbackCommands != null && RollbackCommands.Count > 0);
        }


        // Methods below this line are internals.

        #region Private Methods For Upgrade Manager

        private void upgradeWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            startUpgrade();
        }

        private void startUpgrade()
        {
            // Fisrt command in le of commands exist in UpgradeCommands collection, is command to create backup folder for current update.
            ICommand firstCommand = UpgradeCommands.FirstOrDefault();
            // UpgradeCommands is never empty after Initialize, so this is not null. Later commands
            // start from status events, so the chain continues on this worker thread or on threads
            // the commands raise events from.
            firstCommand.Execute();
        }

        /// <summary>
        /// Runs inside the command's Status setter, so any work started here happens before that
        /// setter returns.
        /// </summary>
        private void upgradeCommand_StatusChanged(object sender, EventArgs e)
        {
            ICommand command = (ICommand)sender;

            _logger.Log(command, command.Status);

            switch (command.Status)
            {
                case CommandStatus.Finished:
                case CommandStatus.Skiped:
                    startNextUpgradeCommand(command);
                    break;
                case CommandStatus.Failed:
                    // Rollbacks are gathered before the manager turns Failed, so a listener that
                    // calls Rollback or RollbackRequired on Failed already sees the list.
                    prepareRollbackCommands(command);
                    // The failed command's exception is copied up so that callers read a single
                    // place.
                    Exception = command.Exception;
                    _logger.Log(command, command.Exception);
                    Status = UpgradeManagerStatus.Failed;
                    break;
                // NotStarted and InProgress are only logged.
                case CommandStatus.NotStarted:
                case CommandStatus.InProgress:
                default:
                    break;
            }
        }


        private void startNextUpgradeCommand(ICommand currentCommand)
        {
            List<ICommand> upgradeCommandList = UpgradeCommands.ToList();

            // Lookup is by position of the same command object, which appears once in the list.
            // Example: with 14 commands, the one at index 13 finishing sets Finished, while index
            // 5 finishing executes index 6. Each Execute is called from within the previous
            // command's status setter, so the call stack grows by one step for every command that
            // completes synchronously.
            int indexOfCommand = upgradeCommandList.LastIndexOf(currentCommand);
            if (indexOfCommand == upgradeCommandList.Count - 1)
            {
                // LastIndexOf command is last command in upgrade commands, so every thing is ok and we are finished.
                Status = UpgradeManagerStatus.Finished;
            }
            else
            {
                // LastIndexOf command in not last command in upgrde commands so execute command after currentCommand.
                upgradeCommandList[indexOfCommand + 1].Execute();
            }
        }


        private void prepareRollbackCommands(ICommand failedCommand)
        {
            List<ICommand> rollbackCommands = new List<ICommand>();
            List<ICommand> upgradeCommandsList = UpgradeCommands.ToList();

            // Walks back from the failed step to the first one, so rollbacks run newest first,
            // including the failed step's own. Only the folder copy and the database upgrade carry
            // rollbacks here. A failed database upgrade gives restore database, then restore
            // folder. A failed folder copy gives restore folder alone, and a failure before the
            // folder copy gives an empty list.
            for (int i = upgradeCommandsList.LastIndexOf(failedCommand); i >= 0; i--)
            {
                if (upgradeCommandsList[i].RollbackCommand != null)
                {
                    rollbackCommands.Add(upgradeCommandsList[i].RollbackCommand);
                }
            }

            RollbackCommands = rollbackCommands;


            // Add handlers to inform upgrade manager when status of each command chanegd.
            foreach (ICommand rollbackCommand in RollbackCommands)
            {
                // Subscribed here rather than in Initialize, because rollback commands run only
                // after a failure has built this list.
                rollbackCommand.StatusChanged += rollbackCommand_StatusChanged;
            }
        }

        #endregion


        #region Private Methods For Rollback

        private void rollbackWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            startRollback();
        }

        private void startRollback()
        {
            // When no step reached had a rollback, or Initialize failed before any step ran, the
            // rollback finishes at once.
            if (RollbackCommands == null || RollbackCommands.Count == 0)
            {
                Status = UpgradeManagerStatus.RollbackFinished;
            }
            else
            {
                // Only the first rollback starts here, and rollbackCommand_StatusChanged starts
                // each one after it.
                ICommand firstCommand = RollbackCommands.FirstOrDefault();
                firstCommand.Execute();
            }
        }

        private void rollbackCommand_StatusChanged(object sender, EventArgs e)
        {
            ICommand command = (ICommand)sender;

            _logger.Log(command, command.Status);

            switch (command.Status)
            {
                case CommandStatus.Finished:
                case CommandStatus.Skiped:
                    startNextRollbackCommand(command);
                    break;
                case CommandStatus.Failed:
                    // A failed rollback stops the chain. Later rollbacks are not run, and nothing
                    // undoes the ones already done.
                    Exception = command.Exception;
                    _logger.Log(command, command.Exception);
                    Status = UpgradeManagerStatus.RollbackFailed;

                    break;
                case CommandStatus.NotStarted:
                case CommandStatus.InProgress:
                default:
                    break;
            }
        }


        private void startNextRollbackCommand(ICommand currentCommand)
        {
            List<ICommand> rollbackCommandList = RollbackCommands.ToList();

            // Same position lookup as startNextUpgradeCommand. With two rollbacks, index 1
            // finishing sets RollbackFinished and index 0 finishing runs index 1.
            int indexOfCommand = rollbackCommandList.LastIndexOf(currentCommand);
            if (indexOfCommand == rollbackCommandList.Count - 1)
            {
                // LastIndexOf command is last command in upgrade commands, so every thing is ok and we are finished.
                Status = UpgradeManagerStatus.RollbackFinished;
            }
            else
            {
                // LastIndexOf command in not last command in upgrde commands so execute command after currentCommand.
                rollbackCommandList[indexOfCommand + 1].Execute();
            }
        }

        #endregion


        #region Evnet Hanlders

        private void onStatusChanged()
        {
            // The status is logged before listeners run, so the log keeps status order even when a
            // listener changes Status again.
            _logger.Log(Status);

            // Raise StatusChanged event.
            if (StatusChanged != null)
            {
                // Raised on whatever thread assigned Status: the caller's thread for Start and
                // Rollback, otherwise the thread the command chain is running on.
                StatusChanged(this, new EventArgs());
            }
        }

        #endregion
    }
}
