using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// Plain IRepository over member kinds; each change saves at once.
    /// </summary>
    public interface IMemberKindRepository : IRepository<MemberKind>
    {
    }

    public class MemberKindRepository : Repository<MemberKind>, IMemberKindRepository
    {
        public MemberKindRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
