/*
 * Call center message keyed by ServerFactureId, with required message and pending type ids and an
 * optional TempFactureId; only that id may be null.
 */
namespace Zennenex.POS.Model
{
    public class CallCenterIncomingMessage
    {
        public int Id { get; set; }
        public int ServerFactureId { get; set; }
        public int MessageTypeId { get; set; }
        public int? TempFactureId { get; set; }
        public int PendingTypeId { get; set; }

        public virtual CallCenterMessageType MessageType { get; set; }
        public virtual CallCenterPendingType PendingType { get; set; }
    }
}
