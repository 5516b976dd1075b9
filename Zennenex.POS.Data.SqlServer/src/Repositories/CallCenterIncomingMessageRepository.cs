using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// Plain IRepository over incoming messages; every change is saved at once.
    /// </summary>
    public interface ICallCenterIncomingMessageRepository : IRepository<CallCenterIncomingMessage>
    {
    }

    public class CallCenterIncomingMessageRepository : Repository<CallCenterIncomingMessage>, ICallCenterIncomingMessageRepository
    {
        public CallCenterIncomingMessageRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
