using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    public interface IMemberRepository : IRepository<Member>
    {
    }

    public class MemberRepository : Repository<Member>, IMemberRepository
    {
        public MemberRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
