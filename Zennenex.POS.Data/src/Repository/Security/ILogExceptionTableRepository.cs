using Zennenex.POS.Entity;

namespace Zennenex.POS.Data.Repository.Security
{
    /// <summary>
    /// Tables whose changes the context logger leaves out.
    /// </summary>
    public interface ILogExceptionTableRepository : Base.IRepository<LogExceptionTable>
    {
    }
}
