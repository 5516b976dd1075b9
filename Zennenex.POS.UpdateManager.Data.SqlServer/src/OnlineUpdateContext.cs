/*
 * Entity Framework context for the upgrade log table that, on construction, sets its connection
 * string from a provider resolved through the dependency injection container and turns off lazy
 * loading.
 */
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.OnlineUpdate;

namespace Zennenex.POS.UpdateManager.Data.SqlServer
{
    using Zennenex.Infrastructure.DependencyInjection;
    using Zennenex.Infrastructure.Data;
    using System.Data.Entity;

    public class OnlineUpdateContext : BaseDbContext
    {
        #region Constructor

        public OnlineUpdateContext()
            : base()
        {
            var connectionStringProvider = DIContainer.Current.Kernel.GetService(typeof(IConnectionStringProvider)) as IConnectionStringProvider;
            var connectionString = connectionStringProvider.GetConnectionString();
            this.Database.Connection.ConnectionString = connectionString;

            // A null initializer stops Entity Framework from creating or migrating the database,
            // so the schema must already exist.
            Database.SetInitializer<OnlineUpdateContext>(null);
            Configuration.LazyLoadingEnabled = false;
        }

        #endregion

        public DbSet<UpgradeLog> UpgradeLogs { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
        }
    }
}
