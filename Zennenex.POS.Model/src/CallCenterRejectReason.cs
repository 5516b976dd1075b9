/*
 * Named reject reason used by call center factures and messages; the constructor creates all three
 * collections empty.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public class CallCenterRejectReason
    {
        public CallCenterRejectReason()
        {
            CallCenterFactures = new HashSet<CallCenterFacture>();
            CallCenterFactures1 = new HashSet<CallCenterFacture>();
            CallCenterMessages = new HashSet<CallCenterMessage>();
        }

        public int Id { get; set; }
        public string Name { get; set; }

        /// <summary>
        /// CallCenterFacture refers here twice, through AddRejectReason and EditRejectReason, and
        /// that is why there are two collections of it; keep them apart when moving items.
        /// </summary>
        public virtual ICollection<CallCenterFacture> CallCenterFactures { get; set; }
        public virtual ICollection<CallCenterFacture> CallCenterFactures1 { get; set; }
        public virtual ICollection<CallCenterMessage> CallCenterMessages { get; set; }
    }
}
