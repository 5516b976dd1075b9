/*
 * Database-first context over device, log, logging-exclusion and session tables; one constructor
 * takes a full connection string, the other uses the default lookup.
 */
namespace Zennenex.POS.Data.Model
{
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;

    public class ZennenexDbContext : DbContext
    {
        public ZennenexDbContext(string connectionString) : base(connectionString)
        {

        }
        public ZennenexDbContext() : base()
        {

        }
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            // Throwing forces the model to come from the connection string's metadata resources
            // instead of code-first conventions.
            throw new UnintentionalCodeFirstException();
        }

        public virtual DbSet<Zennenex.POS.Entity.ConnectedDevice> ConnectedDevice { get; set; }
        public virtual DbSet<Zennenex.POS.Entity.Log> Log { get; set; }
        public virtual DbSet<Zennenex.POS.Entity.LogExceptionTable> LogExceptionTable { get; set; }
        public virtual DbSet<Zennenex.POS.Entity.Session> Session { get; set; }
    }
}
