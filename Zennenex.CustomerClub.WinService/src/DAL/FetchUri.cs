/*
 * Reads one configuration string from the SETTINGS row with SETTING_ID 1088, opening a new
 * connection on each call.
 */
using Zennenex.Utility;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace Zennenex.CustomerClub.WinService.DAL
{
    public static class FetchUri
    {
        public static string GetApiUri()
        {
            SqlConnection con = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                SqlCommand command = new SqlCommand(@"
select SETTING_VALUE_VC from SETTINGS
	where SETTING_ID = 1088", con);
                if (con.State != ConnectionState.Open)
                    con.Open();
                // ExecuteScalar takes only the first column of the first row, ignoring any
                // duplicate rows.
                var apiUri = command.ExecuteScalar();
                return apiUri.ToString();
            }

            catch (Exception)
            {
                throw;
            }
            finally
            {
                // Runs even when the query throws, so the connection is released.
                con.Close();
            }
        }
    }
}
