/*
 * Call center message that refers to another record by ForeignId, with its kind given by
 * MessageTypeId; the branch and reject reason are optional.
 */
using System;

namespace Zennenex.POS.Model
{
    public class CallCenterMessage
    {
        public int Id { get; set; }
        public int MessageTypeId { get; set; }
        public int ForeignId { get; set; }
        public DateTime CreateDate { get; set; }
        public bool IsSentSuccessfull { get; set; }
        /// <summary>
        /// TryCount, LastTryDate, ErrorMessage and IsSentSuccessfull hold send-attempt state; this
        /// class neither increments the count nor caps retries.
        /// </summary>
        public int TryCount { get; set; }
        public DateTime? LastTryDate { get; set; }
        public string ErrorMessage { get; set; }
        public int? BranchId { get; set; }
        public int? RejectReasonId { get; set; }
        public string RejectDescriptions { get; set; }

        public virtual CallCenterMessageType MessageType { get; set; }
        public virtual Branch Branch { get; set; }
        public virtual CallCenterRejectReason RejectReason { get; set; }
    }
}
