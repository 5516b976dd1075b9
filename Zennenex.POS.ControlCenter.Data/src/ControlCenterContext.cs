/*
 * Entity Framework context for the control-center tables, whose connection string comes from the
 * IConnectionStringProvider registered in the DI kernel. The constructor replaces the base
 * connection string and turns off schema initialization, so the database must already exist.
 * OnModelCreating adds the relationships between branches, configurations, message types,
 * messages, servers and jobs. Two methods call stored procedures. DeleteControlCenterMessage goes
 * through this context's own connection. GetCustumerClubMessageIds opens a separate SqlConnection
 * built from CurrentSettings.ConnectionString, so it may reach a different database than the
 * DbSets do.
 */
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.Branching.EntityModels;
using Zennenex.POS.Model.ControlCenter.EntityModels;
using Zennenex.POS.SettingController.Business.Services;

namespace Zennenex.POS.ControlCenter.Data
{
    public class ControlCenterContext : BaseDbContext
    {
        public ControlCenterContext()
            : base()
        {
            // The provider is asked again on every construction, so each new context picks up the
            // connection string that the provider returns at that moment.
            var connectionStr = ((IConnectionStringProvider)((IServiceProvider)DIContainer.Current.Kernel)
                                           .GetService(typeof(IConnectionStringProvider)))
                                           .GetConnectionString();
            // This overwrites whatever the base constructor set, and it must run before any query
            // opens the connection.
            Database.Connection.ConnectionString = connectionStr;
            // Passing null removes the database initializer for this context type, so EF never
            // creates or alters the schema. Because the setting is static per type, calling it on
            // each construction does nothing beyond the first call.
            Database.SetInitializer<ControlCenterContext>(null);
        }

        #region DbSets

        public virtual DbSet<Branch> Branches { get; set; }

        public virtual DbSet<ControlCenterBranchConfiguration> ControlCenterBranchConfigurations { get; set; }
        public virtual DbSet<ControlCenterBranchMenu> ControlCenterBranchMenus { get; set; }
        public virtual DbSet<ControlCenterBranchRegion> ControlCenterBranchRegions { get; set; }
        public virtual DbSet<ControlCenterBranchUserGroup> ControlCenterBranchUserGroups { get; set; }
        public virtual DbSet<ControlCenterMessage> ControlCenterMessages { get; set; }
        public virtual DbSet<ControlCenterMessageType> ControlCenterMessageTypes { get; set; }
        public virtual DbSet<ControlCenterBranchItem> ControlCenterBranchItems { get; set; }
        public virtual DbSet<ControlCenterBranchExcludedWare> ControlCenterBranchExcludedWares { get; set; }
        public virtual DbSet<ControlCenterBranchUser> ControlCenterBranchUsers { get; set; }
        public virtual DbSet<ControlCenterCentralUser> ControlCenterCentralUsers { get; set; }
        public virtual DbSet<ControlCenterServer> ControlCenterServers { get; set; }
        public virtual DbSet<ControlCenterJob> ControlCenterJobs { get; set; }
        public virtual DbSet<ControlCenterBranchFoodCourtConfiguration> ControlCenterBranchFoodCourtConfigurations { get; set; }
        public virtual DbSet<ControlCenterChargeBranchStock> ControlCenterChargeBranchStocks{ get; set; }
        public virtual DbSet<ControlCenterChargeBranchStockItem> ControlCenterChargeBranchStockItem { get; set; }

        #endregion

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            #region FK

            modelBuilder.Entity<Branch>()
                .HasKey(b => b.Id);
            
            // HasRequired with WithOptional makes this a one-to-zero-or-one link. In EF6 the
            // configuration's primary key doubles as the foreign key to its Branch, so a branch
            // has at most one configuration.
            modelBuilder.Entity<ControlCenterBranchConfiguration>()
                .HasRequired(bc => bc.Branch)
                .WithOptional();

            // Cascade delete is off, so deleting a message type that still has messages is
            // rejected by the database instead of removing those messages.
            modelBuilder.Entity<ControlCenterMessageType>()
                .HasMany(e => e.ControlCenterMessages)
                .WithRequired(e => e.ControlCenterMessageType)
                .HasForeignKey(e => e.MessageTypeId)
                .WillCascadeOnDelete(false);

            // Every job needs exactly one server, found through ServerId, and the next mapping
            // also gives it exactly one message through MessageId.
            modelBuilder.Entity<ControlCenterServer>()
                .HasMany(e => e.ControlCenterJobs)
                .WithRequired(e => e.ControlCenterServer)
                .HasForeignKey(e => e.ServerId);

            modelBuilder.Entity<ControlCenterMessage>()
                .HasMany(e => e.ControlCenterJobs)
                .WithRequired(e => e.ControlCenterMessage)
                .HasForeignKey(e => e.MessageId);
        
            #endregion

        }
        /// <summary>
        /// Runs the stored procedure without parameters and does not use its result.
        /// </summary>
        public void DeleteControlCenterMessage()
        {
            var cmdText = "exec dbo.DeleteControlCenterMessage";
            Database.ExecuteSqlCommand(cmdText);
        }

        /// <summary>
        /// Returns the first column of the first row as an int, or 0 when the procedure returns no
        /// rows. The cast throws if that value is DBNull or is not an int.
        /// </summary>
        internal int GetCustumerClubMessageIds()
        {
            int output = 0;
            var cnn = new SqlConnection(CurrentSettings.ConnectionString);
            try
            {
                if (cnn.State != System.Data.ConnectionState.Open)
                    cnn.Open();

                SqlCommand manyCmd = new SqlCommand()
                {
                    CommandText = "CustomerClubFetchSendableInvoice",
                    CommandType = System.Data.CommandType.StoredProcedure,
                    Connection = cnn
                };
                SqlDataReader redManyRow = manyCmd.ExecuteReader();
                while (redManyRow.Read())
                {
                    output = (int)redManyRow[0];
                    // Leaving after the first row means any later rows are ignored.
                    break;
                }
            }
            catch (System.Exception)
            {
                throw;
            }
            finally
            {
                // Runs on success and on failure alike, so the separate connection is closed even
                // when the procedure throws.
                cnn.Close();
            }
            return output;
        }
    }
}
