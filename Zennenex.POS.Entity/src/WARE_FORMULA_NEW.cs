/*
 * Ties a MENU and a WARE to an ITEM taken from a source INVENTORY, with a quantity in two
 * measures. The primary quantity is an int, while the secondary is a double that can hold
 * fractions.
 */
namespace Zennenex.POS.Entity
{
    public class WARE_FORMULA_NEW
    {
        public int WARE_FORMULA_NEW_ID { get; set; }
        public int MENU_ID { get; set; }
        public int WARE_ID { get; set; }
        public int ITEM_ID { get; set; }
        public int SOURCE_INVENTORY_ID { get; set; }
        public int ITEM_PRIMARY_QUANTITY_IN { get; set; }
        public double ITEM_SECONDARY_QUANTITY_FL { get; set; }
    
        public virtual INVENTORY INVENTORY { get; set; }
        public virtual ITEM ITEM { get; set; }
        public virtual MENU MENU { get; set; }
        public virtual WARE WARE { get; set; }
    }
}
