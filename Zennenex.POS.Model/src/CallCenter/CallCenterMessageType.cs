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

        /// <summary>
        /// The ids of the message rows a branch queues for itself (MessageTypes).
        /// </summary>
        public const int AddFactureMessage = (int)MessageTypes.ServerFactureAdded;
        public const int EditFactureMessage = (int)MessageTypes.ServerFactureEdited;
        public const int DeleteFactureMessage = (int)MessageTypes.ServerFactureDeleted;
        public const int DeleteFactureAcceptedMessage = (int)MessageTypes.ClientDeletedFactureAccepted;

        public int Id { get; set; }
        public string Name { get; set; }

        public virtual ICollection<CallCenterIncomingMessage> CallCenterIncomingMessages { get; set; }
        public virtual ICollection<CallCenterMessage> CallCenterMessages { get; set; }
    }
}
