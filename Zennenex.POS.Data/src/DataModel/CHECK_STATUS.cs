/*
 * Names a check status, marks whether it applies to outgoing checks, incoming checks or both, and
 * collects the checks of each kind separately.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System.Collections.Generic;
    
    public class CHECK_STATUS
    {
        public CHECK_STATUS()
        {
            this.INCOMING_CHECK = new HashSet<INCOMING_CHECK>();
            this.OUTGOING_CHECK = new HashSet<OUTGOING_CHECK>();
        }
    
        public int CHECK_STATUS_ID { get; set; }
        public string CHECK_STATUS_NAME_VC { get; set; }
        /// <summary>
        /// The two flags are independent, and nothing stops both being true or both being false.
        /// </summary>
        public bool CHECK_STATUS_IS_OUTGOING { get; set; }
        public bool CHECK_STATUS_IS_INCOMING { get; set; }
    
        public virtual ICollection<INCOMING_CHECK> INCOMING_CHECK { get; set; }
        public virtual ICollection<OUTGOING_CHECK> OUTGOING_CHECK { get; set; }
    }
}
