/*
 * Service for ReservationContainer entities with no members of its own; GenericEntityService
 * provides the behaviour, using the repository passed through the constructor.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class ReservationContainerService : GenericEntityService<ReservationContainer, IReservationContainerRepository>, IReservationContainerService
    {
        public ReservationContainerService(IReservationContainerRepository repository) : base(repository) { }
    }
}
