/*
 * Serves ReservationCermonyType entities over SalesContext and adds a query that returns all of
 * them as a list from the context.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class ReservationCermonyTypeRepository : GenericEntityRepository<ReservationCermonyType, SalesContext>, IReservationCermonyTypeRepository
    {
        public List<ReservationCermonyType> GetReservationCermonyTypes()
        {
            // The list is returned from inside the using block, so the context is disposed only
            // after GetReservationCermonyTypes has produced it.
            using (var context = Context)
            {
                return context.GetReservationCermonyTypes();
            }
        }
    }
}
