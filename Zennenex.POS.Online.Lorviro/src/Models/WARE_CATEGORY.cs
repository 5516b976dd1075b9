/*
 * Item category with name, active and menu flags, type, default discount percent, display index,
 * optional image and branch keys, and the items and category descriptions that belong to it.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class WARE_CATEGORY
    {
        public WARE_CATEGORY()
        {
            this.WAREs = new HashSet<WARE>();
            this.WARE_CATEGORY_DESCRIPTION = new HashSet<WARE_CATEGORY_DESCRIPTION>();
        }

        public int WARE_CATEGORY_ID { get; set; }
        /// <summary>
        /// The property name is spelled WARE_CATEGOR_NAME_VC; code must use it exactly as written.
        /// </summary>
        public string WARE_CATEGOR_NAME_VC { get; set; }
        public Nullable<bool> WARE_CATEGORY_ACTIVE_BL { get; set; }
        public Nullable<int> WARE_CATEGORY_TYPE_ID { get; set; }
        public Nullable<System.DateTime> WARE_CATEGORY_LAST_MODIFIED_DT { get; set; }
        /// <summary>
        /// The menu flag is non-nullable, so a new category starts with it false.
        /// </summary>
        public bool WARE_CATEGORY_SHOW_IN_SMENU_BL { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        public string WARE_CATEGORY_DESCRIPTION_VC { get; set; }
        public Nullable<int> DefaultDiscountPercent { get; set; }
        public Nullable<int> WareCategoryIndex { get; set; }
        public Nullable<int> ImageId { get; set; }
    
        public virtual ICollection<WARE> WAREs { get; set; }
        public virtual ICollection<WARE_CATEGORY_DESCRIPTION> WARE_CATEGORY_DESCRIPTION { get; set; }
        public virtual IMAGE IMAGE { get; set; }
    }
}
