/*
 * Entity mapped to ReservationItemHistory: one ware, menu and quantity row inside a
 * ReservationHistory. ReservationHistoryId is its foreign key through the naming convention.
 */
namespace Zennenex.POS.Model.Sales.EntityModels
{
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("ReservationItemHistory")]
    public class ReservationItemHistory
    {
        public int Id { get; set; }

        public int ReservationHistoryId { get; set; }

        public int WareId { get; set; }

        public int MenuId { get; set; }

        public double Quantity { get; set; }

        public virtual ReservationHistory ReservationHistory { get; set; }
    }
}
