using System;
using System.Data.SqlClient;
using System.Globalization;

namespace Zennenex.Utility
{
    public static partial class SettingTableUtility
    {
        public static DateTime GetDateTimeValue(int settingId, DateTime defaultValue)
        {
            DateTime value;
            if (DateTime.TryParse(GetStringValue(settingId, ""), CultureInfo.InvariantCulture, DateTimeStyles.None, out value))
                return value;
            return defaultValue;
        }

        /// <summary>
        /// Bools are stored as "yes"/"no", the form GetBoolValue reads.
        /// </summary>
        public static bool SetValue(int settingId, bool value)
        {
            return SetValue(settingId, value ? "yes" : "no");
        }

        public static bool SetValue(int settingId, int value)
        {
            return SetValue(settingId, value.ToString(CultureInfo.InvariantCulture));
        }

        public static bool SetValue(int settingId, DateTime value)
        {
            return SetValue(settingId, value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Writes the value of an existing SETTINGS row through ConnectionUtility.ConnectionString and
        /// keeps the loaded table in step. Returns false, changing nothing, when the row is missing or
        /// the database cannot be reached.
        /// </summary>
        public static bool SetValue(int settingId, string value)
        {
            try
            {
                using (var connection = new SqlConnection(ConnectionUtility.ConnectionString))
                using (var command = new SqlCommand("UPDATE SETTINGS SET SETTING_VALUE_VC = @value WHERE SETTING_ID = @id", connection))
                {
                    command.Parameters.AddWithValue("@value", value);
                    command.Parameters.AddWithValue("@id", settingId);
                    connection.Open();
                    if (command.ExecuteNonQuery() == 0)
                        return false;
                }
            }
            catch
            {
                return false;
            }

            if (_settingDataTable != null)
            {
                foreach (var row in _settingDataTable.Select("Setting_id = " + settingId.ToString()))
                    row["SETTING_VALUE_VC"] = value;
            }
            return true;
        }
    }
}
