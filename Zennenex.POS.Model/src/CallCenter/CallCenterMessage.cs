using System;
using Zennenex.POS.Model.Branching.EntityModels;

namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// An outgoing message in the retry queue (CallCenterMessages); ForeignId is the row it is about.
    /// </summary>
    public class CallCenterMessage
    {
        public int Id { get; set; }
        public int MessageTypeId { get; set; }
        public int ForeignId { get; set; }
        public DateTime CreateDate { get; set; }
        /// <summary>
        /// LastTryDate is nullable, so it can stay empty until a send has been tried.
        /// </summary>
        public bool IsSentSuccessfull { get; set; }
        public int TryCount { get; set; }
        public DateTime? LastTryDate { get; set; }
        public string ErrorMessage { get; set; }
        public int? BranchId { get; set; }
        /// <summary>
        /// Both are nullable; a message that carries no rejection leaves them empty.
        /// </summary>
        public int? RejectReasonId { get; set; }
        public string RejectDescriptions { get; set; }

        public virtual Branch Branch { get; set; }
        public virtual CallCenterMessageType CallCenterMessageType { get; set; }
        public virtual CallCenterRejectReason CallCenterRejectReason { get; set; }
    }
}
