/*
 * Backs up the database named in a connection string after shrinking it, by handing two T-SQL
 * batches to the base script executor. The constructor builds both batches. Execute creates the
 * destination folder and then runs the batches in order, turning any exception into an
 * UpdateManagerException and a Failed status.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public class BackupDatabaseCommand : DatabaseScriptExecutorCommand
    {
        #region ICommand Properties

        public override bool SupportProgressPercentage
        {
            get { return false; }
        }

        public override bool SupportProgressText
        {
            get { return false; }
        }

        #endregion


        public string DestinationFolder { get; set; }
        public string BackupFileName { get; set; }

        public BackupDatabaseCommand(string connectionString, string destinationFolder, string backupFileName)
            : base(connectionString, new List<string>())
        {
            DestinationFolder = destinationFolder;
            BackupFileName = backupFileName;

            // Get inital catalog section value from connection string, it will be used to select database which we want to backup.
            string databaseCatalogName = ConnectionString.Split(';')[1].Split('=')[1];
            // The catalog is the value of the second semicolon-separated segment, so 'Data
            // Source=.;Initial Catalog=Pos' gives Pos, and the catalog key must be second.
            // Doubling ] keeps the name one bracketed identifier: my]db becomes [my]]db].
            string escapedCatalogName = databaseCatalogName.Replace("]", "]]");

            // Commands to shrink database state.
            string shrinkCommandString = string.Format(@"
                ALTER DATABASE [{0}] SET RECOVERY SIMPLE;
                DBCC SHRINKDATABASE ([{0}], 1)
                ALTER DATABASE [{0}] SET RECOVERY FULL;", escapedCatalogName);

            // Command to backup database state.
            string backupCommandString = @"BACKUP DATABASE [" + escapedCatalogName + "] TO DISK='" + Path.Combine(DestinationFolder, BackupFileName).Replace("'", "''") + "'";

            // The shrink batch runs before the backup. The file path has its single quotes doubled
            // because it sits inside a T-SQL string literal.
            List<string> commandStrings = new List<string>
            {
                shrinkCommandString,
                backupCommandString
            };

            CommandStrings = commandStrings;
        }



        #region ICommand Methods

        public override void Execute()
        {
            try
            {
                // Create directory if not exists.
                if (!Directory.Exists(DestinationFolder))
                {
                    Directory.CreateDirectory(DestinationFolder);
                }

                // Execute Sql commands.
                base.Execute();
            }
            catch (Exception e)
            {
                // Exception is set before Status so that a listener reacting to Failed can already
                // read it.
                Exception = new UpdateManagerException("امکان تهیه نسخه پشتیبان از دیتابیس وجود ندارد.", "خطایی در هنگام تهیه نسخه پشتیبان از دیتابیس اتفاق افتاده است.", e);
                Status = CommandStatus.Failed;
            }
        }

        #endregion
    }
}
