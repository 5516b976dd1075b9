/*
 * Represents the logged-in user for the settings business layer. It wraps a USERS entity and a
 * DataRow copy of the same record, writes login, logout, password and activity records to the
 * USERS and USERS_DO tables, and answers permission checks. UserLogIn, UserDo and UserLogOut share
 * sqlConnection1, while ChangePassword and GetGarsonUsers open their own connections. SetUserData
 * must be called before UserLogIn, because UserLogIn writes the new token into that row.
 */
namespace Zennenex.POS.SettingController.Business.Classes
{
    using Zennenex.POS.Entity;
    using Zennenex.POS.Model.Security.EntityModels;
    using Zennenex.POS.SettingController.Business.Services;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Data.SqlClient;
    using System.Linq;
    public class UserClass
    {
        /// <summary>
        /// Filled only through SetUserData.
        /// </summary>
        private DataRow userDataRow;
        public DataRow[] UserPermission;
        /// <summary>
        /// When true, HasThisPermission grants every permission without looking at PermissionList.
        /// </summary>
        public bool unlock;
        /// <summary>
        /// Built from CurrentSettings.ConnectionString; each method that uses it opens it only if
        /// it is not already open and closes it after its statement runs.
        /// </summary>
        public SqlConnection sqlConnection1;
        public DataRow UserData => userDataRow;

        public void SetUserData(DataRow dr)
        {

            this.userDataRow = dr;
        }
        public UserClass()
        {
            unlock = false;
            sqlConnection1 = new SqlConnection();
            sqlConnection1.ConnectionString = CurrentSettings.ConnectionString;
        }
        public static string GetIncome(string InP)
        {
            // ChangePassword compares stored passwords against this output, so its match works
            // only if equal inputs encrypt to equal text.
            return Ralnozo.cRijndael.Encrypt(InP, "ENCRYPTION_KEY_PLACEHOLDER");
        }
        public static string GetPDEnc(string InP)
        {
            return Ralnozo.cRijndael.Decrypt(InP);
        }
        public void UserLogIn()
        {
            // A new token is made on each login and is written to USERS, the DataRow and User so
            // that all three hold the same value.
            Guid loginToken = Guid.NewGuid();

            SqlCommand sqlCommand1 = new SqlCommand();
            sqlCommand1.CommandText = "Update USERS set USERS_LOGIN_BL = 1 ,LoginToken = @LoginToken where USERS_ID=@UserId";
            sqlCommand1.Parameters.AddWithValue("@LoginToken", loginToken);
            sqlCommand1.Parameters.AddWithValue("@UserId", UserId);
            sqlCommand1.CommandType = CommandType.Text;
            sqlCommand1.Connection = this.sqlConnection1;
            if (sqlConnection1.State != ConnectionState.Open)
            {
                sqlConnection1.Open();
            }
            sqlCommand1.ExecuteNonQuery();
            sqlConnection1.Close();
            // Throws if SetUserData was never called. AcceptChanges marks the row unchanged so the
            // token edit does not show as a pending change.
            this.userDataRow["LoginToken"] = loginToken;
            userDataRow.AcceptChanges();
            // When User is null, UserId was 0 and the update above targeted USERS_ID 0.
            if (User != null)
            {
                User.LoginToken = loginToken;
            }
        }

