/*
 * Holds one ware row of a cost facture: a ware taken from a menu, with a quantity, a price and a
 * description, placed by row number.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class COST_FACTURE_CONTAINER_WARE
    {
        public int COST_FACTURE_CONTAINER_WARE1 { get; set; }
        public int COST_FACTURE_ID { get; set; }
        public int ROW_NUMBER_IN { get; set; }
        public int WARE_ID { get; set; }
        public int MENU_ID { get; set; }
        /// <summary>
        /// The quantity is a double but the price an int, so a quantity of 0.5 pairs with a
        /// whole-number price.
        /// </summary>
        public double WARE_QUANTITY_FL { get; set; }
        public int WARE_PRICE_IN { get; set; }
        public string WARE_DESCRIPTION_VC { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual COST_FACTURE COST_FACTURE { get; set; }
        public virtual MENU MENU { get; set; }
        public virtual WARE WARE { get; set; }
    }
}
