/*
 * Names one kind of step dependency and gathers the dependency records that use it. The
 * constructor starts that collection empty, so it is not null on a new object.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;
    
    public class KITCHEN_MONITOR_STEP_DEPENDENCY_TYPE
    {
        public KITCHEN_MONITOR_STEP_DEPENDENCY_TYPE()
        {
            this.KITCHEN_MONITOR_STEP_DEPENDENCY = new HashSet<KITCHEN_MONITOR_STEP_DEPENDENCY>();
        }
    
        public int KITCHEN_MONITOR_STEP_DEPENDENCY_TYPE_ID { get; set; }
        public string KITCHEN_MONITOR_STEP_DEPENDENCY_NAME_VC { get; set; }
    
        public virtual ICollection<KITCHEN_MONITOR_STEP_DEPENDENCY> KITCHEN_MONITOR_STEP_DEPENDENCY { get; set; }
    }
}
