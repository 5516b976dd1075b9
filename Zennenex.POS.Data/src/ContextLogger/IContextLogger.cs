/*
 * Contract for logging the pending changes tracked by a DbContext.
 */
namespace Zennenex.POS.Data.ContextLogger
{
    public interface IContextLogger
    {
        void Log(System.Data.Entity.DbContext context);
    }
}
