/*
 * Service for ReservationItemHistory entities that only wires its repository into
 * GenericEntityService; there is no extra logic, so changes to behaviour belong in the base or
 * repository.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class ReservationItemHistoryService : GenericEntityService<ReservationItemHistory, IReservationItemHistoryRepository>, IReservationItemHistoryService
    {
        public ReservationItemHistoryService(IReservationItemHistoryRepository repository)
            : base(repository)
        {
        }
    }
}
