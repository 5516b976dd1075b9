/*
 * Ties one control center message to one server as a job, with a nullable try count, last try date
 * and error message for its delivery attempts.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class ControlCenterJobs
    {
        public int Id { get; set; }
        public int ControlCenterServerId { get; set; }
        public int ControlCenterMessageId { get; set; }
        public Nullable<int> TryCount { get; set; }
        public Nullable<System.DateTime> LastTryDate { get; set; }
        public string ErrorMessage { get; set; }
    
        public virtual ControlCenterMessages ControlCenterMessages { get; set; }
        public virtual ControlCenterServers ControlCenterServers { get; set; }
    }
}