        public static ChangePasswordResult ChangePassword(string Username, string NewPassword, string OldPassword)
        {
            SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            SqlCommand comm = new SqlCommand
            {
                Parameters =
                {
                    new SqlParameter("@OldPass",SqlDbType.NVarChar),
                    new SqlParameter("@NewPass",SqlDbType.NVarChar),
                    new SqlParameter("@UserName",SqlDbType.NVarChar)
                }
            };

            // Both passwords are encrypted with GetIncome so they compare against the stored,
            // encrypted column.
            comm.Parameters["@OldPass"].Value = GetIncome(OldPassword);
            comm.Parameters["@NewPass"].Value = GetIncome(NewPassword);
            comm.Parameters["@UserName"].Value = Username;
            // The old password is checked inside the WHERE clause, so a wrong old password changes
            // nothing.
            comm.CommandText = "UPDATE USERS SET  USERS_PASSWORD_VC= @NewPass WHERE USERS_PASSWORD_VC=@OldPass AND USERS_NAME_VC=@UserName";
            comm.CommandType = CommandType.Text;
            comm.Connection = conn;
            conn.Open();
            var Count = comm.ExecuteNonQuery();
            conn.Close();
            // A wrong old password or an unknown username matches 0 rows and gives
            // OldPasswordIsWrong. A correct pair updates 1 row and gives PasswordHasChenged.
            if (Count > 0)
                return ChangePasswordResult.PasswordHasChenged;
            else
                return ChangePasswordResult.OldPasswordIsWrong;
        }
        #region Users Do
        public void UserDo(string Description, int UsersJobId)
        {
            SqlCommand sqlCommand2 = new SqlCommand();
            SqlDataAdapter sqlDataAdapter2 = new SqlDataAdapter();
            // The trailing SELECT returns the inserted row by @@IDENTITY so the adapter can copy
            // the generated USERS_DO_ID back into the DataRow.
            sqlCommand2.CommandText = "INSERT INTO USERS_DO(USERS_ID, USERS_DO_DATE_VC, USERS_DO_DESCRIPTION_VC," +
                                      "USERS_JOB_ID) VALUES (@USERS_ID, @USERS_DO_DATE_VC, @USERS_DO_DESCRIPTION_VC," +
                                      "@USERS_JOB_ID); SELECT USERS_DO_ID, USERS_ID, USERS_DO_DATE_VC, USERS_DO_DESCRIPTION_VC " +
                                      "FROM USERS_DO WHERE (USERS_DO_ID = @@IDENTITY)";
            sqlCommand2.Connection = this.sqlConnection1;
            // The last argument names the source column, so the adapter fills each parameter from
            // that column of the row it is inserting.
            sqlCommand2.Parameters.Add(new SqlParameter("@USERS_ID", SqlDbType.Int, 4, "USERS_ID"));
            sqlCommand2.Parameters.Add(new SqlParameter("@USERS_DO_DATE_VC", SqlDbType.DateTime, 8, "USERS_DO_DATE_VC"));
            // The description is sent as NVarChar with size 50.
            sqlCommand2.Parameters.Add(new SqlParameter("@USERS_DO_DESCRIPTION_VC", SqlDbType.NVarChar, 50, "USERS_DO_DESCRIPTION_VC"));
            sqlCommand2.Parameters.Add(new SqlParameter("@USERS_JOB_ID", SqlDbType.Int, 4, "USERS_JOB_ID"));
            sqlDataAdapter2.InsertCommand = sqlCommand2;
            sqlDataAdapter2.TableMappings.AddRange(new System.Data.Common.DataTableMapping[] {
                new System.Data.Common.DataTableMapping("Table", "USERS_DO", new System.Data.Common.DataColumnMapping[] {
                    new System.Data.Common.DataColumnMapping("USERS_DO_ID", "USERS_DO_ID"),
                    new System.Data.Common.DataColumnMapping("USERS_ID", "USERS_ID"),
                    new System.Data.Common.DataColumnMapping("USERS_DO_DATE_VC", "USERS_DO_DATE_VC"),
                    new System.Data.Common.DataColumnMapping("USERS_DO_DESCRIPTION_VC", "USERS_DO_DESCRIPTION_VC"),
                    new System.Data.Common.DataColumnMapping("USERS_JOB_ID", "USERS_JOB_ID")})});
            var userDoDataSet2 = new Zennenex.Utility.DataSets.UserDoDataSet();
            // This single Added row is what Update inserts. DateTime.Now is this machine's local
            // time.
            userDoDataSet2.USERS_DO.AddUSERS_DORow(UserId, DateTime.Now, Description, UsersJobId);
            if (sqlConnection1.State != ConnectionState.Open)
            {
                sqlConnection1.Open();
            }

            // Update runs InsertCommand once for each Added row, which here is exactly one.
            sqlDataAdapter2.Update(userDoDataSet2);
            sqlConnection1.Close();
        }
        #endregion
        #region Log Out

