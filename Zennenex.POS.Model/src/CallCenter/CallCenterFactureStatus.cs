using System;
using Zennenex.POS.Model.Branching.EntityModels;

namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// One order at one branch through its add, edit and delete stages (CallCenterFactureStatuses).
    /// </summary>
    public class CallCenterFactureStatus
    {
        /// <summary>
        /// Each stage is a flag paired with a nullable date; a rejection also records a reason id
        /// and text.
        /// </summary>
        public int Id { get; set; }
        public int FactureId { get; set; }
        public int BranchId { get; set; }
        public DateTime AddDate { get; set; }
        public bool IsAddSent { get; set; }
        public DateTime? AddSendDate { get; set; }
        public bool IsAddAccepted { get; set; }
        public DateTime? AddAcceptDate { get; set; }
        public bool IsAddRejected { get; set; }
        public DateTime? AddRejectDate { get; set; }
        /// <summary>
        /// Add and edit reasons both point to CallCenterRejectReason, which is why that class holds
        /// two status collections.
        /// </summary>
        public int? AddRejectReasonId { get; set; }
        public string AddRejectDescription { get; set; }
        public bool IsEdited { get; set; }
        public DateTime? EditDate { get; set; }
        public bool IsEditSent { get; set; }
        public DateTime? EditSendDate { get; set; }
        public bool IsEditAccepted { get; set; }
        public DateTime? EditAcceptDate { get; set; }
        public bool IsEditRejected { get; set; }
        public DateTime? EditRejectDate { get; set; }
        public int? EditRejectReasonId { get; set; }
        public string EditRejectDescription { get; set; }
        /// <summary>
        /// Unlike add and edit, the delete stage has no rejected flag, reason or text.
        /// </summary>
        public bool IsDeleted { get; set; }
        public DateTime? DeleteDate { get; set; }
        public bool IsDeleteSent { get; set; }
        public DateTime? DeleteSendDate { get; set; }
        public bool IsDeleteAccepted { get; set; }
        public DateTime? DeleteAcceptDate { get; set; }
        /// <summary>
        /// The delivered and paid-off pairs also exist on CallCenterFacture itself.
        /// </summary>
        public bool IsDelivered { get; set; }
        public DateTime? DeliverDate { get; set; }
        public bool IsPaidOff { get; set; }
        public DateTime? PayoffDate { get; set; }

        public virtual Branch Branch { get; set; }
        public virtual CallCenterFacture CallCenterFacture { get; set; }
        public virtual CallCenterRejectReason AddRejectReason { get; set; }
        public virtual CallCenterRejectReason EditRejectReason { get; set; }
    }
}
