/*
 * Returns the Version column of the first row in the VERSION table, using
 * Settings.ConnectionString.
 */
using System.Data.SqlClient;
namespace Zennenex.POS.UpdateManager.DataTier
{
    public class VersionRepository
    {
        public string GetVersion()
        {
            SqlConnection connection = new SqlConnection(Settings.ConnectionString);
            SqlCommand command = new SqlCommand("SELECT Version FROM VERSION", connection);
            connection.Open();
            // With no rows ExecuteScalar returns null and so does this method.
            string version = (string)command.ExecuteScalar();
            connection.Close();
            return version;
        }
    }
}
