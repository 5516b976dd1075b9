/*
 * Names one call center message type and gathers both the incoming messages and the call center
 * messages that use it; the constructor starts both sets empty rather than null.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
    public partial class CallCenterMessageTypes
    {
        public CallCenterMessageTypes()
        {
            this.CallCenterIncomingMessages = new HashSet<CallCenterIncomingMessages>();
            this.CallCenterMessages = new HashSet<CallCenterMessages>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<CallCenterIncomingMessages> CallCenterIncomingMessages { get; set; }
        public virtual ICollection<CallCenterMessages> CallCenterMessages { get; set; }
    }
}
