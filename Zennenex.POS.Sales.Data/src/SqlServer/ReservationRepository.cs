/*
 * Serves Reservation entities over SalesContext and routes delete, count, add and edit through
 * named context methods. Each method takes a context from Context, makes exactly one call and
 * disposes that context when its using block exits, even if the call throws.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class ReservationRepository : GenericEntityRepository<Reservation, SalesContext>, IReservationRepository
    {
        public void Delete(int id)
        {
            using (var context = Context)
            {
                context.DeleteReservation(id);
            }
        }

        /// <summary>
        /// Returns the count computed by the context's GetTotalReservation.
        /// </summary>
        public int GetTotalReservation()
        {
            using (var context = Context)
            {
                return context.GetTotalReservation();
            }
        }

        /// <summary>
        /// Returns the entity that the context's AddReservation hands back, which need not be the
        /// instance passed in.
        /// </summary>
        public Reservation AddReservation(Reservation reservation)
        {
            using (var context = Context)
            {
                return context.AddReservation(reservation);
            }
        }

        public Reservation EditReservation(Reservation reservation)
        {
            using (var context = Context)
            {
                return context.EditReservation(reservation);
            }
        }
    }
}
