/*
 * Runs a list of SQL batches in order over one open connection, reporting a percentage and a
 * "script n of m" text after each batch. The first failing batch stops the run and marks the
 * command Failed; batches that already ran are not undone. The connection is closed in the finally
 * block whether the run succeeds or fails.
 */
using System;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.UpdateManager.Business.Upgrade.Commands
{
    public class DatabaseScriptExecutorCommand : BaseCommand
    {
        public override bool SupportProgressPercentage => true;
        public override bool SupportProgressText => true;
        public string ConnectionString { get; set; }
        public IEnumerable<string> CommandStrings { get; set; }

        public DatabaseScriptExecutorCommand(string connectionString, IEnumerable<string> commandStrings)
        {
            ConnectionString = connectionString;
            CommandStrings = commandStrings;
        }

        public override void Execute()
        {
            Status = CommandStatus.InProgress;

            var connection = new SqlConnection(ConnectionString);

            // CommandStrings is enumerated twice, once here for the total and once in the loop, so
            // both passes must yield the same items.
            var totalCommandsCount = CommandStrings.Count();

            var currentCommandIndex = 1;

            try
            {
                connection.Open();

                var command = new SqlCommand();
                // int.MaxValue seconds puts no practical limit on how long a single batch may run.
                command.CommandTimeout = int.MaxValue;
                command.Connection = connection;
                command.CommandType = System.Data.CommandType.Text;

                foreach (var commandString in CommandStrings)
                {
                    // An empty batch advances the counter without raising progress, so the next
                    // reported number skips past it.
                    if (string.IsNullOrEmpty(commandString))
                    {
                        currentCommandIndex++;
                        continue;
                    }

                    command.CommandText = commandString;
                    command.ExecuteNonQuery();

                    // Whole-number percent of batches done, e.g. the third of 4 gives 3/4*100 =
                    // 75; the text then reads script 3 of 4, and the counter moves on to 4.
                    Progress.ProgressPercentage = (int)((float)currentCommandIndex / (float)totalCommandsCount * 100);
                    Progress.ProgressText = string.Format("در حال اجرای اسکریپت {0} از {1}", currentCommandIndex++, totalCommandsCount);

                    onProgressChanged(new CommandProgressChangedEventArgs
                    {
                        ProgressPercentage = Progress.ProgressPercentage,
                        ProgressText = Progress.ProgressText
                    });
                }

                Status = CommandStatus.Finished;
            }
            catch (Exception e)
            {
                Exception = new UpdateManagerException("امکان اجرای اسکریپت آپدیت وجود ندارد.", "خطایی در هنگام اجرای اسکریپت های آپدیت اتفاق افتاده است.", e);
                Status = CommandStatus.Failed;
            }
            finally
            {
                if (connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }
        }
    }
}
