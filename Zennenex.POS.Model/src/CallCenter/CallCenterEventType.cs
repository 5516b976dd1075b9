using System.Collections.Generic;

namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// Lookup of the event types of the order log (CallCenterEventTypes).
    /// </summary>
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
