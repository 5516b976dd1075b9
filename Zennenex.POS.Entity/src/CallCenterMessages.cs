/*
 * Holds one call center message about a foreign record, with its type, creation date, send result
 * and retry state, plus an optional branch and rejection reason with a description.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class CallCenterMessages
    {
        public int Id { get; set; }
        public int MessageTypeId { get; set; }
        public int ForeignId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public bool IsSentSuccessfull { get; set; }
        /// <summary>
        /// TryCount, LastTryDate and ErrorMessage record retry attempts; on a new instance TryCount
        /// is zero and IsSentSuccessfull is false.
        /// </summary>
        public int TryCount { get; set; }
        public Nullable<System.DateTime> LastTryDate { get; set; }
        public string ErrorMessage { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> RejectReasonId { get; set; }
        public string RejectDescriptions { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual CallCenterMessageTypes CallCenterMessageTypes { get; set; }
        public virtual CallCenterRejectReasons CallCenterRejectReasons { get; set; }
    }
}
