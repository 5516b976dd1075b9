/*
 * Steps and results of the whole update process, grouped by phase in the order they happen.
 */
namespace Zennenex.POS.UpdateManager
{
    public enum UpdateManagerStatus : int
    {
        //Init
        NotInitialized = 0,
        /// <summary>
        /// Only the first member has an explicit value, so each later one is one more than the
        /// member before it. SendingCustomFiles is therefore 9, and adding a member in the middle
        /// shifts every value after it.
        /// </summary>
        MainAssemblyError,
        DbConnectionError,
        LoadingSettings,
        Initialized,
        CheckingForUpdate,
        NetworkError,
        ServerError,
        CheckForUpdateSucceeded,

        //CustomFileSending
        SendingCustomFiles,
        SendCustomFilesSucceeded,
        SendCustomFilesFailed,

        //Download
        DownloadingFiles,
        DownloadFilesSucceeded,
        DownloadFilesCanceled,
        DownloadFilesFailed,

        //ExtractSetupFiles
        ExtractingSetupFiles,
        ExtractSetupFilesSucceeded,
        ExtractSetupFilesFailed,

        //Upgrade
        Upgrading,
        UpgradeSucceeded,
        UpgradeFailed,

        //Rollback
        RollingBackUpgrade,
        RollbackUpgradeSucceeded,
        RollbackUpgradeFailed
    }
}
