using System.Collections.Generic;
using Zennenex.POS.Entity;
using Zennenex.POS.NewBusiness.BaseBusiness;

namespace Zennenex.POS.NewBusiness.Sale
{
    public interface IWaiterService : IBaseService<FACTURE_INCHARGE>
    {
        FACTURE_INCHARGE GetWaiterById(Session session, int waiterId);
        /// <summary>
        /// The implementation looks the user id up as a waiter id.
        /// </summary>
        FACTURE_INCHARGE GetWaiterByUserId(Session session, int userId);
        IEnumerable<FACTURE_INCHARGE> GetAllWaiter(Session session);
    }
}
