/*
 * Named pending state referenced by CallCenterIncomingMessage through PendingTypeId; the
 * constructor gives it an empty collection of those messages.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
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
