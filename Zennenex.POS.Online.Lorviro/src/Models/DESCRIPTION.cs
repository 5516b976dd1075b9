/*
 * Plain entity for one DESCRIPTION row, which may be tied to a ware through a nullable WARE_ID.
 * Ware categories, wares and online order details link to it through three collections.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class DESCRIPTION
    {
        public DESCRIPTION()
        {
            // The three link collections start empty, never null, so a new instance can take
            // related rows at once.
            this.WARE_CATEGORY_DESCRIPTION = new HashSet<WARE_CATEGORY_DESCRIPTION>();
            this.OnlineOrderDetailDescriptions = new HashSet<OnlineOrderDetailDescription>();
            this.WARE_DESCRIPTION = new HashSet<WARE_DESCRIPTION>();
        }

        public int DESCRIPTION_ID { get; set; }
        public string DESCRIPTION_VC { get; set; }
        public Nullable<int> WARE_ID { get; set; }
        /// <summary>
        /// Price is a non-nullable int, so a row always has one; a new instance starts at 0 until
        /// it is set.
        /// </summary>
        public int DESCRIPTION_PRICE_IN { get; set; }
        public Nullable<System.DateTime> DESCRIPTION_LAST_MODIFIED_DT { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        public string ExternalAccountingId { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> GarnonoId { get; set; }
    
        public virtual ICollection<WARE_CATEGORY_DESCRIPTION> WARE_CATEGORY_DESCRIPTION { get; set; }
        public virtual ICollection<OnlineOrderDetailDescription> OnlineOrderDetailDescriptions { get; set; }
        public virtual ICollection<WARE_DESCRIPTION> WARE_DESCRIPTION { get; set; }
    }
}
