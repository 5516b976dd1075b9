using System;
using System.Configuration;
using System.Data.SqlClient;
using Garnono.Common;

namespace Garnono.DataTier
{
    /// <summary>
    /// Opens a connection on the server named by the "Zennenex" connection string of the program's
    /// config, in the given database (the string's own database when empty), and closes it in Dispose.
    /// </summary>
    public class Connection : IDisposable
    {
        private static string _connStr;

        public static string ServerName { get; private set; }
        public static string ZennenexDatabaseName { get; set; }
        public static string GarnonoDatabaseName { get; set; }

        /// <summary>
        /// Returns an empty string on success, or the error text when the connection string is missing.
        /// </summary>
        public static string LoadConnectionString()
        {
            var setting = ConfigurationManager.ConnectionStrings["Zennenex"];
            if (setting == null || string.IsNullOrWhiteSpace(setting.ConnectionString))
                return AppExceptionCause.ConnectionStringError;

            _connStr = setting.ConnectionString;
            var builder = new SqlConnectionStringBuilder(_connStr);
            ServerName = builder.DataSource;
            if (string.IsNullOrEmpty(ZennenexDatabaseName))
                ZennenexDatabaseName = builder.InitialCatalog;
            return "";
        }

        private readonly SqlConnection _conn;

        public Connection(string database)
        {
            if (string.IsNullOrEmpty(_connStr))
                LoadConnectionString();

            var builder = new SqlConnectionStringBuilder(_connStr ?? "");
            if (!string.IsNullOrEmpty(database))
                builder.InitialCatalog = database;
            _conn = new SqlConnection(builder.ConnectionString);
            _conn.Open();
        }

        public void Dispose()
        {
            _conn.Close();
        }

        public SqlTransaction CreateTransaction()
        {
            return _conn.BeginTransaction();
        }

        public SqlCommand GetCommandWithTransaction(string cmdTxt)
        {
            return new SqlCommand(cmdTxt, _conn, _conn.BeginTransaction());
        }

        public SqlCommand GetCommand(string cmdTxt, SqlTransaction tran)
        {
            return new SqlCommand(cmdTxt, _conn, tran);
        }

        public SqlCommand GetCommand(string cmdTxt)
        {
            return new SqlCommand(cmdTxt, _conn);
        }
    }
}
