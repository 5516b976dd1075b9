/*
 * Builds the upgrade commands for the update manager, each factory method passing its arguments
 * unchanged to one concrete command class and returning it as an ICommand so callers can treat
 * every step alike. The class holds no state, so methods may be called in any order and every call
 * returns a new command object. What each command does and when it runs is left to the command
 * classes and to the code that executes the returned objects.
 */
using System.Collections.Generic;
using System.Security.AccessControl;
using Zennenex.POS.UpdateManager.Business.Upgrade.Commands;

namespace Zennenex.POS.UpdateManager.Business.Upgrade
{
    public static class CommandsFactory
    {
        public static ICommand GetCreateFolderCommand(string folderPath)
        {
            return new CreateFolderCommand(folderPath);
        }

        public static ICommand GetDatabaseBackupCommand(string connectionString, string folderPath, string backupFileName)
        {
            return new BackupDatabaseCommand(connectionString, folderPath, backupFileName);
        }

        /// <summary>
        /// Unless the caller says otherwise, deleteDestinationFolderContents is false, so the
        /// destination folder's contents are not asked to be cleared before copying.
        /// </summary>
        public static ICommand GetCopyFolderCommand(string sourceFolder, string destinationFolder, bool deleteDestinationFolderContents = false)
        {
            return new CopyFolderCommand(sourceFolder, destinationFolder, deleteDestinationFolderContents);
        }

        /// <summary>
        /// This overload takes a single folder; the next one takes a root and a leaf folder. Both
        /// build the same command type with the same logon name and rights.
        /// </summary>
        public static ICommand GetSetFolderPermissionCommand(string folderPath, string logonName, FileSystemRights rights)
        {
            return new SetFolderPermissionCommand(folderPath, logonName, rights);
        }

        public static ICommand GetSetFolderPermissionCommand(string rootFolderPath, string leafFolderPath, string logonName, FileSystemRights rights)
        {
            return new SetFolderPermissionCommand(rootFolderPath, leafFolderPath, logonName, rights);
        }

        public static ICommand GetCloseProcessCommand(string processName)
        {
            return new CloseProcessCommand(processName);
        }

        /// <summary>
        /// The commands are usually the batches produced by
        /// UpgradeDatabaseScriptHelper.GetCommands, passed on in order with one connection string
        /// for all of them.
        /// </summary>
        public static ICommand GetDatabaseScriptExecutorCommand(string connectionString, IEnumerable<string> commands)
        {
            return new DatabaseScriptExecutorCommand(connectionString, commands);
        }

        /// <summary>
        /// overrideFile is required here, unlike the optional flag on the folder copy, so every
        /// caller must choose whether an existing destination file may be replaced.
        /// </summary>
        public static ICommand GetCopyFileCommand(string sourceFilePath, string destinationFilePath, bool overrideFile)
        {
            return new CopyFileCommand(sourceFilePath, destinationFilePath, overrideFile);
        }

        public static ICommand GetCopyConfigSettingsCommand(string sourceConfigFilePath, string destinationConfigFilePath)
        {
            return new CopyConfigSettingsCommand(sourceConfigFilePath, destinationConfigFilePath);
        }

        public static ICommand GetRestoreDatabaseCommand(string connectionString, string backupFilePath)
        {
            return new RestoreDatabaseCommand(connectionString, backupFilePath);
        }
    }
}
