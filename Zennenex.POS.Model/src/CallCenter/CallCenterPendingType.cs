using System.Collections.Generic;

namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// Lookup of the pending states of an incoming message (CallCenterPendingTypes).
    /// </summary>
    public class CallCenterPendingType
    {
        public CallCenterPendingType()
        {
            CallCenterIncomingMessages = new HashSet<CallCenterIncomingMessage>();
        }

        public int Id { get; set; }
        public string Name { get; set; }

        public virtual ICollection<CallCenterIncomingMessage> CallCenterIncomingMessages { get; set; }
    }
}
