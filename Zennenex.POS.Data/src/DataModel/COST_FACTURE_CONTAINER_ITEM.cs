/*
 * Holds one item line of a cost facture: its row position, inventory, item, primary and secondary
 * quantities, unit price and note.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    
    public class COST_FACTURE_CONTAINER_ITEM
    {
        public int COST_FACTURE_CONTAINER_ITEM_ID { get; set; }
        public int COST_FACTURE_ID { get; set; }
        public int ROW_NUMBER_IN { get; set; }
        public int INVENTORY_ID { get; set; }
        public int ITEM_ID { get; set; }
        /// <summary>
        /// The primary quantity is a whole number, while the secondary quantity is a double. No
        /// line total is stored, and multiplying price by quantity as int wraps past 2,147,483,647,
        /// as with 50,000 × 50,000.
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
