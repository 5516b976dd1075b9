/*
 * Holds a ceremony type's id and name with the RESERVATION and ReservationHistory records linked
 * to it. The constructor starts both collections empty, so items can be added without null checks.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class RESERVATION_CEREMONY_TYPE
    {
        public RESERVATION_CEREMONY_TYPE()
        {
            this.RESERVATION = new HashSet<RESERVATION>();
            this.ReservationHistory = new HashSet<ReservationHistory>();
        }

        public int RESERVATION_CEREMONY_TYPE_ID { get; set; }
        public string RESERVATION_CEREMONY_TYPE_NAME_VC { get; set; }

        public virtual ICollection<RESERVATION> RESERVATION { get; set; }
        public virtual ICollection<ReservationHistory> ReservationHistory { get; set; }
    }
}
