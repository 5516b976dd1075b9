using System.Data.SqlClient;

namespace Zennenex.Utility
{
    public static class DatabaseUtility
    {
        public static bool CanConnectToDatabase(string connectionString)
        {
            try
            {
                string str = "SELECT COUNT(*) FROM sysobjects";
                var conn = new SqlConnection(connectionString);
                var cmd = new SqlCommand(str, conn);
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
