/*
 * Describes one check status with flags for whether it applies to outgoing checks, incoming checks
 * or both, and holds the incoming and outgoing checks that refer to it.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
    public partial class CHECK_STATUS
    {
        public CHECK_STATUS()
        {
            // Both collections start as empty sets, so a new status can take checks at once.
            this.INCOMING_CHECK = new HashSet<INCOMING_CHECK>();
            this.OUTGOING_CHECK = new HashSet<OUTGOING_CHECK>();
        }
    
        public int CHECK_STATUS_ID { get; set; }
        public string CHECK_STATUS_NAME_VC { get; set; }
        public bool CHECK_STATUS_IS_OUTGOING { get; set; }
        public bool CHECK_STATUS_IS_INCOMING { get; set; }
    
        public virtual ICollection<INCOMING_CHECK> INCOMING_CHECK { get; set; }
        public virtual ICollection<OUTGOING_CHECK> OUTGOING_CHECK { get; set; }
    }
}
