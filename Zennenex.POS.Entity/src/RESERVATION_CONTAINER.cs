/*
 * Holds one ware line of a reservation: ware and menu ids with a double quantity, so fractional
 * amounts such as 0.5 fit.
 */
namespace Zennenex.POS.Entity
{
    public partial class RESERVATION_CONTAINER
    {
        public int RESERVATION_CONTAINER_ID { get; set; }
        public int RESERVATION_ID { get; set; }
        public int WARE_ID { get; set; }
        public int MENU_ID { get; set; }
        public double WARE_QUANTITY_VC { get; set; }

        public virtual RESERVATION RESERVATION { get; set; }
    }
}
