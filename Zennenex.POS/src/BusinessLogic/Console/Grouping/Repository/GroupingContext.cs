/*
 * Reads and writes group masters by calling SQL Server stored procedures through plain ADO.NET.
 * Entity Framework only supplies the DbSet mappings and the constructor's connection setup. The
 * create and update methods turn a group's detail rows or query strings into a T-SQL script: it
 * creates a global temporary table and inserts one row per item, and the script text is passed as
 * a procedure parameter. Read methods stream a data reader into entities, and GetAllGroupMaster
 * rebuilds the master, detail and query-string hierarchy from flat rows. Each ADO.NET method opens
 * its own SqlConnection from CurrentSettings.ConnectionString and closes it in a finally block,
 * separate from the DbContext connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Linq;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Data;
using System.Data.SqlClient;
using Zennenex.POS.Model.Grouping.EntityModels;
using Zennenex.POS.Model.Grouping.ViewModels;
using System.Globalization;
using Zennenex.POS.Security.Business.Services;
using System.Transactions;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Repository
{
    public class GroupingContext : DbContext
    {
        public GroupingContext()
        {
            // The connection-string provider is resolved from the DI kernel on every construction.
            // The container must therefore be able to supply IConnectionStringProvider before any
            // context is built.
            var connectionStringProvider = (IConnectionStringProvider)((IServiceProvider)DIContainer.Current.Kernel).GetService(typeof(IConnectionStringProvider));
            var connectionString = connectionStringProvider.GetConnectionString();
            Database.Connection.ConnectionString = connectionString;
            // Passing null as the initializer stops Entity Framework from creating or checking the
            // schema for this context, so the tables must already exist.
            Database.SetInitializer<GroupingContext>(null);
        }

        // Entities
        public virtual DbSet<GroupMaster> GroupMasters { get; set; }

        public virtual DbSet<GroupDetail> GroupDetails { get; set; }

        public int CreateManualGroup(GroupMaster entity)
        {
            // This connection uses CurrentSettings.ConnectionString, not the connection string set
            // on the context in the constructor.
            SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                // The script starts with the temp-table definition, and the loop below appends
                // exactly one INSERT per entry in GroupDetails. An empty list yields a script that
                // only creates the table.
                string tempGroupDetail = @"
                CREATE TABLE ##groupDetail (
	                    [MemberId] [int] NULL,
	                    [WareId] [int] NULL,
                )";
                // GroupDetails must not be null. Enumerating a null collection throws before the
                // connection is opened, and the finally block then closes a connection that was
                // never opened.
                foreach (var item in entity.GroupDetails)
                {
                    // Both ids go through IsNullValue, so a missing id is written as the keyword
                    // NULL. For MemberId 5 and no WareId, the row reads VALUES (5, NULL).
                    tempGroupDetail += string.Format(@"
                    INSERT INTO ##groupDetail
                               (
                                [MemberId]
                               ,[WareId])
                         VALUES
                               (
                                {0} , -- MemberId - int
                                {1}  -- WareId - int
                    )",
                    IsNullValue(item.MemberId), IsNullValue(item.WareId));
                }

                // A freshly created SqlConnection starts Closed, so this check opens it every
                // time.
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                SqlCommand cmd = new SqlCommand
                {
                    CommandText = "usp_CreateManualGroupMaster",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn
                };

                SqlParameter GroupName = new SqlParameter("@GroupName", entity.GroupName);
                SqlParameter GroupType = new SqlParameter("@GroupType", entity.GroupType);
                SqlParameter EntityType = new SqlParameter("@EntityType", entity.EntityType);
                SqlParameter GroupDescription;
                // A null or empty description is sent as DBNull.Value rather than as an empty
                // string.
                if (string.IsNullOrEmpty(entity.GroupDescription))
                {
                    GroupDescription = new SqlParameter("@GroupDescription", DBNull.Value);
                }
                else
                {
                    GroupDescription = new SqlParameter("@GroupDescription", entity.GroupDescription);
                }
                // The whole script travels as one string parameter, next to the scalar group
                // fields.
                SqlParameter TempGroupDetail = new SqlParameter("@TempGroupDetail", tempGroupDetail);


                cmd.Parameters.Add(GroupName);
                cmd.Parameters.Add(GroupType);
                cmd.Parameters.Add(EntityType);
                cmd.Parameters.Add(GroupDescription);
                cmd.Parameters.Add(TempGroupDetail);

                // ExecuteScalar returns the first column of the first row. Convert.ToInt32 turns a
                // null result into 0 and throws InvalidCastException on DBNull.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch(Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs on success and on failure, so the connection is closed even when script
                // building or ExecuteScalar throws.
                conn.Close();
            }

        }

        public bool ExistsGroupMasterIdByDiscountIdInFacture(int GroupMasterId)
        {
            SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {

                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                SqlCommand cmd = new SqlCommand
                {
                    CommandText = "usp_ExistsGroupMasterIdByDiscountIdInFacture",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn
                };

                SqlParameter id = new SqlParameter("@GroupMasterId", GroupMasterId);
               cmd.Parameters.Add(id);
               
                // Convert.ToBoolean maps a null scalar to false and any non-zero numeric result to
                // true.
                return Convert.ToBoolean(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        
        }


        public int CreateSmartGroup(GroupMaster entity)
        {
            SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
               
                string tempQueryString = "";
                // Value is nvarchar(max), so query-string text of any length fits. QueryType is
                // declared not null, so every inserted row needs a type.
                tempQueryString = @"
                CREATE TABLE ##queryString (
                        [QueryType] int not null,
	                    [Value] nvarchar(max) NULL
	                    
                )";
                foreach (var item in entity.QueryStrings)
                {
                    // Each value is wrapped in single quotes after every embedded quote is
                    // doubled, so O'Brien is written as 'O''Brien' and stays one literal in the
                    // script. GroupMaster.QueryStrings must be non-null here, or the loop throws
                    // before the connection opens.
                    tempQueryString += string.Format(@"
                    INSERT INTO ##queryString
                               (
                                [QueryType],
                                [Value]
                               )
                         VALUES
                               (
                                {0},
                                '{1}' 
                               )",
                    IsNullValue(item.QueryType), IsNullValue(item.Value == null ? null : item.Value.Replace("'", "''")));
                }

                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                SqlCommand cmd = new SqlCommand
                {
                    CommandText = "usp_CreateSmartGroupMaster",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn
                };

                SqlParameter GroupName = new SqlParameter("@GroupName", entity.GroupName);
                SqlParameter GroupType = new SqlParameter("@GroupType", entity.GroupType);
                SqlParameter EntityType = new SqlParameter("@EntityType", entity.EntityType);
                SqlParameter GroupDescription;
                if (string.IsNullOrEmpty(entity.GroupDescription))
                {
                    GroupDescription = new SqlParameter("@GroupDescription", DBNull.Value);
                }
                else
                {
                    GroupDescription = new SqlParameter("@GroupDescription", entity.GroupDescription);
                }
                SqlParameter TempQueryString = TempQueryString = new SqlParameter("@TempQueryString", tempQueryString);


                cmd.Parameters.Add(GroupName);
                cmd.Parameters.Add(GroupType);
                cmd.Parameters.Add(EntityType);
                cmd.Parameters.Add(GroupDescription);
                cmd.Parameters.Add(TempQueryString);

                // Same conversion as the manual-group path: the first scalar as an int, with a
                // null result becoming 0.
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// Sends every updatable field plus two scripts to usp_UpdateGroupMaster. It reports true
        /// whenever the procedure runs without an exception, since no row count is checked.
        /// </summary>
        public bool UpdateGroupMaster(GroupMaster entity)
        {
            // Kept null until both scripts are built, so the finally block can tell whether a
            // connection was ever created.
            SqlConnection conn = null;
            try
            {
                string tempGroupDetails = "";
                string tempQueryStrings;
                // With no details, the detail script stays an empty string and no ##groupDetail
                // table is defined.
                if (entity.GroupDetails != null && entity.GroupDetails.Count > 0)
                {
                    tempGroupDetails += @"
                    CREATE TABLE ##groupDetail (MemberId [INT] ,WareId [INT] )";

                    foreach (var item in entity.GroupDetails)
                    {
                        tempGroupDetails += string.Format(@"
                        INSERT INTO ##groupDetail (MemberId, WareId) VALUES  ({0}, {1})", 
                        IsNullValue(item.MemberId), IsNullValue(item.WareId));

                      
                    }
                }
                tempQueryStrings = "";
                // Unlike the detail script, the query-string table definition is always included.
                // An update with no query strings therefore still sends a script that creates an
                // empty table.
                tempQueryStrings = @"
                CREATE TABLE ##queryString (
                        [QueryType] int not null,
	                    [Value] nvarchar(max) NULL )";

                if (entity.QueryStrings!=null && entity.QueryStrings.Count>0)
                {
                    foreach (var item in entity.QueryStrings)
                    {
                        tempQueryStrings += string.Format(@"
                    INSERT INTO ##queryString
                               (
                                [QueryType],
                                [Value]
                               )
                         VALUES
                               (
                                {0},
                                '{1}' 
                               )",
                        IsNullValue(item.QueryType), IsNullValue(item.Value == null ? null : item.Value.Replace("'", "''")));
                    }

                }

                conn = new SqlConnection(CurrentSettings.ConnectionString);



                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }

                SqlCommand cmd = new SqlCommand();
                cmd.CommandText = "usp_UpdateGroupMaster";
                cmd.CommandType = CommandType.StoredProcedure;
                cmd.Connection = conn;

                cmd.Parameters.AddWithValue("@Id", entity.Id);
                // Whitespace-only names and descriptions count as missing here and go out as
                // DBNull. The create methods treat only null or empty descriptions as missing.
                if (!string.IsNullOrWhiteSpace(entity.GroupName))
                    cmd.Parameters.AddWithValue("@GroupName", entity.GroupName);
                else
                    cmd.Parameters.AddWithValue("@GroupName", DBNull.Value);
                // GroupType and EntityType are nullable ints, being assigned int? values in
                // GroupMaster reads below, so an unset value is sent as DBNull.
                if (entity.GroupType != null)
                    cmd.Parameters.AddWithValue("@GroupType", entity.GroupType);
                else
                    cmd.Parameters.AddWithValue("@GroupType", DBNull.Value);
                if (entity.EntityType != null)
                    cmd.Parameters.AddWithValue("@EntityType", entity.EntityType);
                else
                    cmd.Parameters.AddWithValue("@EntityType", DBNull.Value);
                if (!string.IsNullOrWhiteSpace(entity.GroupDescription))
                    cmd.Parameters.AddWithValue("@GroupDescription", entity.GroupDescription);
                else
                    cmd.Parameters.AddWithValue("@GroupDescription", DBNull.Value);
                // AddWithValue infers each parameter type from its value, so both scripts go out
                // as nvarchar text, and the detail script may be an empty string.
                cmd.Parameters.AddWithValue("@TempQueryStrings", tempQueryStrings);
                cmd.Parameters.AddWithValue("@TempGroupDetails", tempGroupDetails);
                cmd.Parameters.AddWithValue("@IsActive", entity.IsActive);


                // ExecuteNonQuery's affected-row count is ignored, so only an exception makes this
                // method fail.
                cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                if (conn != null)
                {
                    conn.Close();
                }
            }
        }

        public List<GroupMaster> GetManualGroups(int GroupType)
        {
            return null;
        }
        public List<int> GetMembersIdGroupMaster(int GroupMasterId,int index,int size)
        {
            List<int> MembersId = new List<int>();
            var conn = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                SqlCommand cmd = new SqlCommand
                {
                    CommandText = "usp_GetMembersIdGroupMaster",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn
                };
                cmd.Parameters.AddWithValue("@GroupMasterId", GroupMasterId);
                cmd.Parameters.AddWithValue("@index", index);
                cmd.Parameters.AddWithValue("@take", size);

                SqlDataReader dReader = cmd.ExecuteReader();
                while (dReader.Read())
                {
                    // A NULL MemberId is added as 0 rather than skipped, so the list holds one
                    // entry per returned row.
                    MembersId.Add(dReader["MemberId"]==DBNull.Value?0: Convert.ToInt32(dReader["MemberId"])); 
                }

                return MembersId;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }


        /// <summary>
        /// Builds a script listing the wanted group types and runs usp_GetAllGroupMaster. It then
        /// folds the flat result rows back into one GroupMaster per distinct master, each with its
        /// query strings and details.
        /// </summary>
        public List<GroupMaster> GetAllGroupMaster(int entityType, params string[] groupType)
        {


            String tempgroupTypes = "";
            tempgroupTypes += @"
                CREATE TABLE ##groupTypes (
	                id [INT] 
                )
                ";
            // Each entry is parsed with the invariant culture before concatenation, so only
            // integer text reaches the script. A non-numeric entry throws FormatException before
            // any connection exists. A null or empty array leaves ##groupTypes defined with no
            // rows.
            if (groupType != null && groupType.Count() > 0)
            {
                foreach (var item in groupType)
                {
                    tempgroupTypes += @"
                    INSERT INTO ##groupTypes
        ( id)
VALUES  (" + int.Parse(item, CultureInfo.InvariantCulture) + @")
";
                }
            }

            SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            // Holds one flat record per reader row. A master appears in as many records as there
            // are rows returned for it.
            List<CustomGroupDetail> list = new List<CustomGroupDetail>();
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                SqlCommand cmd = new SqlCommand
                {
                    CommandText = "usp_GetAllGroupMaster",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn
                };
                cmd.Parameters.AddWithValue("@entityType", entityType);
                cmd.Parameters.AddWithValue("@TempgroupTypes", tempgroupTypes);
                

                // A null int? used as the missing-value branch, so each conditional below has type
                // int?.
                var noValue = default(Nullable<Int32>);

               
                
                SqlDataReader dReader = cmd.ExecuteReader();
                while (dReader.Read())
                {
                    // Missing columns become an empty string, false, 0 or null depending on the
                    // field. GroupMasterId is the only column read without a DBNull check, so
                    // every row must carry a master id or InvalidCastException is thrown.
                    list.Add(new CustomGroupDetail()
                    {
                        GroupMasterId = Convert.ToInt32(dReader["GroupMasterId"]),
                        GroupMasterGroupName = dReader["GroupMasterGroupName"] == DBNull.Value ? "" : dReader["GroupMasterGroupName"].ToString(),
                        GroupMasterGroupType = dReader["GroupMasterGroupType"] == DBNull.Value ? noValue : Convert.ToInt32(dReader["GroupMasterGroupType"]),
                        GroupMasterEntityType = dReader["GroupMasterEntityType"] == DBNull.Value ? noValue : Convert.ToInt32(dReader["GroupMasterEntityType"]),
                        GroupMasterGroupDescription = dReader["GroupMasterGroupDescription"] == DBNull.Value ? "" : dReader["GroupMasterGroupDescription"].ToString(),
                        GroupMasterIsActive = dReader["GroupMasterIsActive"] == DBNull.Value ? false : Convert.ToBoolean(dReader["GroupMasterIsActive"]),

                        GroupDetailId = dReader["GroupDetailId"] == DBNull.Value ? 0 : Convert.ToInt32(dReader["GroupDetailId"]),
                        GroupDetailGroupMasterId = dReader["GroupDetailGroupMasterId"] == DBNull.Value ? 0 : Convert.ToInt32(dReader["GroupDetailGroupMasterId"]),
                        GroupDetailMemberId = dReader["GroupDetailMemberId"] == DBNull.Value ? noValue : Convert.ToInt32(dReader["GroupDetailMemberId"]),
                        GroupDetailWareId = dReader["GroupDetailWareId"] == DBNull.Value ? noValue : Convert.ToInt32(dReader["GroupDetailWareId"]),

                        QueryStringId = dReader["QueryStringId"] == DBNull.Value ? 0 : Convert.ToInt32(dReader["QueryStringId"]),
                        QueryStringGroupMasterId = dReader["QueryStringGroupMasterId"] == DBNull.Value ? 0 : Convert.ToInt32(dReader["QueryStringGroupMasterId"]),
                        QueryString = dReader["QueryStringValue"] == DBNull.Value ? "" : dReader["QueryStringValue"].ToString(),
                        QueryStringQueryType = dReader["QueryStringQueryType"] == DBNull.Value ? 0 : Convert.ToInt32(dReader["QueryStringQueryType"])
                    });
                }


                List<GroupMaster> groupMasters = new List<GroupMaster>();

                // Distinct on an anonymous type compares all listed properties by value. Rows
                // repeating the same master fields collapse into one master: four rows for master
                // 7 with identical master columns yield one GroupMaster.
                foreach (var item in list.Select(m => new { m.GroupMasterId, m.GroupMasterGroupName, m.GroupMasterGroupType, m.GroupMasterEntityType, m.GroupMasterGroupDescription, m.GroupMasterIsActive }).Distinct())
                {
                    GroupMaster entity = new GroupMaster();
                    List<QueryString> queryStrings = new List<QueryString>();
                    List<GroupDetail> groupDetails = new List<GroupDetail>();

                    entity.Id = item.GroupMasterId;
                    entity.GroupName = item.GroupMasterGroupName;
                    entity.GroupType = item.GroupMasterGroupType;
                    entity.EntityType = item.GroupMasterEntityType;
                    entity.GroupDescription = item.GroupMasterGroupDescription;
                    entity.IsActive = item.GroupMasterIsActive;
                    // Only rows whose query-string master id equals this master's id contribute.
                    // Rows without a query string were read as 0, so they add nothing unless the
                    // master Id is itself 0.
                    foreach (var item02 in list.Where(a => a.QueryStringGroupMasterId == item.GroupMasterId).Select(f => new { f.QueryStringId, f.QueryStringGroupMasterId, f.QueryString, f.QueryStringQueryType }).Distinct())
                    {
                        queryStrings.Add(new QueryString()
                        {
                            Id = item02.QueryStringId,
                            GroupMasterId = item02.QueryStringGroupMasterId,
                            Value = item02.QueryString,
                            QueryType = item02.QueryStringQueryType
                        });
                    }
                    entity.QueryStrings = queryStrings;



                    // Details are gathered the same way. A detail whose four values repeat across
                    // several rows is kept once, and rows with no detail carry
                    // GroupDetailGroupMasterId 0.
                    foreach (var item02 in list.Where(a => (a.GroupDetailGroupMasterId == item.GroupMasterId))
                        .Select(f => new { f.GroupDetailId, f.GroupDetailGroupMasterId, f.GroupDetailMemberId, f.GroupDetailWareId }).Distinct())
                    {
                        groupDetails.Add(new GroupDetail()
                        {
                            Id = item02.GroupDetailId,
                            GroupMasterId = item02.GroupDetailGroupMasterId,
                            MemberId = item02.GroupDetailMemberId,
                            WareId = item02.GroupDetailWareId
                        });
                    }
                    entity.GroupDetails = groupDetails;
                    groupMasters.Add(entity);
                }
                return groupMasters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }

        /// <summary>
        /// Columns are read by position 0 to 4, so the procedure's result must list id, name, group
        /// type, entity type and description in that order.
        /// </summary>
        public List<GroupMaster> GetSmartGroups(int entityType, int groupType)
        {
            SqlConnection conn = new SqlConnection(CurrentSettings.ConnectionString);
            List<GroupMaster> getSmartGroupMasters = new List<GroupMaster>();
            try
            {
                if (conn.State != ConnectionState.Open)
                {
                    conn.Open();
                }
                SqlCommand cmd = new SqlCommand
                {
                    CommandText ="usp_GetSmartGroupMaster",
                    CommandType = CommandType.StoredProcedure,
                    Connection = conn
                };
                SqlParameter EntityType = new SqlParameter("@EntityType", entityType);
                SqlParameter GroupType = new SqlParameter("@GroupType", groupType);
                cmd.Parameters.Add(EntityType);
                cmd.Parameters.Add(GroupType);

                SqlDataReader dReader = cmd.ExecuteReader();

                while (dReader.Read())
                {
                    // The integer columns use Convert.ToInt32 and throw on DBNull. The text
                    // columns call ToString, which gives an empty string for DBNull. IsActive is
                    // not read and keeps its default.
                    getSmartGroupMasters.Add(new GroupMaster()
                    {
                        Id = Convert.ToInt32(dReader[0]),
                        GroupName = dReader[1].ToString(),
                        GroupType = Convert.ToInt32(dReader[2]),
                        EntityType = Convert.ToInt32(dReader[3]),
                        GroupDescription = dReader[4].ToString()
                    });
                }
                return getSmartGroupMasters;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                conn.Close();
            }
        }
        public List<GroupMaster> GetWareGroups()
        {
            return null;
        }

        object IsNullValueChar(object obj)
        {
            if (obj == null || String.IsNullOrEmpty(obj.ToString()) || obj == DBNull.Value)
            {
                return "NULL";
            }
            else
            {
                return @"'" + obj + @"'";
            }
        }
        /// <summary>
        /// Renders a value as T-SQL literal text for the scripts built above. Null, DBNull and
        /// anything whose ToString is empty become the keyword NULL.
        /// </summary>
        object IsNullValue(object obj)
        {
            // DBNull.ToString returns an empty string, so DBNull is already caught by the
            // IsNullOrEmpty test.
            if (obj == null || String.IsNullOrEmpty(obj.ToString()) || obj == DBNull.Value)
            {
                return "NULL";
            }
            else
            {
                // Booleans become 1 or 0 to match SQL bit values. A boxed nullable bool arrives as
                // a plain Boolean and takes this path too.
                if (obj.GetType().Name == typeof(Boolean).Name)
                {
                    if (Convert.ToBoolean(obj))
                    {
                        return "1";
                    }
                    else
                    {
                        return "0";
                    }
                }
                // The invariant culture keeps number formatting fixed, so 2.5 stays 2.5 rather
                // than 2,5 under a comma-decimal culture. Strings come back unquoted, and callers
                // add quotes where a literal needs them.
                return Convert.ToString(obj, CultureInfo.InvariantCulture);
            }
        }

    }
}
