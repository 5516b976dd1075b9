/*
 * Named lookup row; CallCenterFactureLog points to it by EventTypeId, and its log collection
 * starts empty.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public class CallCenterEventType
    {
        public CallCenterEventType()
        {
            CallCenterFactureLogs = new HashSet<CallCenterFactureLog>();
        }

        public int Id { get; set; }
        public string Name { get; set; }

        public virtual ICollection<CallCenterFactureLog> CallCenterFactureLogs { get; set; }
    }
}
