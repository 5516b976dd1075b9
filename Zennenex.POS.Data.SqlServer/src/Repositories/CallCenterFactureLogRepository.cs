using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// Plain IRepository over the log rows; each change saves at once.
    /// </summary>
    public interface ICallCenterFactureLogRepository : IRepository<CallCenterFactureLog>
    {
    }

    public class CallCenterFactureLogRepository : Repository<CallCenterFactureLog>, ICallCenterFactureLogRepository
    {
        public CallCenterFactureLogRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
