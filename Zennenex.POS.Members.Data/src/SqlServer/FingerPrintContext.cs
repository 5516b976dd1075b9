/*
 * Entity Framework context that exposes the FingerPrint set, using the connection string returned
 * by the container's connection string provider at construction.
 */
namespace Zennenex.POS.Members.Data.SqlServer
{
    using Zennenex.Infrastructure.DependencyInjection;
    using Zennenex.Infrastructure.Data;
    using Zennenex.POS.Model.Members.EntityModels;
    using System.Data.Entity;

    public class FingerPrintContext : DbContext
    {
        public FingerPrintContext()
        {
            string connection = ((IConnectionStringProvider)DIContainer.Current.Kernel.GetService(typeof(IConnectionStringProvider))).GetConnectionString();
            this.Database.Connection.ConnectionString = connection;
            // Passing null turns off Entity Framework database initialization for this context
            // type, so the schema must already exist.
            Database.SetInitializer<FingerPrintContext>(null);
        }

        public virtual DbSet<FingerPrint> FingerPrint { get; set; }

    }
}
