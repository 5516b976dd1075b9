using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// Plain IRepository over reject reasons; every change is saved at once.
    /// </summary>
    public interface ICallCenterRejectReasonRepository : IRepository<CallCenterRejectReason>
    {
    }

    public class CallCenterRejectReasonRepository : Repository<CallCenterRejectReason>, ICallCenterRejectReasonRepository
    {
        public CallCenterRejectReasonRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