        public void UserLogOut()
        {
            // UserIsInNetwork returns false in every case, so the login flag is always cleared.
            if (!UserIsInNetwork())
            {

                SqlCommand sqlCommand1 = new SqlCommand();
                // Only USERS_LOGIN_BL is reset; LoginToken keeps its value from the last login.
                sqlCommand1.CommandText = "Update USERS set USERS_LOGIN_BL = 0 where USERS_ID=@UserId";
                sqlCommand1.Parameters.AddWithValue("@UserId", UserId);
                sqlCommand1.CommandType = CommandType.Text;
                sqlCommand1.Connection = this.sqlConnection1;
                if (sqlConnection1.State != ConnectionState.Open)
                {
                    sqlConnection1.Open();
                }
                sqlCommand1.ExecuteNonQuery();
                sqlConnection1.Close();
            }

        }
        public bool UserIsInNetwork()
        {
            return false;
        }
        #endregion
        /// <summary>
        /// Runs usp_GetGarsonUsers and returns one User per result row with only Id and Username
        /// set.
        /// </summary>
        public List<User> GetGarsonUsers()
        {
            var connection = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                var query = "usp_GetGarsonUsers";
                var command = new SqlCommand
                {
                    CommandText = query,
                    CommandType = CommandType.StoredProcedure,
                    Connection = connection
                };
                var result = command.ExecuteReader();
                var userList = new List<User>();

                while (result.Read())
                {
                    var user = new User();
                    user.Id = Convert.ToInt32(result["USERS_ID"]);
                    user.Username = result["USERS_NAME_VC"].ToString();
                    userList.Add(user);
                }
                result.Close();
                return userList;
            }
            catch (Exception e)
            {
                // Rethrown as a plain Exception that carries only the original message; the
                // finally block still closes the connection.
                throw new Exception(e.Message);
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Username, FullName, AccountId and LoginToken read User without a null check and throw
        /// when User is null. UserId and IsUserConsoleOnly fall back to 0 and false instead.
        /// </summary>
        public string Username => User.USERS_NAME_VC;

        public string FullName => User.USERS_FULL_NAME_VC;

        /// <summary>
        /// A null group id becomes 0, which makes IsUserAdmin false.
        /// </summary>
        public int UserGroupId => User.USER_GROUP_ID ?? 0;

        public string UserGroupName => "";

        public int AccountId => User.ACCOUNT_ID ?? 0;

        public bool IsUserConsoleOnly => User?.USERS_CONSOL_ONLY_BL ?? false;

        public Guid? LoginToken => User.LoginToken;

        /// <summary>
        /// Admin status means group id 1 and nothing else.
        /// </summary>
        public bool IsUserAdmin => UserGroupId == 1;

        public int UserId => User?.USERS_ID ?? 0;

        public USERS User { get; set; }

        public Session Session { get; set; }

        public ConnectedDevice Device { get; set; }

        /// <summary>
        /// Must be non-null whenever unlock is false, because Any throws ArgumentNullException on a
        /// null sequence.
        /// </summary>
        public IEnumerable<PERMISSION_OF_USER_GROUP> PermissionList { get; set; }

        #region Enums

        /// <summary>
        /// Returned by ChangePassword.
        /// </summary>
        public enum ChangePasswordResult
        {
            PasswordHasChenged = 0,
            OldPasswordIsWrong = 1
        }

        #endregion

        #region Operations

        /// <summary>The permission id as text, as the console's permission checks pass it.</summary>
        public bool HasThisPermission(string permissionId)
        {
            // int.Parse throws FormatException on non-numeric text; for example "12" checks
            // permission 12.
            return HasThisPermission(int.Parse(permissionId));
        }

        public bool HasThisPermission(int permissionId)
        {
            if (unlock)
                return true;

            // With PermissionList {3, 5}: id 5 gives true, id 0 gives true and id 7 gives false.
            // With an empty list, even id 0 gives false, because this check runs first.
            if (!PermissionList.Any())
                return false;
            if (permissionId == 0)
                return true;
            return PermissionList.Any(p => p.PERMISSION_ID == permissionId);
        }

        #endregion
    }
}
