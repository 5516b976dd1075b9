/*
 * Named message kind; CallCenterMessage and CallCenterIncomingMessage each reference it by
 * MessageTypeId, and the constructor starts both collections of them empty.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public class CallCenterMessageType
    {
        public CallCenterMessageType()
        {
            Messages = new HashSet<CallCenterMessage>();
            IncomingMessages = new HashSet<CallCenterIncomingMessage>();
        }

        public int Id { get; set; }
        public string Name { get; set; }

        public virtual ICollection<CallCenterMessage> Messages { get; set; }
        public virtual ICollection<CallCenterIncomingMessage> IncomingMessages { get; set; }
    }
}
