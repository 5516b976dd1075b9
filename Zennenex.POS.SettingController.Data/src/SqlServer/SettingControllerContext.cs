/*
 * Entity Framework context for Setting rows that takes its connection string from the dependency
 * container and runs two raw SQL reads.
 */
using System;
using System.Data.Entity;
using System.Linq;
using Zennenex.POS.Model.SettingController.EntityModels;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.POS.SettingController.Data.SqlServer
{
    public class SettingControllerContext : DbContext
    {
        public SettingControllerContext()
        {
            // This runs on every construction, so IConnectionStringProvider must already be bound
            // before any context is created.
            string connectionString = ((IConnectionStringProvider)((IServiceProvider)DIContainer.Current.Kernel).GetService(typeof(IConnectionStringProvider))).GetConnectionString();
            this.Database.Connection.ConnectionString = connectionString;
            // A null initializer stops Entity Framework from creating or changing the schema, so
            // the database must already exist.
            Database.SetInitializer<SettingControllerContext>(null);
        }

        #region Public Properties

        public virtual DbSet<Setting> Settings { get; set; }
        #endregion
        #region Public Methods

        public virtual string GetDatabaseVersion()
        {
            // Returns the first row's value, or null when the VERSION table has no rows.
            return (Database.SqlQuery<string>("SELECT * FROM [VERSION]")).FirstOrDefault();
        }


		public int GetActiveFinancialYearId()
        {
            string storeProceduresName = "exec dbo.AccountingGetActiveFinancialYearId";
            // Returns 0 when the procedure yields no rows.
            return (Database.SqlQuery<int>(storeProceduresName)).FirstOrDefault();
        }
        #endregion
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
        }
    }
}
