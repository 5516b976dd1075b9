/*
 * Names a category of items with a usability flag, an optional link to an InventoryItemCategories
 * object, and branch ids. Its ITEM collection starts as an empty HashSet.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class ITEM_CATEGORY
    {
        public ITEM_CATEGORY()
        {
            this.ITEM = new HashSet<ITEM>();
        }

        public int ITEM_CATEGORY_ID { get; set; }
        public string ITEM_CATEGORY_NAME_VC { get; set; }
        /// <summary>
        /// A plain bool, so a new category reads false until it is set.
        /// </summary>
        public bool ITEM_CATEGORY_IS_UTILIZABLE_BL { get; set; }
        public Nullable<int> INVENTORY_ITEM_CATEGROY_ID { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
	   public string DESCRIPTION_VC { get; set; }

        public virtual Branches Branches { get; set; }
        /// <summary>
        /// Paired with the nullable INVENTORY_ITEM_CATEGROY_ID, but the class does not set this
        /// reference from that id.
        /// </summary>
        public virtual InventoryItemCategories InventoryItemCategories { get; set; }
        public virtual ICollection<ITEM> ITEM { get; set; }
    }
}
