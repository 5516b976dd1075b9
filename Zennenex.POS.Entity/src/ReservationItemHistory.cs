/*
 * Holds one ware line of a ReservationHistory entry: ware and menu ids with a double quantity such
 * as 1.5.
 */
namespace Zennenex.POS.Entity
{
    public partial class ReservationItemHistory
    {
        public int Id { get; set; }
        public int ReservationHistoryId { get; set; }
        public int WareId { get; set; }
        public int MenuId { get; set; }
        public double Quantity { get; set; }

        public virtual ReservationHistory ReservationHistory { get; set; }
    }
}
