/*
 * Ties a ware to a menu with a required integer price, an optional second price, an optional
 * last-modified time and branch fields. Nothing here stops two rows with the same MENU_ID and
 * WARE_ID.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public class MENU_CONTAINER
    {
        public int MENU_CONTAINER_ID { get; set; }
        public int MENU_ID { get; set; }
        public int WARE_ID { get; set; }
        public int WARE_PRICE_IN { get; set; }
        public Nullable<int> WARE_PRICE2_IN { get; set; }
        /// <summary>
        /// An auto-property, so changing a price does not update it; callers set it themselves.
        /// </summary>
        public Nullable<System.DateTime> WARE_CONTAINER_LAST_MODIFIED_DC { get; set; }
        public Nullable<int> GarnonoId { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual MENU MENU { get; set; }
        public virtual WARE WARE { get; set; }
    }
}
