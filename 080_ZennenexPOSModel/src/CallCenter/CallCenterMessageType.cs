using System.Collections.Generic;

namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// Lookup of the message types (CallCenterMessageTypes).
    /// </summary>
    public class CallCenterMessageType
    {
        public CallCenterMessageType()
        {
            CallCenterIncomingMessages = new HashSet<CallCenterIncomingMessage>();
            CallCenterMessages = new HashSet<CallCenterMessage>();
        }

        public int Id { get; set; }
        public string Name { get; set; }

        public virtual ICollection<CallCenterIncomingMessage> CallCenterIncomingMessages { get; set; }
        public virtual ICollection<CallCenterMessage> CallCenterMessages { get; set; }
    }
}
