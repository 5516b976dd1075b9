/*
 * Restores a SQL Server database from a backup file, using a connection string that names that
 * same database. It forces single-user mode to roll back other sessions, restores from master with
 * REPLACE, returns to multi-user mode and gives the database a new Service Broker identity, in
 * that order. On failure it tries to put the database back into multi-user mode before reporting
 * Failed.
 */
using System;
using System.Data.SqlClient;

namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public class RestoreDatabaseCommand : BaseCommand
    {
        public override bool SupportProgressPercentage => false;
        public override bool SupportProgressText => false;
        public string DatabaseConnectionString { get; set; }
        public string BackupFilePath { get; set; }

        public RestoreDatabaseCommand(string connectionString, string backupFilePath)
        {
            DatabaseConnectionString = connectionString;
            BackupFilePath = backupFilePath;
        }

        public override void Execute()
        {
            Status = CommandStatus.InProgress;

            // Uses the value of the second semicolon-separated part of the connection string as
            // the database name, so that part must be the database, e.g.
            // "Server=.;Database=Pos;..." gives Pos. Any ']' is doubled so the name stays inside
            // its brackets.
            var dbName = DatabaseConnectionString.Split(';')[1].Split('=')[1].Replace("]", "]]");

            var conn = new SqlConnection(DatabaseConnectionString);

            var rollbackCommandString = string.Format("ALTER DATABASE [{0}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE", dbName);
            // The file path is passed as a parameter, but the database name goes into the text
            // because identifiers cannot be parameters. USE MASTER moves the connection off the
            // database being restored.
            var restoreCommandString = string.Format("USE MASTER RESTORE DATABASE [{0}] FROM DISK = @backupFilePath " + "WITH REPLACE", dbName);
            var multiUserCommandString = string.Format("ALTER DATABASE [{0}] SET MULTI_USER", dbName);
            var setBrokerCommandString = string.Format("ALTER DATABASE [{0}] set new_broker with rollback immediate", dbName);

            var rollbackCommand = new SqlCommand(rollbackCommandString, conn);
            rollbackCommand.CommandTimeout = int.MaxValue;

            var restoreCommand = new SqlCommand(restoreCommandString, conn);
            restoreCommand.CommandTimeout = int.MaxValue;
            restoreCommand.Parameters.AddWithValue("@backupFilePath", BackupFilePath ?? (object)DBNull.Value);

            var multiUserCommand = new SqlCommand(multiUserCommandString, conn);
            multiUserCommand.CommandTimeout = int.MaxValue;

            var setBrokerCommand = new SqlCommand(setBrokerCommandString, conn);
            setBrokerCommand.CommandTimeout = int.MaxValue;

            try
            {
                conn.Open();
                rollbackCommand.ExecuteNonQuery();
                restoreCommand.ExecuteNonQuery();
                multiUserCommand.ExecuteNonQuery();
                setBrokerCommand.ExecuteNonQuery();
                Status = CommandStatus.Finished;
            }
            catch (Exception e)
            {
                Exception = new UpdateManagerException("امکان بازگردانی نسخه پشتیبان دیتابیس وجود ندارد.", "خطایی در هنگام بازگردانی پشتیبان دیتابیس اتفاق افتاده است.", e);
                if (conn.State == System.Data.ConnectionState.Open)
                {
                    try
                    {
                        // Best effort only: errors here are swallowed, so the original restore
                        // error is the one reported.
                        multiUserCommand.ExecuteNonQuery();
                    }
                    catch (Exception)
                    {
                    }
                }
                Status = CommandStatus.Failed;
            }
            finally
            {
                if (conn.State != System.Data.ConnectionState.Closed)
                    conn.Close();
            }
        }
    }
}
