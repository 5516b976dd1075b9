using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// Plain IRepository over introduction methods; each change saves at once.
    /// </summary>
    public interface IMemberIntroductionMethodRepository : IRepository<MemberIntroductionMethod>
    {
    }

    public class MemberIntroductionMethodRepository : Repository<MemberIntroductionMethod>, IMemberIntroductionMethodRepository
    {
        public MemberIntroductionMethodRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
