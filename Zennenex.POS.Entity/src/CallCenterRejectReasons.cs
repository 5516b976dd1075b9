/*
 * Names one reject reason and holds the facture statuses and messages that cite it. Statuses
 * appear twice, as CallCenterFactureStatuses and CallCenterFactureStatuses1, matching the two
 * reason references a status row carries. The constructor starts all three collections empty.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
    public partial class CallCenterRejectReasons
    {
        public CallCenterRejectReasons()
        {
            this.CallCenterFactureStatuses = new HashSet<CallCenterFactureStatuses>();
            this.CallCenterFactureStatuses1 = new HashSet<CallCenterFactureStatuses>();
            this.CallCenterMessages = new HashSet<CallCenterMessages>();
        }
    
        public int Id { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<CallCenterFactureStatuses> CallCenterFactureStatuses { get; set; }
        public virtual ICollection<CallCenterFactureStatuses> CallCenterFactureStatuses1 { get; set; }
        public virtual ICollection<CallCenterMessages> CallCenterMessages { get; set; }
    }
}
