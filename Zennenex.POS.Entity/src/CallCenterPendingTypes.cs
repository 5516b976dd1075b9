/*
 * Names one pending type and collects the incoming messages that carry it; the constructor makes
 * that collection an empty set, so it is not null on a new instance.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
    public partial class CallCenterPendingTypes
    {
        public CallCenterPendingTypes()
        {
            this.CallCenterIncomingMessages = new HashSet<CallCenterIncomingMessages>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<CallCenterIncomingMessages> CallCenterIncomingMessages { get; set; }
    }
}
