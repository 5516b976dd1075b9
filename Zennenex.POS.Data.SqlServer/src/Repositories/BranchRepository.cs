using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// Plain IRepository over branches; each change saves at once.
    /// </summary>
    public interface IBranchRepository : IRepository<Branch>
    {
    }

    public class BranchRepository : Repository<Branch>, IBranchRepository
    {
        public BranchRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
