/*
 * Holds an id, a name and a description, plus a KITCHEN_MONITOR_STEP collection that the
 * constructor starts as an empty HashSet.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class KITCHEN_MONITOR
    {
        public KITCHEN_MONITOR()
        {
            this.KITCHEN_MONITOR_STEP = new HashSet<KITCHEN_MONITOR_STEP>();
        }

        public int KITCHEN_MONITOR_ID { get; set; }
        public string KITCHEN_MONITOR_NAME_VC { get; set; }
        public string KITCHEN_MONITOR_DESCRIPTION_VC { get; set; }
    
        public virtual ICollection<KITCHEN_MONITOR_STEP> KITCHEN_MONITOR_STEP { get; set; }
    }
}
