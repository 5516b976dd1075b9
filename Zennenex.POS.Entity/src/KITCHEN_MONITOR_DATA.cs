/*
 * Records one step of a facture on a kitchen monitor: start and end flags with their times, an
 * optional description, a quantity, and a link to a previous record. It references its facture,
 * step and description, and holds a collection of records of its own type.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class KITCHEN_MONITOR_DATA
    {
        public KITCHEN_MONITOR_DATA()
        {
            // Only the self-typed collection is initialised. The single references below start
            // null.
            this.KITCHEN_MONITOR_DATA1 = new HashSet<KITCHEN_MONITOR_DATA>();
        }

        public int KITCHEN_MONITOR_DATA_ID { get; set; }
        public int FACTURE_ID { get; set; }
        public int KITCHEN_MONITOR_STEP_ID { get; set; }
        public Nullable<int> KITCHEN_MONITOR_DATA_DESCRIPTION_ID { get; set; }
        public string KITCHEN_MONITOR_DATA_DESCRPTION_VC { get; set; }
        public Nullable<int> PREVIOUS_KITCHEN_MONITOR_DATA_ID { get; set; }
        /// <summary>
        /// The started and ended flags are plain bools kept apart from their nullable datetimes. A
        /// flag can be true while its time is still null, and the class does not link them.
        /// </summary>
        public bool KITCHEN_MONITOR_DATA_IS_STARTED_BL { get; set; }
        public Nullable<System.DateTime> KITCHEN_MONITOR_DATA_START_DATETIME_DT { get; set; }
        public bool KITCHEN_MONITOR_DATA_IS_ENDED_BL { get; set; }
        public Nullable<System.DateTime> KITCHEN_MONITOR_DATA_END_DATETIME_DT { get; set; }
        public Nullable<int> KITCHEN_MONITOR_DATA_END_SOURCE_TYPE_ID { get; set; }
        /// <summary>
        /// A nullable double, so a missing quantity (null) is distinct from 0.0.
        /// </summary>
        public Nullable<double> KITCHEN_MONITOR_DATA_QUANTITY_VC { get; set; }
    
        public virtual DESCRIPTION DESCRIPTION { get; set; }
        public virtual FACTURE FACTURE { get; set; }
        /// <summary>
        /// KITCHEN_MONITOR_DATA1 and KITCHEN_MONITOR_DATA2 are of this same type, so records can
        /// chain to one another. Neither is set from PREVIOUS_KITCHEN_MONITOR_DATA_ID here.
        /// </summary>
        public virtual ICollection<KITCHEN_MONITOR_DATA> KITCHEN_MONITOR_DATA1 { get; set; }
        public virtual KITCHEN_MONITOR_DATA KITCHEN_MONITOR_DATA2 { get; set; }
        public virtual KITCHEN_MONITOR_STEP KITCHEN_MONITOR_STEP { get; set; }
    }
}
