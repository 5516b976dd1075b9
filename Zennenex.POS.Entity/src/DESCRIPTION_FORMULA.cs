/*
 * Links one DESCRIPTION to an ITEM with a quantity split into an int primary part and a double
 * secondary part, and may name a source INVENTORY through the nullable SOURCE_INVENTORY_ID.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public class DESCRIPTION_FORMULA
    {
        public int DESCRIPTION_FORMULA_ID { get; set; }
        public int DESCRIPTION_ID { get; set; }
        public int ITEM_ID { get; set; }
        public Nullable<int> SOURCE_INVENTORY_ID { get; set; }
        public int ITEM_PRIMARY_QUANTITY_IN { get; set; }
        public double ITEM_SECONDARY_QUANTITY_FL { get; set; }
    
        public virtual DESCRIPTION DESCRIPTION { get; set; }
        public virtual ITEM ITEM { get; set; }
        public virtual INVENTORY INVENTORY { get; set; }
    }
}
