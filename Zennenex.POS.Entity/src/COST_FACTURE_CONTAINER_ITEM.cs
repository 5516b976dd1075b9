/*
 * Holds one item row of a cost facture, placed by row number and drawn from an inventory, with a
 * primary quantity, a secondary quantity, a primary unit price and a description.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class COST_FACTURE_CONTAINER_ITEM
    {
        public int COST_FACTURE_CONTAINER_ITEM_ID { get; set; }
        public int COST_FACTURE_ID { get; set; }
        public int ROW_NUMBER_IN { get; set; }
        public int INVENTORY_ID { get; set; }
        public int ITEM_ID { get; set; }
        /// <summary>
        /// The primary quantity is an int but the secondary is a double, so only the secondary can
        /// carry a fraction, for example 2 and 1.5.
        /// </summary>
        public int ITEM_PRIMARY_QUANTITY_IN { get; set; }
        public double ITEM_SECONDARY_QUANTITY_FL { get; set; }
        public int ITEM_PRIMARY_UNIT_PRICE_IN { get; set; }
        public string ITEM_DESCRIPTION_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual COST_FACTURE COST_FACTURE { get; set; }
        public virtual INVENTORY INVENTORY { get; set; }
        public virtual ITEM ITEM { get; set; }
    }
}
