using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    public interface IRegionRepository : IRepository<Region>
    {
    }

    public class RegionRepository : Repository<Region>, IRegionRepository
    {
        public RegionRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
