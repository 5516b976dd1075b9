using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    public interface IDiscountGroupRepository : IRepository<DiscountGroup>
    {
    }

    public class DiscountGroupRepository : Repository<DiscountGroup>, IDiscountGroupRepository
    {
        public DiscountGroupRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
