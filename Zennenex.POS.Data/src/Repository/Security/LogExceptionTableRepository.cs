/*
 * Gives LogExceptionTable rows the base repository operations and adds no queries of its own.
 */
using Zennenex.POS.Data.Context;
using Zennenex.POS.Entity;

namespace Zennenex.POS.Data.Repository.Security
{
    public class LogExceptionTableRepository : Base.Repository <LogExceptionTable>,ILogExceptionTableRepository
    {
        public LogExceptionTableRepository(ZennenexDbContext context) : base(context)
        {
        }
    }
}
