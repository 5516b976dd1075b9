/*
 * Reports whether a connection string can open a SQL Server connection and run a trivial query
 * against sysobjects. Any failure gives false instead of an exception, whether it comes from a
 * malformed string, a refused login or the query itself.
 */
using System.Data.SqlClient;

namespace Zennenex.Utility
{
    public static class DatabaseUtility
    {
        public static bool CanConnectToDatabase(string connectionString)
        {
            try
            {
                string query = "SELECT COUNT(*) FROM sysobjects";
                var conn = new SqlConnection(connectionString);
                var cmd = new SqlCommand(query, conn);
                conn.Open();
                cmd.ExecuteNonQuery();
                conn.Close();
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
