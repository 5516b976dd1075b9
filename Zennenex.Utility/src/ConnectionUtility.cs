/*
 * Holds the process-wide connection settings as static properties that other code sets once and
 * reads later. ServerName is derived from ConnectionString on every read. Setting
 * EntityConnectionString wraps a plain SQL Server connection string in Entity Framework metadata
 * before storing it. ZennenexPOSExecutableExists checks whether a file exists at the path that
 * CurrentApplicationConfigFileUtility supplies.
 */
using System;
using System.Data.SqlClient;
using System.IO;

namespace Zennenex.Utility
{
    public class ConnectionUtility
    {
        #region Properties / Constants

        #endregion

        #region Setters / Getters

        /// <summary>
        /// Stays null until the EntityConnectionString setter runs, so reads before that return
        /// null.
        /// </summary>
        private static string _entityConnectionString = null;

        public static string ConnectionString { get; set; }

        public static string OnlineConnectionString { get; set; }

        /// <summary>
        /// The server of ConnectionString's Data Source, without a named instance: "srv\SQLEXPRESS" gives "srv".
        /// </summary>
        public static string ServerName
        {
            get
            {
                // The split keeps everything before the first backslash, so a Data Source with no
                // instance name, such as "srv,1433", is returned unchanged.
                return new SqlConnectionStringBuilder(ConnectionString).DataSource.Split('\\')[0];
            }
        }

        public static string EntityConnectionString
        {
            get
            {
                return _entityConnectionString;
            }
            set
            {
                // Ensures a separator before the appended MultipleActiveResultSets key, e.g. "Data
                // Source=srv" becomes "Data Source=srv;". A null value throws here before anything
                // is stored.
                if (!value.EndsWith(";"))
                {
                    value += ";";
                }

                _entityConnectionString = string.Format(@"metadata=res://Zennenex.POS.Business.DiscountGroups/PosModel.csdl|res://Zennenex.POS.Business.DiscountGroups/PosModel.ssdl|res://Zennenex.POS.Business.DiscountGroups/PosModel.msl;provider=System.Data.SqlClient;provider connection string=""{0}MultipleActiveResultSets=True;App=EntityFramework""",
                    value);
            }
        }

        #endregion

        #region Private Client Methods

        #endregion

        #region Public Client Methods

        public static bool ZennenexPOSExecutableExists()
        {
            try
            {
                if (File.Exists(CurrentApplicationConfigFileUtility.ZennenexPOSExecutablePath))
                {
                    return true;
                }
                return false;
            }
            catch
            {
                // Any exception, including one raised while reading the configured path, is
                // reported as "not found".
                return false;
            }
        }

        #endregion
    }
}
