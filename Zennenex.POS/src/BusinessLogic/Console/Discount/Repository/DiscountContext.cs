/*
 * Entity Framework context for discount masters and details, whose custom methods bypass the
 * DbSets and call stored procedures over new SqlConnections built from
 * CurrentSettings.ConnectionString. Create and edit turn each detail's GroupMasterId into a SQL
 * batch that creates a global temporary table and inserts one row per detail, then pass that batch
 * text as a procedure parameter together with the master's fields. GetDiscounts reads a flat
 * result set in which master columns repeat for each detail and regroups it into masters that
 * carry their detail lists. CalculationsMemberDiscount reads plain master rows for one member, and
 * IsNullValue formats values as SQL literals for the batches.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.SqlClient;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Setting;
using Zennenex.POS.Model.Discount.EntityModels;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.SettingController.Business.Services;
using System.Linq;
using log4net;
using Zennenex.POS.Model.Discount.ViewModels;

namespace Zennenex.POS.BusinessLogic.Console.Discount.Repository
{
    /// <summary>
    /// Instances are created and disposed by DiscountMasterRepository per call.
    /// </summary>
    public class DiscountContext : DbContext
    {
        #region Logger
        /// <summary>
        /// This must stay above Logger, because static initializers run in textual order and Logger
        /// reads it once.
        /// </summary>
        public static string LogAppenderName
            = Settings.LogAppenderName;
        private static readonly ILog Logger = LogManager.GetLogger(LogAppenderName);
        #endregion
        public DiscountContext()
        {
            // The connection string comes from the IConnectionStringProvider registered in the DI
            // container, not from the config file.
            var connectionStringProvider = DIContainer.Current.Kernel.GetService(typeof(IConnectionStringProvider)) as IConnectionStringProvider;
            var connectionString = connectionStringProvider.GetConnectionString();

            // This only affects Entity Framework queries through the DbSets; the stored-procedure
            // methods below open their own connections from CurrentSettings.ConnectionString.
            Database.Connection.ConnectionString = connectionString;
            // A null initializer stops Entity Framework from creating or checking the schema, so
            // the tables must already exist and match the entity models.
            Database.SetInitializer<DiscountContext>(null);
        }

        public virtual DbSet<DiscountMaster> DiscountMasters { get; set; }
        public virtual DbSet<DiscountDetail> DiscountDetails { get; set; }
         


        /// <summary>
        /// Returns true once the procedure has run. Any failure, including a SQL error, comes back
        /// as an exception and never as false.
        /// </summary>
        public Boolean EditDiscount(DiscountMaster entity)
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings.ConnectionString))
                {

                // The procedure receives this whole batch as text in @GroupDiscount; this method
                // does not run it itself.
                var groupMasterDiscountCommand = @"
                CREATE TABLE ##gdDiscount (
	                    [GroupMasterId] [int] NULL
                )";

                foreach (var item in entity.DiscountDetails)
                {
                    // For details with GroupMasterId 3 and 7 the batch gains two INSERT statements
                    // with VALUES 3 and 7. A null GroupMasterId becomes NULL through IsNullValue,
                    // and an empty DiscountDetails leaves only the CREATE TABLE statement.
                    groupMasterDiscountCommand += string.Format(@"
                    INSERT INTO ##gdDiscount
                               (
                                [GroupMasterId])
                         VALUES
                               (
                                {0}
                    )", IsNullValue(item.GroupMasterId));
                }
                // A new SqlConnection starts closed, so this check always opens it here.
                if (connection.State != System.Data.ConnectionState.Open)
                    connection.Open();

                var cmd = new SqlCommand();
                cmd.CommandText = "usp_UpateDiscountMaster";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                // In the parameters below, a null Price or Percent is sent as DBNull.Value,
                // because ADO.NET treats a parameter whose Value is null as not supplied, not as
                // SQL NULL.
                cmd.Connection = connection;

                //--Id parameter
                var parameterIdSales = new SqlParameter("@Id", entity.Id);

                //--DiscountName parameter
                var parameterDiscountName= new SqlParameter("@DiscountName", entity.DiscountName);

                //--Price parameter 
                var parameterPrice = entity.Price == null ?
                     new SqlParameter("@Price", System.DBNull.Value)
                     : new SqlParameter("@Price", entity.Price);

                //--Percent parameter
                var parameterPercent = entity.Percent==null?
                    new SqlParameter("@Percent", System.DBNull.Value)
                    :new SqlParameter("@Percent",entity.Percent);

                //--@GroupDiscount
                var parameterTempGroupDiscount = new SqlParameter("@GroupDiscount", groupMasterDiscountCommand);

                // IsActive is always sent, since it is passed directly without a null check.
                var parameterIsActive = new SqlParameter("@IsActive", entity.IsActive);

                //------params
                cmd.Parameters.Add(parameterIdSales);
                cmd.Parameters.Add(parameterDiscountName);
                cmd.Parameters.Add(parameterPrice);
                cmd.Parameters.Add(parameterPercent);
                cmd.Parameters.Add(parameterTempGroupDiscount);
                cmd.Parameters.Add(parameterIsActive);
                // The scalar result is discarded; success is reported only by reaching the return.
                cmd.ExecuteScalar();
                return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Returns true after the procedure runs, whether or not any rows were affected; errors
        /// come back as exceptions.
        /// </summary>
        public Boolean DeleteDiscountMaster(int discountMasterId)
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings.ConnectionString))
                {

                if (connection.State != System.Data.ConnectionState.Open)
                    connection.Open();

                var cmd = new SqlCommand();
                cmd.CommandText = "usp_DeleteDiscountMaster";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Connection = connection;

                //--Id parameter
                var parameterDiscountMasterId = new SqlParameter("@DiscountMasterId", discountMasterId);

                cmd.Parameters.Add(parameterDiscountMasterId);
                cmd.ExecuteScalar();
                return true;
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// The connection is not in a using block, so the finally block below is what releases it
        /// on both success and failure.
        /// </summary>
        public List<DiscountMaster> GetDiscounts()
        {
            #region fields
            var connection = new SqlConnection(CurrentSettings.ConnectionString);
            var listCustomDiscountDetails = new List<CustomDiscountDetails>();
            #endregion
            try
            {   
                if (connection.State != System.Data.ConnectionState.Open)
                    connection.Open();

                var cmd = new SqlCommand();
                cmd.CommandText = "DiscountMasterGetAll";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Connection = connection;

                // nullInt gives each conditional below the type int?, so a DBNull column becomes
                // null instead of failing to compile as int.
                int? nullInt = null;
                var sqlDataReader = cmd.ExecuteReader();
                // Columns are read by position 0 to 10, so the procedure's result-set column order
                // must match this mapping exactly. Column 4 has no DBNull check: it must be
                // non-null and numeric, and any nonzero value becomes true.
                while (sqlDataReader.Read())
                {
                    listCustomDiscountDetails.Add(new CustomDiscountDetails
                    {
                        DiscountMasterId =
                        sqlDataReader[0] == System.DBNull.Value ? nullInt : Convert.ToInt32(sqlDataReader[0]),
                        DiscountMasterDiscountName =
                        sqlDataReader[1] == System.DBNull.Value ? "" : sqlDataReader[1].ToString(),
                        DiscountMasterPrice =
                        sqlDataReader[2] == System.DBNull.Value ? nullInt : Convert.ToInt32(sqlDataReader[2]),
                        DiscountMasterPercent =
                        sqlDataReader[3] == System.DBNull.Value ? nullInt : Convert.ToInt32(sqlDataReader[3]),
                        DiscountMasterIsActive =
                         Convert.ToBoolean(Convert.ToInt32(sqlDataReader[4])),
                        DiscountDetailId =
                        sqlDataReader[5] == System.DBNull.Value ? nullInt : Convert.ToInt32(sqlDataReader[5]),
                        DiscountDetailGroupMasterId =
                        sqlDataReader[6] == System.DBNull.Value ? nullInt : Convert.ToInt32(sqlDataReader[6]),
                        GroupDetailGroupType =
                        sqlDataReader[7] == System.DBNull.Value ? nullInt : Convert.ToInt32(sqlDataReader[7]),
                        GroupDetailGroupName =
                        sqlDataReader[8] == System.DBNull.Value ? "" : sqlDataReader[8].ToString(),
                        GroupDetailGroupDescription =
                        sqlDataReader[9] == System.DBNull.Value ? "" : sqlDataReader[9].ToString(),
                        GroupDetailEntityType =
                        sqlDataReader[10] == System.DBNull.Value ? nullInt : Convert.ToInt32(sqlDataReader[10]),
                    });
                }


                // Distinct compares the anonymous objects by value across the five master columns,
                // so repeated master data collapses into one entry. For example, rows
                // (1,'A',…,detail 10) and (1,'A',…,detail 11) give one master with two details.
                var listDiscountMaster = new List<DiscountMaster>();
                foreach (var item in listCustomDiscountDetails.Select(f => new
                {
                    f.DiscountMasterId,
                    f.DiscountMasterDiscountName,
                    f.DiscountMasterPrice,
                    f.DiscountMasterPercent,
                    f.DiscountMasterIsActive
                }).Distinct())
                {

                    var discountMaster = new DiscountMaster();
                    var discountDetailList = new List<DiscountDetail>();

                    // Null Id, Price and Percent become 0 here, whereas CalculationsMemberDiscount
                    // keeps a null Price or Percent as null. Code that tells "no price" apart from
                    // zero sees different values depending on which method loaded the master.
                    discountMaster.Id = item.DiscountMasterId==null?0:item.DiscountMasterId.Value;
                    discountMaster.DiscountName = item.DiscountMasterDiscountName;
                    discountMaster.Price = item.DiscountMasterPrice == null ? 0 : item.DiscountMasterPrice.Value;
                    discountMaster.Percent = item.DiscountMasterPercent == null ? 0 : item.DiscountMasterPercent.Value;
                    discountMaster.IsActive =
                    item.DiscountMasterIsActive == null ? false : item.DiscountMasterIsActive.Value;


                    // Details are matched by master id and deduplicated across all six detail
                    // columns, but only Id and GroupMasterId are copied, so the group type, name,
                    // description and entity type columns are read and then dropped. A row whose
                    // detail columns are NULL still adds a detail with Id 0 and GroupMasterId 0.
                    foreach (var item2 in listCustomDiscountDetails
                        .Where(a=>a.DiscountMasterId==item.DiscountMasterId)
                        .Select(f => new
                        {
                            f.DiscountDetailId,
                            f.DiscountDetailGroupMasterId,
                            f.GroupDetailGroupType,
                            f.GroupDetailGroupName,
                            f.GroupDetailGroupDescription,
                            f.GroupDetailEntityType
                        }).Distinct())
                    {
                        discountDetailList.Add(new DiscountDetail
                        {
                            Id = item2.DiscountDetailId == null ? 0 : item2.DiscountDetailId.Value,
                            GroupMasterId = item2.DiscountDetailGroupMasterId == null ? 0 : item2.DiscountDetailGroupMasterId.Value,
                            
                        });
                    }
                    discountMaster.DiscountDetails = discountDetailList;
                    listDiscountMaster.Add(discountMaster);
                }
                return listDiscountMaster;
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally
            {
                // Runs after both the return and the rethrow, so the connection is released on
                // every path.
                connection.Dispose();
            }
        }

        /// <summary>
        /// Returns the procedure's scalar as an int. If the procedure returns no result set,
        /// ExecuteScalar gives null and Convert.ToInt32 turns it into 0.
        /// </summary>
        public Int32 CreateDiscountGroup(DiscountMaster entity)
        {
            try
            {
                using (var connection = new SqlConnection(CurrentSettings.ConnectionString))
                {

                // Uses the same pattern as EditDiscount, but with the table ##discountDetail, and
                // the batch is sent as @TempDiscountDetail.
                var discountDetailsTempComand = @"
                CREATE TABLE ##discountDetail (
	                    [GroupMasterId] [int] NULL
                )";

                foreach (var item in entity.DiscountDetails)
                {
                    discountDetailsTempComand += string.Format(@"
                    INSERT INTO ##discountDetail
                               (
                                [GroupMasterId])
                         VALUES
                               (
                                {0}
                    )", IsNullValue(item.GroupMasterId));
                }

                if (connection.State != System.Data.ConnectionState.Open)
                    connection.Open();
                var cmd = new SqlCommand();
                cmd.CommandText = "usp_CreateDiscountGroupMaster";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Connection = connection;

                //--IsActive parameter
                var parameterIsActive = new SqlParameter("@IsActive", entity.IsActive);

                //--@DiscountName parameter
                var parameterDiscountName = new SqlParameter("@DiscountName", entity.DiscountName);

                //--Price parameter 
                var parameterPrice = entity.Price == null ?
                     new SqlParameter("@Price", System.DBNull.Value)
                     : new SqlParameter("@Price", entity.Price);

                //--Percent parameter
                var parameterPercent = entity.Percent == null ?
                    new SqlParameter("@Percent", System.DBNull.Value)
                    : new SqlParameter("@Percent", entity.Percent);
                //--TempDiscountDetail
                var parameterTempDiscountDetail = new SqlParameter("@TempDiscountDetail",discountDetailsTempComand);
                
               
                //------- params
                cmd.Parameters.Add(parameterIsActive);
                cmd.Parameters.Add(parameterDiscountName);
                cmd.Parameters.Add(parameterPrice);
                cmd.Parameters.Add(parameterPercent);
                cmd.Parameters.Add(parameterTempDiscountDetail);
                // The scalar read here is the only way the caller learns the value produced by the
                // create procedure.
                return Convert.ToInt32(cmd.ExecuteScalar());
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }


        /// <summary>
        /// Columns are read by name, so their order in the result set does not matter. Id,
        /// DiscountName and IsActive have no DBNull checks and must be present, while Price and
        /// Percent keep null as null. This is the only stored-procedure method here that logs
        /// before rethrowing.
        /// </summary>
        public List<DiscountMaster> CalculationsMemberDiscount(int MemberId)
        {
            try
            {
                var listDiscountMaster = new List<DiscountMaster>();
                using (var connection = new SqlConnection(CurrentSettings.ConnectionString))
                {
                if (connection.State != System.Data.ConnectionState.Open)
                    connection.Open();

                var cmd = new SqlCommand();
                cmd.CommandText = "usp_MemberDiscountCalculations";
                cmd.CommandType = System.Data.CommandType.StoredProcedure;
                cmd.Connection = connection;

                //--MemberId parameter
                var parameterMemberId = new SqlParameter("@MemberId", MemberId);

                cmd.Parameters.Add(parameterMemberId);
                var sqlDataReader = cmd.ExecuteReader();
                while (sqlDataReader.Read())
                {
                    listDiscountMaster.Add(new DiscountMaster
                    {
                        Id = Convert.ToInt32(sqlDataReader["Id"]),
                        DiscountName = sqlDataReader["DiscountName"].ToString(),
                        Price =
                        sqlDataReader["Price"] == System.DBNull.Value ? (int?)null : Convert.ToInt32(sqlDataReader["Price"]),
                        Percent =
                        sqlDataReader["Percent"] == System.DBNull.Value ? (int?)null : Convert.ToInt32(sqlDataReader["Percent"]),
                        IsActive = Convert.ToBoolean(sqlDataReader["IsActive"])
                    });
                }
                // Returning inside the using block still disposes the connection as control leaves
                // it.
                return listDiscountMaster;
                }

            }catch(Exception ex)
            {
                Logger.Error("WPF-Zennenex.POS.BusinessLogic.Console.Discount.Repository.DiscountContext.CalculationsMemberDiscount", ex);
                throw ex;
            }
        }


        #region private

        //---------- for char
        private object IsNullValueChar(Object obj)
        {
            // Null, DBNull and values whose text is empty become the SQL keyword NULL; anything
            // else is wrapped in single quotes, so abc becomes 'abc'.
            if (obj == null || string.IsNullOrEmpty(obj.ToString()) || obj == System.DBNull.Value)
                return "NULL";
            else
                return "'" + obj + "'";
        }


        /// <summary>
        /// Formats a value as a SQL literal for the temporary-table batches: null or empty text
        /// becomes NULL, a Boolean becomes 1 or 0, and anything else uses invariant-culture text,
        /// so 1.5 stays "1.5" on any machine locale. No quotes are added.
        /// </summary>
        private object IsNullValue(object obj)
        {
            if (obj == null || string.IsNullOrEmpty(obj.ToString()) || obj == System.DBNull.Value)
                return "NULL";
            else
            {
                // Matching by type name means any value whose runtime type is named Boolean is
                // treated as a bit.
                if (obj.GetType().Name == typeof(Boolean).Name)
                {
                    if (Convert.ToBoolean(obj))
                        return "1";
                    else
                        return "0";

                }
                return Convert.ToString(obj, System.Globalization.CultureInfo.InvariantCulture);
            }
        }
        #endregion
    }
}
