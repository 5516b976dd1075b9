/*
 * Wraps one open SqlConnection per instance, built from a connection string cached in a static
 * field and loaded lazily from Lorviro.cfg. Callers create an instance in a using block, take
 * commands bound to its connection, and Dispose closes it. With pooling in the connection string,
 * closing returns the link to the pool rather than dropping it.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using Zennenex.Infrastructure.Encryption;

#endregion

namespace Zennenex.CallerId.Business.SqlServer
{
    public class Connection : IDisposable
    {
        /// <summary>
        /// Shared by all instances. It stays null until a load finds the config file, so each later
        /// construction retries the load.
        /// </summary>
        private static string _connStr;

        /// <summary>
        /// Returns an empty string on success, or a message when Lorviro.cfg is missing. In that case
        /// _connStr stays unset.
        /// </summary>
        public static string LoadConnectionString()
        {
            string applicationDir = AppDomain.CurrentDomain.BaseDirectory;
            if (applicationDir.EndsWith("\\"))
                applicationDir = applicationDir.Substring(0, applicationDir.Length - 1);

            // Removes the 15-character folder name plus its separator, giving the parent folder.
            // Example: C:\App\CallerIdService\ becomes C:\App\CallerIdService and then C:\App.
            if (applicationDir.EndsWith("CallerIdService"))
                applicationDir = applicationDir.Substring(0, applicationDir.Length - 16);
            
            string serverAddress = "";
            string databaseName = "";
            string userName = "";
            string password = "";
            string lorviroPath = Path.Combine(applicationDir, "Lorviro.cfg");
            if (!File.Exists(lorviroPath))
            {
                return "در مسیر نصب برنامه موجود نمی باشد LORVIRO.cfg فایل";
            }

            ConfigReader cr = new ConfigReader();
            cr.DecodeConfig(lorviroPath, out serverAddress, out databaseName, out userName, out password, out _);
            // Sets a 3-second connect timeout and a pool cap of 100.
            _connStr = "Data Source=" + serverAddress + ";Initial Catalog=" + databaseName +
                ";Integrated Security=false;User ID=" + userName + ";Password=" + password + 
                ";connect timeout=3;Max Pool Size=100";

            return "";
        }

        private SqlConnection _conn;
        public Connection()
        {
            // The message returned by LoadConnectionString is discarded here. If the file is
            // missing, the string stays unset and Open then throws to the caller.
            if (string.IsNullOrEmpty(_connStr))
                LoadConnectionString();

            try
            {
                _conn = new SqlConnection(_connStr);
                _conn.Open();
            }
            catch (Exception exc)
            {
                throw exc;
            }
        }

        public void Dispose()
        {
            _conn.Close();
        }

        public SqlCommand GetCommandWithTransaction(string cmdTxt)
        {
            // Each call starts a new transaction on this connection, which the caller must commit
            // or roll back.
            return new SqlCommand(cmdTxt, _conn, _conn.BeginTransaction());
        }

        public SqlTransaction CreateTransaction()
        {
            return _conn.BeginTransaction();
        }

        public SqlCommand GetCommand(string cmdTxt, SqlTransaction tran)
        {
            return new SqlCommand(cmdTxt, _conn, tran);
        }

        /// <summary>
        /// Splits only where GO is followed by CRLF. The Select is deferred, so each enumeration
        /// builds new SqlCommand objects.
        /// </summary>
        public IEnumerable<SqlCommand> GetCommands(string cmdTxtWithGO, SqlTransaction tran)
        {
            return
                cmdTxtWithGO.Split(new string[] { "GO\r\n" }, StringSplitOptions.RemoveEmptyEntries)
                .Select(x =>
                {
                    return new SqlCommand(x, _conn, tran);
                });
        }

        public SqlCommand GetCommand(string cmdTxt)
        {
            return new SqlCommand(cmdTxt, _conn);
        }
    }
}
