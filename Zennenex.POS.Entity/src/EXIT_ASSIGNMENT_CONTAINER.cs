/*
 * One line of an exit assignment, placed by ROW_NUMBER_IN within its header. It holds the ITEM, a
 * quantity split into an int primary part and a double secondary part, a text note and optional
 * branch keys. It links back to the header, the item and Branches.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class EXIT_ASSIGNMENT_CONTAINER
    {
        public int EXIT_ASSIGNMENT_CONTAINER_ID { get; set; }
        public int EXIT_ASSIGNMENT_ID { get; set; }
        public int ROW_NUMBER_IN { get; set; }
        public int ITEM_ID { get; set; }
        public int ITEM_PRIMARY_QUANTITY_IN { get; set; }
        public double ITEM_SECONDARY_QUANTITY_FL { get; set; }
        public string ITEM_DESCRIPTION_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual EXIT_ASSIGNMENT EXIT_ASSIGNMENT { get; set; }
        public virtual ITEM ITEM { get; set; }
    }
}
