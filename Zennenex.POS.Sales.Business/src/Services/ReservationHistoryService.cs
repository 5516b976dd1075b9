/*
 * Service for ReservationHistory entities; the empty-bodied constructor hands the repository to
 * GenericEntityService, and every operation the class offers is inherited from that base.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class ReservationHistoryService : GenericEntityService<ReservationHistory, IReservationHistoryRepository>, IReservationHistoryService
    {
        public ReservationHistoryService(IReservationHistoryRepository repository) : base(repository)
        {
        }
    }
}
