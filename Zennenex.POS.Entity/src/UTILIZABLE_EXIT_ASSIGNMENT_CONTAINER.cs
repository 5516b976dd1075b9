/*
 * Holds one numbered row of an UTILIZABLE_EXIT_ASSIGNMENT: an item, its quantity in two measures,
 * a description and branch ids.
 */
namespace Zennenex.POS.Entity
{
    using System;

    public class UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER
    {
        public int UTILIZABLE_EXIT_ASSIGNMENT_CONTAINER_ID { get; set; }
        public int UTILIZABLE_EXIT_ASSIGNMENT_ID { get; set; }
        public int ROW_NUMBER_IN { get; set; }
        public int ITEM_ID { get; set; }
        /// <summary>
        /// The primary quantity is a whole number, while the secondary is a double, so only the
        /// secondary can hold a fraction such as 0.5.
        /// </summary>
        public int ITEM_PRIMARY_QUANTITY_IN { get; set; }
        public double ITEM_SECONDARY_QUANTITY_FL { get; set; }
        public string ITEM_DESCRIPTION_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual ITEM ITEM { get; set; }
        public virtual UTILIZABLE_EXIT_ASSIGNMENT UTILIZABLE_EXIT_ASSIGNMENT { get; set; }
    }
}
