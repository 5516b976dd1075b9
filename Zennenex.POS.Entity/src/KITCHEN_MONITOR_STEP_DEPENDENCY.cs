/*
 * Stores one dependency record for a kitchen monitor step: the step ID, a ware ID, a type ID, two
 * optional further step IDs and an optional integer in AFTER_SECCONDS_IN, each ID backed by a
 * navigation reference.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public class KITCHEN_MONITOR_STEP_DEPENDENCY
    {
        public int KITCHEN_MONITOR_STEP_DEPENDENCY_ID { get; set; }
        public int KITCHEN_MONITOR_STEP_ID { get; set; }
        public int DEPENDS_ON_WARE_ID { get; set; }
        public int KITCHEN_MONITOR_STEP_DEPENDENCY_TYPE_ID { get; set; }
        /// <summary>
        /// Both nullable and set independently, so a record may hold either, both or neither; no
        /// rule here picks one.
        /// </summary>
        public Nullable<int> AFTER_START_OF_KITCHEN_MONITOR_STEP_ID { get; set; }
        public Nullable<int> AFTER_END_OF_KITCHEN_MONITOR_STEP_ID { get; set; }
        public Nullable<int> AFTER_SECCONDS_IN { get; set; }
    
        public virtual KITCHEN_MONITOR_STEP KITCHEN_MONITOR_STEP { get; set; }
        public virtual KITCHEN_MONITOR_STEP KITCHEN_MONITOR_STEP1 { get; set; }
        public virtual KITCHEN_MONITOR_STEP KITCHEN_MONITOR_STEP2 { get; set; }
        public virtual KITCHEN_MONITOR_STEP_DEPENDENCY_TYPE KITCHEN_MONITOR_STEP_DEPENDENCY_TYPE { get; set; }
        public virtual WARE WARE { get; set; }
    }
}
