using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// Plain IRepository over call-center invoices; each change saves at once.
    /// </summary>
    public interface ICallCenterFactureRepository : IRepository<CallCenterFacture>
    {
    }

    public class CallCenterFactureRepository : Repository<CallCenterFacture>, ICallCenterFactureRepository
    {
        public CallCenterFactureRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }
    }
}
