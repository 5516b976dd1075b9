/*
 * Tracks one call center facture at one branch through add, edit and delete steps. Each step has
 * sent and accepted stages, and add and edit also have a rejected stage, followed by delivery and
 * payoff. Every stage pairs a non-nullable bool with a nullable date, and add and edit rejections
 * carry a reason id and a description. The two rejection reasons point at the reject reasons type
 * through two separate references.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class CallCenterFactureStatuses
    {
        public int Id { get; set; }
        public int FactureId { get; set; }
        public int BranchId { get; set; }
        public System.DateTime AddDate { get; set; }
        /// <summary>
        /// On a new instance every bool is false and every date null; nothing here sets one when
        /// the other changes, so a flag and its date agree only when the caller sets both.
        /// </summary>
        public bool IsAddSent { get; set; }
        public Nullable<System.DateTime> AddSendDate { get; set; }
        public bool IsAddAccepted { get; set; }
        public Nullable<System.DateTime> AddAcceptDate { get; set; }
        public bool IsAddRejected { get; set; }
        public Nullable<System.DateTime> AddRejectDate { get; set; }
        public Nullable<int> AddRejectReasonId { get; set; }
        public string AddRejectDescription { get; set; }
        public bool IsEdited { get; set; }
        public Nullable<System.DateTime> EditDate { get; set; }
        public bool IsEditSent { get; set; }
        public Nullable<System.DateTime> EditSendDate { get; set; }
        public bool IsEditAccepted { get; set; }
        public Nullable<System.DateTime> EditAcceptDate { get; set; }
        public bool IsEditRejected { get; set; }
        public Nullable<System.DateTime> EditRejectDate { get; set; }
        public Nullable<int> EditRejectReasonId { get; set; }
        public string EditRejectDescription { get; set; }
        public bool IsDeleted { get; set; }
        public Nullable<System.DateTime> DeleteDate { get; set; }
        /// <summary>
        /// The delete step has no rejected stage and no reason fields, unlike add and edit.
        /// </summary>
        public bool IsDeleteSent { get; set; }
        public Nullable<System.DateTime> DeleteSendDate { get; set; }
        public bool IsDeleteAccepted { get; set; }
        public Nullable<System.DateTime> DeleteAcceptDate { get; set; }
        public bool IsDelivered { get; set; }
        public Nullable<System.DateTime> DeliverDate { get; set; }
        public bool IsPaidOff { get; set; }
        public Nullable<System.DateTime> PayoffDate { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual CallCenterFactures CallCenterFactures { get; set; }
        public virtual CallCenterRejectReasons CallCenterRejectReasons { get; set; }
        public virtual CallCenterRejectReasons CallCenterRejectReasons1 { get; set; }
    }
}
