/*
 * Serves the delivery module's data in two ways. It is an Entity Framework context exposing six
 * entity sets, and it also makes hand-written ADO.NET calls to stored procedures for drivers,
 * their categories and regions. The Entity Framework connection string comes from the DI
 * container's connection string provider. Each ADO.NET method opens its own SqlConnection from
 * CurrentSettings.ConnectionString and closes it in finally. Repositories in this namespace reach
 * these methods through a context they dispose after each call. Reads map result columns into
 * model objects; writes pass plain parameters and return nothing.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.Delivery.EntityModels;
using Zennenex.POS.SettingController.Business.Services;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration.Conventions;
using System.Data.SqlClient;
using System.Linq;

namespace Zennenex.POS.Delivery.Data.SqlServer
{
    public class DeliveryContext : BaseDbContext
    {
        /// <summary>
        /// Resolves IConnectionStringProvider from the DI container, so that binding must be in
        /// place before any DeliveryContext is constructed.
        /// </summary>
        public DeliveryContext() : base()
        {
            var connectionString = ((IConnectionStringProvider)DIContainer.Current.Kernel.GetService(typeof(IConnectionStringProvider)))
                                                                                    .GetConnectionString();

            this.Database.Connection.ConnectionString = connectionString;
            // A null initializer stops Entity Framework from creating or altering the schema, so
            // the tables must already exist.
            Database.SetInitializer<DeliveryContext>(null);
            // With lazy loading off, navigation properties stay unloaded unless a query includes
            // them explicitly.
            Configuration.LazyLoadingEnabled = false;
        }



        public virtual DbSet<TrafficType> TrafficTypes { get; set; }

        public virtual DbSet<Driver> Drivers { get; set; }

        public virtual DbSet<DriverTraffic> DriverTraffics { get; set; }

        public virtual DbSet<DriverTrafficFacture> DriverTrafficFactures { get; set; }

        public virtual DbSet<DriverCategory> DriverCategories { get; set; }

        public virtual DbSet<Region> Regions { get; set; }

        /// <summary>
        /// Executes dbo.InsertRegionWithIdentity with the region's own Id, so the row keeps the key
        /// chosen by the caller. The values are passed by position, so their order in the query
        /// string must match the procedure's parameter list.
        /// </summary>
        public void InsertRegionWithIdentity(Region entity)
        {
            string query = $"exec dbo.InsertRegionWithIdentity @Id, @Name, @DeliveryPaymentPrice,"+
                            "\t@DriverSharePrice, @Descriptions, @BranchId, @BranchEntityId, @IsDefinedOnServer";

            SqlParameter id = new SqlParameter("@Id", entity.Id);
            // A null name is sent as an empty string rather than NULL.
            SqlParameter name = new SqlParameter("@Name", entity.Name ?? "");
            // Nullable fields become DBNull.Value because a SqlParameter whose value is null is
            // not sent at all. The procedure would then report a missing argument instead of
            // storing NULL.
            SqlParameter deliveryPaymentPrice = entity.DeliveryPaymentPrice == null ? new SqlParameter("@DeliveryPaymentPrice", DBNull.Value) : new SqlParameter("@DeliveryPaymentPrice", entity.DeliveryPaymentPrice);
            SqlParameter driverSharePrice = entity.DriverSharePrice == null ? new SqlParameter("@DriverSharePrice", DBNull.Value) : new SqlParameter("@DriverSharePrice", entity.DriverSharePrice);
            SqlParameter descriptions = entity.Descriptions == null ? new SqlParameter("@Descriptions", DBNull.Value) : new SqlParameter("@Descriptions", entity.Descriptions);
            SqlParameter branchId = entity.BranchId == null ? new SqlParameter("@BranchId", DBNull.Value) : new SqlParameter("@BranchId", entity.BranchId);
            SqlParameter branchEntityId = entity.BranchEntityId == null ? new SqlParameter("@BranchEntityId", DBNull.Value) : new SqlParameter("@BranchEntityId", entity.BranchEntityId);
            SqlParameter isDefinedOnServer = new SqlParameter("@IsDefinedOnServer", entity.IsDefinedOnServer);

            // Runs on the Entity Framework connection set in the constructor, unlike the methods
            // below, which each open their own connection.
            this.Database.ExecuteSqlCommand (query, 
                                                                id, 
                                                                name, 
                                                                deliveryPaymentPrice, 
                                                                driverSharePrice, 
                                                                descriptions, 
                                                                branchId, 
                                                                branchEntityId, 
                                                                isDefinedOnServer);
        }


        public List<CourierDeliveryInfo> GetFactureOutputDeliveryInfo(int? driverId = null)
        {
            // Uses CurrentSettings.ConnectionString, not the context's connection; the finally
            // block closes it on every path, including the normal return.
            SqlConnection connection = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                var result = new List<CourierDeliveryInfo>();

                SqlCommand command = new SqlCommand();
                command.CommandText = "GetFacture_Output_DeliveryInfo";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = connection;
                SqlParameter driverIdparam = driverId == null ? new SqlParameter("@FactureOutputId", DBNull.Value) :
                                                            new SqlParameter("@FactureOutputId", driverId);
                command.Parameters.Add(driverIdparam);
                var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Every column goes through Convert.ToInt32, so a NULL in any of them throws.
                    // A fractional value is rounded to even, e.g. 12.5 becomes 12 and 13.5 becomes
                    // 14.
                    result.Add(new CourierDeliveryInfo()
                    {
                        DriverId = Convert.ToInt32(reader["DriverId"]),
                        InvoiceCount = Convert.ToInt32(reader["InvoiceCount"]),
                        InvoiceTotalPrice = Convert.ToInt32(reader["InvoiceTotalPrice"]),
                        DriverPrice = Convert.ToInt32(reader["DriverPrice"]),
                        DeliveryPrice = Convert.ToInt32(reader["DeliveryPrice"])
                    });
                }
                reader.Close();
                return result;

            }
            catch (Exception ex)
            {

                // Rethrows as a plain Exception carrying only the message, so callers see neither
                // the original exception type nor its stack trace.
                throw new Exception(ex.Message);
            }
            finally
            {
                connection.Close();

            }
        }

        /// <summary>
        /// Reads one row per driver, each carrying its category, from FactureOutPutKindGetAll, then
        /// regroups the rows into categories that each hold their own drivers.
        /// </summary>
        public List<DriverCategory> GetAllFactureOutputKinds()
        {
            SqlConnection connection = new SqlConnection(CurrentSettings.ConnectionString);
            List<CourierCategoryWithRelatedInfo> queryResult = new List<CourierCategoryWithRelatedInfo>();
            List<DriverCategory> result = new List<DriverCategory>();
            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
              

                SqlCommand command = new SqlCommand();
                command.CommandText = "FactureOutPutKindGetAll";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = connection;

                var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    // Columns are read by position, so this depends on the procedure's column
                    // order, and column 4 is not read. NULL in name, type, active flag or
                    // description becomes empty string, 0, false or empty string, while NULL in
                    // either id, the state or the shape throws.
                    queryResult.Add(new CourierCategoryWithRelatedInfo
                    {
                        FACTURE_OUTPUT_KIND_ID = Convert.ToInt32(reader[0]),
                        FACTURE_OUTPUT_KIND_NAME_VC = reader[1] == DBNull.Value? "" :  reader[1].ToString(),
                        FACTURE_OUTPUT_KIND_TYPE_ID = reader[2] == DBNull.Value? 0 :Convert.ToInt32 (reader[2]),
                        FACTURE_OUTPUT_ID = Convert.ToInt32(reader[3]),
                        FACTURE_OUTPUT_NAME_VC = reader[5] == DBNull.Value ? "" : reader[5].ToString(),
                        FactureOutputState = Convert.ToInt32(reader[6]),
                        TableShape = Convert.ToInt32(reader[7]),
                        IsActive = reader[8] == DBNull.Value? false : (bool)reader[8],
                        Description = reader[9] == DBNull.Value? "" : reader[9].ToString(),
                    
                    });

                }
                reader.Close();
                if (queryResult.Count > 0) //if there are some courier in the database
                {
                    //distincts kinds (can not use Distinct, because it works only for object that override the GetHasCode and Equal )
                    foreach (var item in queryResult.Select(c=> new {  c.FACTURE_OUTPUT_KIND_ID, c.FACTURE_OUTPUT_KIND_NAME_VC,c.FACTURE_OUTPUT_KIND_TYPE_ID}).Distinct())
                    {
                            //add current output kind
                            DriverCategory driverCategory = new DriverCategory();
                            // Grouping uses id, name and type together. For example, rows (kind 1,
                            // driver 10), (kind 1, driver 11) and (kind 2, driver 20) yield two
                            // categories, with kind 1 holding drivers 10 and 11. If one id arrived
                            // with two different names, two categories would share that id, each
                            // holding all of its drivers.
                            driverCategory.Id = item.FACTURE_OUTPUT_KIND_ID;
                            driverCategory.Name = item.FACTURE_OUTPUT_KIND_NAME_VC;
                            driverCategory.DriverCategoryTypeId = item.FACTURE_OUTPUT_KIND_TYPE_ID;

                        //add all of couriers list related to current kind
                        driverCategory.Drivers = ConvertToDrivers(queryResult.Where(j => j.FACTURE_OUTPUT_KIND_ID == item.FACTURE_OUTPUT_KIND_ID));
                            // Categories appear in the order in which each kind is first met in
                            // the rows.
                            result.Add(driverCategory);
                    }

                    return result;


                }
                else
                {
                    // No rows gives an empty list, never null.
                    return new List<DriverCategory>();
                }

            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                connection.Close();

            }
        }

        /// <summary>
        /// Builds one Driver per row and copies the row's kind id into DriverCategoryId. The
        /// argument is an unevaluated Where, so Count() and the loop each rescan all rows.
        /// </summary>
        private List<Driver> ConvertToDrivers(IEnumerable<CourierCategoryWithRelatedInfo> info)
        {
            // An empty group returns a new empty list.
            if(info.Count() == 0)
            {
                return new List<Driver>();
            }
            var result = new List<Driver>();
            foreach (var item in info)
            {
                result.Add(new Driver()
                {
                    Id = item.FACTURE_OUTPUT_ID,
                    DriverCategoryId = item.FACTURE_OUTPUT_KIND_ID,
                    Name = item.FACTURE_OUTPUT_NAME_VC,
                    FactureOutputState = item.FactureOutputState,
                    TableShape = item.TableShape,
                    IsActive = item.IsActive,
                    Descriptions = item.Description,
                });
            }
            return result;
           
        }

        public void UpdateFactureOutputState(int id, int factureOutputState,int factureId)
        {
            SqlConnection connection = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                SqlCommand command = new SqlCommand();
                command.CommandText = "FactureOutPutChangeOutputState";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = connection;
                command.Parameters.AddWithValue("@id", id);
                command.Parameters.AddWithValue("@status", factureOutputState);
                command.Parameters.AddWithValue("@FactureId", factureId);
                command.ExecuteNonQuery();
                return;

            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                connection.Close();

            }

        }

        /// <summary>
        /// Passes the excluded invoice ids to AssignAllInvoicesToDriver as SQL text rather than as
        /// a table. The text holds one INSERT into #notAssignFactureIds per id and goes to the
        /// procedure together with driverId.
        /// </summary>
        public void AssignAllInvoicesToDriver(int driverId,List<int> notAssignInvoiceIdListToDriver)
        {
            SqlConnection connection = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                string tempTableSql = string.Empty;

                if(notAssignInvoiceIdListToDriver.Count > 0)
                {
                    //here is filled a temp table with not assign invoices for driver
                    tempTableSql = "";
                    // For [5, 9] this builds two INSERT statements with VALUES (5) and (9). Ids
                    // appear as integer text in list order, duplicates included.
                    foreach (var item in notAssignInvoiceIdListToDriver)
                    {
                        tempTableSql += $@"
                    INSERT INTO #notAssignFactureIds
                            ( 
                              id
                            )
                    VALUES  ( 
                              {item}
                            )";
                    }
                }

                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                SqlCommand command = new SqlCommand();
                command.CommandText = "AssignAllInvoicesToDriver";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = connection;
                command.Parameters.AddWithValue("@driverId", driverId);
                // An empty list sends NULL rather than an empty string. A null list has already
                // thrown at the Count check and is rethrown as a plain Exception.
                if (notAssignInvoiceIdListToDriver.Count > 0)
                {
                    command.Parameters.AddWithValue("@tempNotAssignFactureIds", tempTableSql);
                }
                else
                {
                    command.Parameters.AddWithValue("@tempNotAssignFactureIds", DBNull.Value);
                }
                command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw new Exception(ex.Message);
            }
            finally
            {
                connection.Close();
            }
        }

        /// <summary>
        /// Sends a table id, its X and Y position and its shape code to
        /// FactureOutputUpdateShapeAndLocation.
        /// </summary>
        public void UpdateShapeAndLocation(int tableId, int locationX, int locationY, int shape)
        {
            SqlConnection connection = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (connection.State != ConnectionState.Open)
                {
                    connection.Open();
                }
                SqlCommand command = new SqlCommand();
                command.CommandText = "FactureOutputUpdateShapeAndLocation";
                command.CommandType = CommandType.StoredProcedure;
                command.Connection = connection;
                command.Parameters.AddWithValue("@tableId", tableId);
                command.Parameters.AddWithValue("@locationX", locationX);
                command.Parameters.AddWithValue("@locationY", locationY);
                command.Parameters.AddWithValue("@shape", shape);
                command.ExecuteNonQuery();
                return;

            }
            catch (Exception ex)
            {

                throw new Exception(ex.Message);
            }
            finally
            {
                connection.Close();

            }
        }

        /// <summary>
        /// The override does not call base.OnModelCreating, so any configuration BaseDbContext adds
        /// there is skipped and mapping rests on the entity classes and conventions.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
        }
    }
}
