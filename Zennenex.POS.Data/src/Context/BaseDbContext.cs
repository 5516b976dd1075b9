using System.Data.Entity;
using System.Threading.Tasks;
using Zennenex.POS.Data.ContextLogger;
using Zennenex.POS.Entity;

namespace Zennenex.POS.Data.Context
{
    /// <summary>
    /// Base of the point-of-sale contexts. ConsoleSession is the session of the console that runs
    /// this process; while LoggingData is on, every save first writes its pending changes to the
    /// Log table through the ContextLogger.
    /// </summary>
    public class BaseDbContext : DbContext
    {
        public static Session ConsoleSession { get; set; }

        public bool LoggingData { get; set; }

        public BaseDbContext()
            : base()
        {
        }

        public BaseDbContext(string nameOrConnectionString)
            : base(nameOrConnectionString)
        {
        }

        public override int SaveChanges()
        {
            if (LoggingData)
                ((IContextLogger)new ContextLogger.ContextLogger()).Log(this);
            return base.SaveChanges();
        }

        public override Task<int> SaveChangesAsync()
        {
            if (LoggingData)
                ((IContextLogger)new ContextLogger.ContextLogger()).Log(this);
            return base.SaveChangesAsync();
        }
    }
}
