/*
 * Holds one step of a kitchen monitor as a plain data object: integer IDs for its ware, monitor,
 * optional menu and optional previous step, three flags, and object references and collections
 * that reach the related records. The constructor gives every collection an empty set. Nothing in
 * the class keeps the ID properties and the matching references in agreement, so callers must set
 * both sides.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public class KITCHEN_MONITOR_STEP
    {
        /// <summary>
        /// Every collection starts as an empty HashSet so items can be added at once. With no
        /// Equals override, two distinct objects with the same ID both stay in a set.
        /// </summary>
        public KITCHEN_MONITOR_STEP()
        {
            this.KITCHEN_MONITOR_DATA = new HashSet<KITCHEN_MONITOR_DATA>();
            this.KITCHEN_MONITOR_STEP_DEPENDENCY = new HashSet<KITCHEN_MONITOR_STEP_DEPENDENCY>();
            this.KITCHEN_MONITOR_STEP_DEPENDENCY1 = new HashSet<KITCHEN_MONITOR_STEP_DEPENDENCY>();
            this.KITCHEN_MONITOR_STEP_DEPENDENCY2 = new HashSet<KITCHEN_MONITOR_STEP_DEPENDENCY>();
            this.KITCHEN_MONITOR_STEP1 = new HashSet<KITCHEN_MONITOR_STEP>();
        }
    
        public int KITCHEN_MONITOR_STEP_ID { get; set; }
        public int WARE_ID { get; set; }
        public Nullable<int> MENU_ID { get; set; }
        public int KITCHEN_MONITOR_ID { get; set; }
        public string KITCHEN_MONITOR_STEP_NAME_VC { get; set; }
        public bool KITCHEN_MONITOR_STEP_IS_FOR_SERVICE0_BL { get; set; }
        public bool KITCHEN_MONITOR_STEP_IS_FOR_SERVICE1_BL { get; set; }
        public bool KITCHEN_MONITOR_STEP_IS_FOR_SERVICE2_BL { get; set; }
        /// <summary>
        /// Nullable, so a step may have no previous step; this class does not check that the value
        /// differs from its own ID.
        /// </summary>
        public Nullable<int> PREVIOUS_KITCHEN_MONITOR_STEP_ID { get; set; }
    
        public virtual KITCHEN_MONITOR KITCHEN_MONITOR { get; set; }
        public virtual ICollection<KITCHEN_MONITOR_DATA> KITCHEN_MONITOR_DATA { get; set; }
        public virtual ICollection<KITCHEN_MONITOR_STEP_DEPENDENCY> KITCHEN_MONITOR_STEP_DEPENDENCY { get; set; }
        public virtual ICollection<KITCHEN_MONITOR_STEP_DEPENDENCY> KITCHEN_MONITOR_STEP_DEPENDENCY1 { get; set; }
        public virtual ICollection<KITCHEN_MONITOR_STEP_DEPENDENCY> KITCHEN_MONITOR_STEP_DEPENDENCY2 { get; set; }
        public virtual ICollection<KITCHEN_MONITOR_STEP> KITCHEN_MONITOR_STEP1 { get; set; }
        public virtual KITCHEN_MONITOR_STEP KITCHEN_MONITOR_STEP2 { get; set; }
        public virtual MENU MENU { get; set; }
        public virtual WARE WARE { get; set; }
    }
}
