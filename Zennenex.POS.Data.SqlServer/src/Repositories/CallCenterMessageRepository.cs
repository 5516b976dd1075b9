using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// Plain IRepository over call-center messages; each change saves at once.
    /// </summary>
    public interface ICallCenterMessageRepository : IRepository<CallCenterMessage>
    {
    }

    public class CallCenterMessageRepository : Repository<CallCenterMessage>, ICallCenterMessageRepository
    {
        public CallCenterMessageRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
