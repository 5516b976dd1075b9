/*
 * Entity contract for Reservation adding delete by id, a total count, and add and edit calls that
 * each return a Reservation.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Business.Shared
{
    public interface IReservationService : IEntityService<Reservation>
    {
        void Delete(int id);
        int GetTotalReservation();
        Reservation AddReservation(Reservation reservation);
        Reservation EditReservation(Reservation reservation);
    }
}
