/*
 * Waiter lookups that run through a unit of work bound to the caller's session. Each method opens
 * its own unit of work, reads from the waiter repository and disposes the unit of work on return.
 * None of them saves.
 */
using System.Collections.Generic;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;

namespace Zennenex.POS.NewBusiness.Sale
{
    public class WaiterService : BaseService<FACTURE_INCHARGE>, IWaiterService
    {
        public FACTURE_INCHARGE GetWaiterById(Session session, int waiterId)
        {
            using (var unitOfWork = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                return unitOfWork.Waiter.GetWaiterById(waiterId);
            }
        }
        
        public FACTURE_INCHARGE GetWaiterByUserId(Session session, int userId)
        {
            using (var unitOfWork = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                return unitOfWork.Waiter.GetWaiterByUserId(userId);
            }
        }

        public IEnumerable<FACTURE_INCHARGE> GetAllWaiter(Session session)
        {
            using (var unitOfWork = Controller.GetService<IUnitOfWork>().SetSession(session))
            {
                // GetMany is called with no filter, so every waiter is returned.
                return unitOfWork.Waiter.GetMany();
            }
        }
    }
}
