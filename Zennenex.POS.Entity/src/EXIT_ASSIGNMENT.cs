/*
 * Header of an exit assignment: its number within a financial year, required source and
 * destination inventory keys, an owner, an optional request number and times, a free-text
 * description and optional branch keys. Two nullable flag-and-date pairs record whether and when
 * it was saved to inventory and to accounting. The flags are tri-state, so null differs from
 * false. EXIT_ASSIGNMENT_CONTAINER holds its lines and starts empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class EXIT_ASSIGNMENT
    {
        public EXIT_ASSIGNMENT()
        {
            this.EXIT_ASSIGNMENT_CONTAINER = new HashSet<EXIT_ASSIGNMENT_CONTAINER>();
        }
    
        public int EXIT_ASSIGNMENT_ID { get; set; }
        public int FINANCIAL_YEAR_ID { get; set; }
        public int EXIT_ASSIGNMENT_NUMBER_IN { get; set; }
        public int SOURCE_INVENTORY_ID { get; set; }
        public int DESTINATION_INVENTORY_ID { get; set; }
        public Nullable<System.DateTime> EXIT_ASSIGNMENT_TIMEDATE_DT { get; set; }
        public Nullable<System.DateTime> REQUEST_TIMEDATE_DT { get; set; }
        public Nullable<int> REQUEST_NUMBER_IN { get; set; }
        public int EXIT_ASSIGNMENT_OWNER_ID { get; set; }
        public string EXIT_ASSIGNMENT_DESCRIPTION_VC { get; set; }
        public Nullable<bool> IsInventorySaved { get; set; }
        public Nullable<System.DateTime> InventorySaveDate { get; set; }
        public Nullable<bool> IsAccountingSaved { get; set; }
        public Nullable<System.DateTime> AccountingSaveDate { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual ICollection<EXIT_ASSIGNMENT_CONTAINER> EXIT_ASSIGNMENT_CONTAINER { get; set; }
    }
}
