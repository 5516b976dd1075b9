/*
 * Entity contract for ReservationCermonyType adding one parameterless call that returns the types
 * as a List.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Business.Shared
{
    public interface IReservationCermonyTypeService : IEntityService<ReservationCermonyType>
    {
        List<ReservationCermonyType> GetReservationCermonyTypes();
    }
}
