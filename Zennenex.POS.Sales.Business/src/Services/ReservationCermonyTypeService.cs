/*
 * Service for ReservationCermonyType entities on GenericEntityService that adds one list query,
 * answered directly by the repository.
 */
using System.Collections.Generic;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class ReservationCermonyTypeService : GenericEntityService<ReservationCermonyType, IReservationCermonyTypeRepository>, IReservationCermonyTypeService
    {
        public ReservationCermonyTypeService(IReservationCermonyTypeRepository repository) : base(repository)
        {
        }

        /// <summary>
        /// Returns the repository's list as is, with no filtering, sorting or caching here.
        /// </summary>
        public List<ReservationCermonyType> GetReservationCermonyTypes()
        {
            return _repository.GetReservationCermonyTypes();
        }
    }
}
