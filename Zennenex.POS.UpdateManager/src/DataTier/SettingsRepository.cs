/*
 * Loads every row of the SETTINGS table into a dictionary keyed by SETTING_ID, opening a
 * connection from Settings.ConnectionString.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace Zennenex.POS.UpdateManager.DataTier
{
    public class SettingsRepository
    {
        public Dictionary<int, string> GetAllSettings()
        {
            Dictionary<int, string> result = new Dictionary<int, string>();
            SqlConnection connection = new SqlConnection(Settings.ConnectionString);
            SqlCommand command = new SqlCommand("SELECT SETTING_ID, SETTING_VALUE_VC FROM SETTINGS", connection);
            connection.Open();
            SqlDataReader reader = command.ExecuteReader();
            while (reader.Read())
            {
                // A NULL value becomes an empty string; a repeated SETTING_ID makes Dictionary.Add
                // throw ArgumentException.
                result.Add((int)reader[0], reader[1] == DBNull.Value ? "" : (string)reader[1]);
            }
            reader.Close();
            connection.Close();
            return result;
        }
    }
}
