/*
 * Loads setting rows with ids below 1000 from the SETTINGS table into one static DataTable, then
 * answers typed lookups by setting id from that cached copy. FillSettingDataTable must run before
 * any getter. Until then the table is null, and each getter's catch turns the exception into the
 * caller's default. Each getter reads SETTING_VALUE_VC from the first matching row. It returns the
 * default when no row matches or conversion fails.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Zennenex.Utility
{
    public static partial class SettingTableUtility
    {
        private static DataTable _settingDataTable;

        public static void FillSettingDataTable(String connectionString)
        {
            // A new table replaces the old one, so a refill drops every earlier row.
            _settingDataTable = new DataTable();

            SqlDataAdapter _settingSDA = new SqlDataAdapter("SELECT * FROM SETTINGS WHERE SETTING_ID < 1000", new SqlConnection(connectionString));
            _settingSDA.Fill(_settingDataTable);
        }

        public static int GetIntValue(int settingId, int defaultValue)
        {
            try
            {
                DataRow[] settingArray = _settingDataTable.Select("Setting_id = " + settingId.ToString());

                if (settingArray.Length == 0)
                    return defaultValue;

                // "42" yields 42, while "4.2" or an empty value makes Parse throw, so defaultValue
                // is returned.
                return int.Parse(settingArray[0]["SETTING_VALUE_VC"].ToString());
            }
            catch
            {
                return defaultValue;
            }
        }

        public static bool GetBoolValue(int settingId, bool defaultValue)
        {
            try
            {
                DataRow[] settingArray = _settingDataTable.Select("Setting_id = " + settingId.ToString());

                if (settingArray.Length == 0)
                    return defaultValue;

                // Only "yes" in any letter case gives true. "no", "1" or "true" give false, not
                // the default.
                if (settingArray[0]["SETTING_VALUE_VC"].ToString().ToLower() == "yes")
                    return true;
                else
                    return false;
            }
            catch
            {
                return defaultValue;
            }
        }

        public static string GetStringValue(int settingId, string defaultValue)
        {
            try
            {
                DataRow[] settingArray = _settingDataTable.Select("Setting_id = " + settingId.ToString());

                if (settingArray.Length == 0)
                    return defaultValue;

                return settingArray[0]["SETTING_VALUE_VC"].ToString();
            }
            catch
            {
                return defaultValue;
            }
        }
    }
}
