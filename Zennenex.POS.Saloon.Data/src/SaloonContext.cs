/*
 * Entity Framework context for the saloon entities: it takes its connection string from the DI
 * container, and two methods run stored procedures that replace or read a table's token GUID.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Model.Saloon.EntityModels;
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;

namespace Zennenex.POS.Saloon.Data
{
    public class SaloonContext : BaseDbContext
    {
        public SaloonContext() : base()
        {
            var connectionStringProvider = ((IServiceProvider)DIContainer.Current.Kernel).GetService(typeof(IConnectionStringProvider)) as IConnectionStringProvider;
            var connection = connectionStringProvider.GetConnectionString();
            this.Database.Connection.ConnectionString = connection;
            // A null initializer makes Entity Framework skip creating or checking the database
            // schema for this context.
            Database.SetInitializer<SaloonContext>(null);
            // With lazy loading off, navigation properties stay unloaded unless a query includes
            // them explicitly.
            this.Configuration.LazyLoadingEnabled = false;
        }

        public virtual DbSet<Garcon> Garcons { get; set; }
        public virtual DbSet<GarconTable> GarconTables { get; set; }
        public virtual DbSet<Table> Tables { get; set; }
        public virtual DbSet<TableCategory> TableCategories { get; set; }
        public virtual DbSet<Pager> Pagers { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
        }

        public Guid ChangeTableToken(int tableID)
        {
            var param = new SqlParameter("tableId ", tableID);
            // For a non-nullable Guid, FirstOrDefault returns Guid.Empty when the procedure yields
            // no row.
            return Database.SqlQuery<Guid>("exec dbo.TableChangeToken @tableId", param).FirstOrDefault();
        }

        public Guid? GetTableToken(int tableID)
        {
            var param = new SqlParameter("tableId ", tableID);
            // Nullable element type, so a missing row comes back as null instead of Guid.Empty.
            return Database.SqlQuery<Guid?>("exec dbo.TableGetToken @tableId", param).FirstOrDefault();
        }
    }
}
