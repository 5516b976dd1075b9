namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// A message received from the call center (CallCenterIncomingMessages); TempFactureId is the
    /// local temp invoice made for it.
    /// </summary>
    public class CallCenterIncomingMessage
    {
        public int Id { get; set; }
        public int ServerFactureId { get; set; }
        public int MessageTypeId { get; set; }
        public int? TempFactureId { get; set; }
        public int PendingTypeId { get; set; }

        public virtual CallCenterMessageType CallCenterMessageType { get; set; }
        public virtual CallCenterPendingType CallCenterPendingType { get; set; }
    }
}
