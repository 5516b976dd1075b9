/*
 * Entity Framework context for the three temp-facture entity sets, taking its connection string
 * from a provider resolved in the DI kernel.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.TempFactures.Model;
using System.Data.Entity;

namespace Zennenex.POS.TempFactures.Data.SqlServer
{
    public class TempFactureContext : DbContext
    {
        public TempFactureContext()
        {
            string connectionString =
                ((IConnectionStringProvider)DIContainer.Current.Kernel.GetService(typeof(IConnectionStringProvider))).GetConnectionString();
            // This runs on each construction, so every context instance uses whatever the provider
            // returns at that moment.
            this.Database.Connection.ConnectionString = connectionString;

            // Turns off EF database initialization for this context, so the schema is never
            // created or migrated here and must already exist.
            Database.SetInitializer<TempFactureContext>(null);
        }

        public virtual DbSet<TempFactureContainerDescription> TempFactureContainerDescriptions { get; set; }
        public virtual DbSet<TempFactureContainer> TempFactureContainers { get; set; }
        public virtual DbSet<TempFacture> TempFactures { get; set; }

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
        }
    }
}
