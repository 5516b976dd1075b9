/*
 * Holds one ware line of a cost facture, naming the ware and the menu it belongs to, with its
 * quantity, price and note.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    
    public class COST_FACTURE_CONTAINER_WARE
    {
        public int COST_FACTURE_CONTAINER_WARE1 { get; set; }
        public int COST_FACTURE_ID { get; set; }
        public int ROW_NUMBER_IN { get; set; }
        public int WARE_ID { get; set; }
        public int MENU_ID { get; set; }
        /// <summary>
        /// The quantity is a double, so a fraction such as 0.5 fits, while WARE_PRICE_IN below
        /// takes whole numbers only.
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
