/*
 * Tracks one message for an item request: its type, creation time, retry count, last try time,
 * error text and a success flag.
 */
using System;

namespace Zennenex.POS.Entity
{
    public partial class ItemRequestMessages
    {
        public int Id { get; set; }
        public int MessageTypeId { get; set; }
        public int ItemRequestId { get; set; }
        public System.DateTime CreateDate { get; set; }
        /// <summary>
        /// Starts at 0. On a new instance LastTryDate is null and IsSentSuccessfull is false, and
        /// nothing here updates them together.
        /// </summary>
        public int TryCount { get; set; }
        public Nullable<System.DateTime> LastTryDate { get; set; }
        public string ErrorMessage { get; set; }
        public bool IsSentSuccessfull { get; set; }
    
        public virtual ItemRequestMessageTypes ItemRequestMessageTypes { get; set; }
        public virtual ItemRequests ItemRequests { get; set; }
    }
}
