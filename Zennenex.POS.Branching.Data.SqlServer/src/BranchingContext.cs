/*
 * Entity Framework context for Branch rows: each new instance takes its connection string from the
 * IConnectionStringProvider resolved through the DI kernel and turns off database initialization.
 */
using System.Data.Entity;
using Zennenex.POS.Model.Branching.EntityModels;
using Zennenex.POS.Data.Context;
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.POS.Branching.Data.SqlServer
{
    public class BranchingContext : BaseDbContext
    {
        public BranchingContext()
        {
            var connString = ((IConnectionStringProvider)DIContainer.Current.Kernel.GetService(typeof(IConnectionStringProvider))).GetConnectionString();
            Database.Connection.ConnectionString = connString;

            // A null initializer keeps Entity Framework from creating or altering the database, so
            // the schema must already exist.
            Database.SetInitializer<BranchingContext>(null);
        }

        public virtual DbSet<Branch> Branches { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
        }
    }

}
