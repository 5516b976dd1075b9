using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// Adds no members to the generic IRepository&lt;Ware&gt;.
    /// </summary>
    public interface IWareRepository : IRepository<Ware>
    {
    }

    public class WareRepository : Repository<Ware>, IWareRepository
    {
        public WareRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
