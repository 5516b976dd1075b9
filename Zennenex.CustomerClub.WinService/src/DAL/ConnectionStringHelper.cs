/*
 * Builds the SQL Server connection string for the service from the POS installation's config file
 * and caches it in a static field. The first read of ConnectionString loads the value, and later
 * reads return the cached copy, so a changed config file takes effect only after a restart.
 */
using System;
using System.IO;
using Zennenex.Infrastructure.Encryption;
using Zennenex.Utility;

namespace Zennenex.CustomerClub.WinService.DAL
{
    public static class ConnectionStringHelper
    {
        /// <summary>
        /// Stays empty until the property below fills it on first read.
        /// </summary>
        private static string _connectionString;

        public static string ConnectionString
        {
            get
            {
                // A null or empty cache triggers a load. A load that throws leaves the cache
                // empty, so the next read tries again.
                if (string.IsNullOrEmpty(_connectionString))
                {
                    _connectionString = LoadConnctionString();
                }

                return _connectionString;
            }
        }

        private static string LoadConnctionString()
        {
            string result = "";

            // If this path is unset, the method throws before touching any file.
            var zennenexPosExecutablePath = ConfigFileUtility.ZennenexPOSExecutablePath;
            if (string.IsNullOrEmpty(zennenexPosExecutablePath))
                throw new Exception("مسیر نصب برنامه را مشخص کنید.");

            var directoryPath = Path.GetDirectoryName(zennenexPosExecutablePath);
            // Lorviro.cfg must sit next to the POS executable; its decoded values build the SQL login
            // string.
            var lorviroFullPath = Path.Combine(directoryPath, "Lorviro.cfg");
            if (!File.Exists(lorviroFullPath)) throw new Exception("در مسیر نصب برنامه موجود نمی باشد LORVIRO.cfg فایل");

            var configReader = new ConfigReader();
            // DecodeConfig returns the server, database, user and password as out values. The
            // resulting string always uses SQL authentication with those credentials.
            configReader.DecodeConfig(lorviroFullPath, out string Dataserver, out string DB_Condb, out string USER, out string myPass, out string integratedSecurity);

            result = "Data Source=" + Dataserver + ";Initial Catalog=" + DB_Condb + ";Integrated Security=false;User ID="
                            + USER + ";Password=" + myPass + ";";

            if (!string.IsNullOrEmpty(result))
                return result;

            throw new Exception("Connection string is null");
            
        }
    }
}
