/*
 * Reads and writes setting values kept either as rows of dbo.settings (global, keyed by
 * SETTING_ID) or as columns of dbo.branches (one per branch). Each public method opens one
 * Connection and runs one command per setting in the collection. Text read from the database is
 * converted with ToValue and the setting's ValueType. Branch methods choose per setting: kinds
 * that CanBeSavedInBranch use the branch's own column, and all others fall back to the global row.
 */
using Garnono.Core.Models;
using System.Data.SqlClient;

using static Garnono.Core.Extensions.SettingItemKindHelper;


namespace Garnono.DataTier.DataService.Zennenex
{
    public static class SettingDataService
    {

        //table must have a column called SETTING_ID
        const string READ_GLOBAL_SETTING =
        @"

IF NOT EXISTS (SELECT * FROM dbo.settings WHERE SETTING_ID = @id)
BEGIN
     --SET IDENTITY_INSERT dbo.settings ON
    insert into dbo.settings
		(SETTING_ID, SETTING_NAME_VC, SETTING_VALUE_VC, SETTING_DESCRIPTION_VC)
    values
        (@id, @name, N'', @desc)
     --SET IDENTITY_INSERT dbo.settings OFF
END

SELECT SETTING_VALUE_VC FROM dbo.settings
WHERE SETTING_ID = @id
";
        const string READ_GLOBAL_SETTING_VALUE_MANUAL =
            @" SELECT SETTING_VALUE_VC FROM dbo.settings WHERE SETTING_ID = @id ";

        /// <summary>
        /// This only updates, so a SETTING_ID with no row is left unwritten. Rows are created only
        /// by the global read, which inserts a missing id with an empty value before selecting it.
        /// </summary>
        const string WRITE_GLOBAL_SETTING =
        @"
UPDATE dbo.settings
SET SETTING_VALUE_VC = @value
WHERE SETTING_ID = @id
";

        /// <summary>
        /// Because the read inserts any missing row, reading first guarantees a row exists for each
        /// setting, so a later WriteGlobalSettings has something to update. A new row starts as an
        /// empty string, which ToValue then converts for the setting's ValueType.
        /// </summary>
        public static void ReadGlobalSettings(SettingItemCollection settings)
        {
            using (var con = new Connection(Connection.ZennenexDatabaseName))
            {                
                foreach (SettingItem setting in settings)                
                {                    
                    var command = con.GetCommand(READ_GLOBAL_SETTING);
                    command.Parameters.AddWithValue("@id", setting.SettingId);
                    command.Parameters.AddWithValue("@name", setting.SettingName);
                    command.Parameters.AddWithValue("@desc", setting.SettingDescription);

                    // A NULL SETTING_VALUE_VC comes back as DBNull, whose ToString gives an empty
                    // string.
                    var result = command.ExecuteScalar().ToString();

                    setting.Value = result.ToValue(setting.ValueType);
                }
            }

        }
        public static void WriteGlobalSettings(SettingItemCollection settings)
        {            
            using (var con = new Connection(Connection.ZennenexDatabaseName))
            {                
                foreach (SettingItem setting in settings)
                {                    
                    var command = con.GetCommand(WRITE_GLOBAL_SETTING);
                    command.Parameters.AddWithValue("@id", setting.SettingId);
                    command.Parameters.AddWithValue("@value", setting.GetDbValue());

                    command.ExecuteNonQuery();
                }
            }
        }

        public static void ReadBranchSettings(Branch branch)
        {
            using (var con = new Connection(Connection.ZennenexDatabaseName))
            {                
                foreach (SettingItem setting in branch.BranchSettings)
                {
                    // Kinds that cannot be stored per branch read the shared global row, creating
                    // it if missing, just as ReadGlobalSettings does.
                    if (setting.Kind.CanBeSavedInBranch())
                    {                        
                        // A column name cannot be passed as a SQL parameter, so it is formatted
                        // into the text from InBranchColumnName; only the branch Id is a
                        // parameter.
                        var command = con.GetCommand(READ_BRANCH_SETTING(setting.InBranchColumnName));
                        command.Parameters.AddWithValue("@BranchId", branch.Id);
                        var result = command.ExecuteScalar().ToString();
                        setting.Value = result.ToValue(setting.ValueType);
                    }
                    else
                    {                        
                        var command = con.GetCommand(READ_GLOBAL_SETTING);
                        command.Parameters.AddWithValue("@id", setting.SettingId);
                        command.Parameters.AddWithValue("@name", setting.SettingName);
                        command.Parameters.AddWithValue("@desc", setting.SettingDescription);
                        var result = command.ExecuteScalar().ToString();
                        setting.Value = result.ToValue(setting.ValueType);
                    }
                }
            }
        }
        public static void WriteBranchSettings(Branch branch)
        {            
            using (var con = new Connection(Connection.ZennenexDatabaseName))
            {                
                foreach (SettingItem setting in branch.BranchSettings)
                {
                    // Settings that fail CanBeSavedInBranch update the global row shared by every
                    // branch, so writing one branch's settings also changes that value for all
                    // branches.
                    if (setting.Kind.CanBeSavedInBranch())
                    {                        
                        var command = con.GetCommand(WRITE_BRANCH_SETTING(setting.InBranchColumnName));
                        command.Parameters.AddWithValue("@BranchId", branch.Id);
                        command.Parameters.AddWithValue("@value", setting.Value);

                        command.ExecuteNonQuery();
                    }
                    else
                    {                        
                        var command = con.GetCommand(WRITE_GLOBAL_SETTING);
                        command.Parameters.AddWithValue("@id", setting.SettingId);
                        command.Parameters.AddWithValue("@value", setting.GetDbValue());

                        command.ExecuteNonQuery();
                    }
                }
            }
        }

        static string READ_BRANCH_SETTING(string columnName)
        {
            return string.Format(
            @"
SELECT {0} FROM dbo.branches
WHERE Id = @BranchId
", columnName);
        }

        /// <summary>
        /// Follows the same pattern as READ_BRANCH_SETTING, setting the named column on one branch
        /// row; if no branch has that Id, nothing is updated.
        /// </summary>
        static string WRITE_BRANCH_SETTING(string columnName)
        {
            return string.Format(
            @"
UPDATE dbo.branches
SET {0} = @value
WHERE Id = @BranchId
", columnName);
        }

     

    }
}
