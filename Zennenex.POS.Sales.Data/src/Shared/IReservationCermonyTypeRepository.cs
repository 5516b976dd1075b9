/*
 * Data-access contract for ReservationCermonyType entities. It adds one call that returns them as
 * a list.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Data.Shared
{
    public interface IReservationCermonyTypeRepository : IEntityRepository<ReservationCermonyType>
    {
        List<ReservationCermonyType> GetReservationCermonyTypes();
    }
}
