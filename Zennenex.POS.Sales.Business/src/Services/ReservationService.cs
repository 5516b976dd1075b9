/*
 * Service for Reservation entities on GenericEntityService that adds delete, count, add and edit
 * operations, each a single call on the base's _repository with no work in between.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class ReservationService : GenericEntityService<Reservation, IReservationRepository>, IReservationService
    {
        public ReservationService(IReservationRepository repository) : base(repository) { }

        /// <summary>
        /// Deletion by id goes straight to the repository; the add and edit methods below likewise
        /// return whatever Reservation the repository hands back.
        /// </summary>
        public void Delete(int id)
        {
            _repository.Delete(id);
        }

        public int GetTotalReservation()
        {
            return _repository.GetTotalReservation();
        }

        public Reservation AddReservation(Reservation reservation)
        {
            return _repository.AddReservation(reservation);
        }

        public Reservation EditReservation(Reservation reservation)
        {
            return _repository.EditReservation(reservation);
        }
    }
}
