/*
 * Reads single values from the SETTINGS table, one method per SETTING_ID. Each method opens its
 * own SqlConnection from ConnectionStringHelper.ConnectionString, runs a scalar select and closes
 * the connection in a finally block. No state is shared between calls, so they can be made in any
 * order, and each call is a separate round trip. Database errors reach the caller unchanged.
 */
using System;
using System.Data.SqlClient;

namespace Zennenex.CustomerClub.WinService.DAL
{
    public static class FetchSetting
    {
        public static string GetApiUri()
        {
            string result = "";
            // The connection is created per call and closed in finally, so it is released both on
            // success and when any step throws.
            SqlConnection cn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                string query = @"
select SETTING_VALUE_VC from SETTINGS
	where SETTING_ID = 1088";
                SqlCommand sqlCommand = new SqlCommand(query, cn);
                // A newly constructed SqlConnection starts Closed, so Open always runs here.
                if (cn.State != System.Data.ConnectionState.Open)
                    cn.Open();
                // Only the first column of the first row is used. If no row has this id,
                // ExecuteScalar returns null and ToString throws NullReferenceException. A
                // database NULL comes back as DBNull, whose ToString gives an empty string.
                result = sqlCommand.ExecuteScalar().ToString();
                return result;
            }
            catch (Exception)
            {
                // A bare throw keeps the original stack trace, and the finally block still closes
                // the connection before the exception leaves.
                throw;
            }
            finally
            {
                cn.Close();
            }
        }
        public static string GetApiUsername()
        {
            string result = "";
            SqlConnection cn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                string query = @"
select SETTING_VALUE_VC from SETTINGS
	where SETTING_ID = 1099";
                SqlCommand sqlCommand = new SqlCommand(query, cn);
                if (cn.State != System.Data.ConnectionState.Open)
                    cn.Open();
                result = sqlCommand.ExecuteScalar().ToString();
                return result;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                cn.Close();
            }
        }
        public static string GetApiPassword()
        {
            string result = "";
            SqlConnection cn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                string query = @"
select SETTING_VALUE_VC from SETTINGS
	where SETTING_ID = 1100";
                SqlCommand sqlCommand = new SqlCommand(query, cn);
                if (cn.State != System.Data.ConnectionState.Open)
                    cn.Open();
                result = sqlCommand.ExecuteScalar().ToString();
                return result;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                cn.Close();
            }
        }

        /// <summary>
        /// Same pattern as the public getters but visible only inside this assembly. It returns the
        /// raw text of setting 108.
        /// </summary>
        internal static string GetCustomerId()
        {
            string result = "";
            SqlConnection cn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                string query = @"
select SETTING_VALUE_VC from SETTINGS
	where SETTING_ID = 108";
                SqlCommand sqlCommand = new SqlCommand(query, cn);
                if (cn.State != System.Data.ConnectionState.Open)
                    cn.Open();
                result = sqlCommand.ExecuteScalar().ToString();
                return result;
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                cn.Close();
            }
        }

        internal static bool IsCustomerClubEnabled()
        {
            string result = "";
            SqlConnection cn = new SqlConnection(ConnectionStringHelper.ConnectionString);
            try
            {
                string query = @"
select SETTING_VALUE_VC from SETTINGS
	where SETTING_ID = 1084";
                SqlCommand sqlCommand = new SqlCommand(query, cn);
                if (cn.State != System.Data.ConnectionState.Open)
                    cn.Open();
                result = sqlCommand.ExecuteScalar().ToString();
                // The comparison ignores case, so "Yes" and "YES" give true. Any other text gives
                // false, including an empty value or "yes " with a trailing space.
                return result.ToLower() == "yes";
            }
            catch (Exception)
            {
                throw;
            }
            finally
            {
                cn.Close();
            }
        }
    }
}
