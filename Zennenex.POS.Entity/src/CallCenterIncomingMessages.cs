/*
 * Records a message received for a server facture, with its message type, its pending type and an
 * optional temp facture id.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class CallCenterIncomingMessages
    {
        public int Id { get; set; }
        public int ServerFactureId { get; set; }
        public int MessageTypeId { get; set; }
        public Nullable<int> TempFactureId { get; set; }
        public int PendingTypeId { get; set; }
    
        public virtual CallCenterMessageTypes CallCenterMessageTypes { get; set; }
        public virtual CallCenterPendingTypes CallCenterPendingTypes { get; set; }
    }
}
