using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// Why a branch rejected an order (CallCenterRejectReasons); statuses point here twice, for the
    /// add and the edit rejection.
    /// </summary>
    public class CallCenterRejectReason : IEquatable<CallCenterRejectReason>
    {
        public CallCenterRejectReason()
        {
            CallCenterFactureStatuses = new HashSet<CallCenterFactureStatus>();
            // There is one status collection for each of the two CallCenterFactureStatus
            // references: AddRejectReason and EditRejectReason.
            CallCenterFactureStatuses1 = new HashSet<CallCenterFactureStatus>();
            CallCenterMessages = new HashSet<CallCenterMessage>();
        }

        public int Id { get; set; }
        public string Name { get; set; }

        public virtual ICollection<CallCenterFactureStatus> CallCenterFactureStatuses { get; set; }
        public virtual ICollection<CallCenterFactureStatus> CallCenterFactureStatuses1 { get; set; }
        public virtual ICollection<CallCenterMessage> CallCenterMessages { get; set; }

        /// <summary>
        /// Equal when the Ids match; null is never equal.
        /// </summary>
        public bool Equals(CallCenterRejectReason other)
        {
            return other != null && Id == other.Id;
        }
    }
}
