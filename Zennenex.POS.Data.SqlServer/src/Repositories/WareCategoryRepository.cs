using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// Adds no members to the generic IRepository&lt;WareCategory&gt;.
    /// </summary>
    public interface IWareCategoryRepository : IRepository<WareCategory>
    {
    }

    public class WareCategoryRepository : Repository<WareCategory>, IWareCategoryRepository
    {
        public WareCategoryRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
