using System;
using Zennenex.POS.Model.Branching.EntityModels;

namespace Zennenex.POS.Model.CallCenter
{
    /// <summary>
    /// One event in an order's history at a branch (CallCenterFactureLogs).
    /// </summary>
    public class CallCenterFactureLog
    {
        public int Id { get; set; }
        public int FactureId { get; set; }
        /// <summary>
        /// Holds a CallCenterEventType id; the CallCenterEventTypes and CallCenterLogEventType
        /// enums give the values.
        /// </summary>
        public int EventTypeId { get; set; }
        public DateTime Date { get; set; }
        /// <summary>
        /// Required here, unlike the order's own BranchId, so every log entry names a branch.
        /// </summary>
        public int BranchId { get; set; }
        public string Descriptions { get; set; }

        public virtual Branch Branch { get; set; }
        public virtual CallCenterEventType CallCenterEventType { get; set; }
        public virtual CallCenterFacture CallCenterFacture { get; set; }
    }
}
