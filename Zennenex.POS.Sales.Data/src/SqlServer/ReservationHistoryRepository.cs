/*
 * Gives ReservationHistory entities a repository over SalesContext, with every member coming from
 * the generic base class.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class ReservationHistoryRepository : GenericEntityRepository<ReservationHistory, SalesContext>, IReservationHistoryRepository
    {
    }
}
