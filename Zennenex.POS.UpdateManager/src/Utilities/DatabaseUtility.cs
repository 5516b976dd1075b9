/*
 * Inspects SQL Server connection strings and probes a database. CanConnectToDatabase runs a count
 * on the VERSION table and reports failure through a ref exception instead of throwing.
 * GetSerivceLogonName and IsLocal parse the Data Source value from the string and treat the part
 * after a backslash as the instance name.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;
using System.Net;

namespace Zennenex.POS.UpdateManager.Utilities
{
    public static class DatabaseUtility
    {
        public static bool CanConnectToDatabase(string connectionString, ref UpdateManagerException exception)
        {
            try
            {
                string query = "SELECT COUNT(*) FROM VERSION";
                SqlConnection connection = new SqlConnection(connectionString);
                SqlCommand command = new SqlCommand(query, connection);
                connection.Open();
                // ExecuteNonQuery still executes the SELECT, so a missing VERSION table fails the
                // probe just as an unreachable server does.
                command.ExecuteNonQuery();
                connection.Close();
                return true;
            }
            catch (Exception ex)
            {
                // The ref parameter hands the wrapped error to the caller while the return value
                // stays a plain success flag.
                exception = new UpdateManagerException("خطایی در هنگام بررسی نسخه های جدید اتفاق افتاده است.", "امکان برقراری ارتباط با دیتابیس وجود ندارد.", ex);
                return false;
            }

        }

        public static string GetSerivceLogonName(string connectionString)
        {
            string instance = "";
            // Assumes Data Source is the first key=value pair of the string.
            string dataSource = connectionString.Split(';')[0].Split('=')[1];
            if (dataSource.Contains("\\"))
            {
                // Example: .\SQLEXPRESS gives instance SQLEXPRESS and the account NT
                // SERVICE\MSSQL$SQLEXPRESS; a plain "." gives NT SERVICE\MSSQLSERVER.
                instance = dataSource.Split('\\')[1];
            }
            if (string.IsNullOrEmpty(instance))
            {
                return "NT SERVICE\\MSSQLSERVER";
            }
            else
            {
                return "NT SERVICE\\MSSQL$" + instance;
            }
        }

        public static bool IsLocal(string connectionString)
        {
            // Only a segment starting exactly with "Data Source=" matches. Without one,
            // FirstOrDefault yields null and Replace throws NullReferenceException.
            string dataSource = connectionString.Split(';').FirstOrDefault(s => s.StartsWith("Data Source=")).Replace("Data Source=", "");
            if (dataSource.Contains("\\"))
            {
                dataSource = dataSource.Split('\\')[0];
            }
            // The machine name is lowercased to match the trimmed, lowercased data source, so
            // localhost\SQLEXPRESS reduces to localhost and counts as local.
            List<string> localNames = new List<string>() { "(local)", "." , "localhost", "127.0.0.1", Environment.MachineName.ToString().ToLower() };
            if (localNames.Contains(dataSource.Trim().ToLower()))
            {
                return true;
            }
            else
            {
                string hostName = Dns.GetHostName();
                if (hostName.ToLower().Equals(dataSource.ToLower()))
                {
                    return true;
                }
                // As a last step, compares the data source with the textual IP addresses DNS
                // reports for this host.
                return Dns.GetHostEntry(hostName).AddressList.Select(i => i.ToString()).Contains(dataSource);
            }
        }
    }
}
