/*
 * Data-access contract for Reservation entities. It adds delete by id, a total count, and add and
 * edit calls that return a Reservation.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Data.Shared
{
    public interface IReservationRepository : IEntityRepository<Reservation>
    {
        void Delete(int id);
        int GetTotalReservation();
        Reservation AddReservation(Reservation reservation);
        Reservation EditReservation(Reservation reservation);
    }
}
