/*
 * Holds one control center message about a foreign record for an optional branch, with its type,
 * creation date, send result and retry state, and the per-server jobs that refer to it.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class ControlCenterMessages
    {
        public ControlCenterMessages()
        {
            this.ControlCenterJobs = new HashSet<ControlCenterJobs>();
        }
    
        public int Id { get; set; }
        public Nullable<int> BranchId { get; set; }
        public int MessageTypeId { get; set; }
        public int ForeignId { get; set; }
        public System.DateTime CreateDate { get; set; }
        public bool IsSentSuccessfull { get; set; }
        /// <summary>
        /// TryCount here is a plain int that starts at zero, while each job keeps its own nullable
        /// count.
        /// </summary>
        public int TryCount { get; set; }
        public Nullable<System.DateTime> LastTryDate { get; set; }
        public string ErrorMessage { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual ICollection<ControlCenterJobs> ControlCenterJobs { get; set; }
        public virtual ControlCenterMessageTypes ControlCenterMessageTypes { get; set; }
    }
}
