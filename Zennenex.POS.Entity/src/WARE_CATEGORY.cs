/*
 * Holds one ware category with its name, type, image, default discount percent and display
 * settings. It links the category to its WARE rows, its descriptions and three kinds of
 * discount-group rows. The constructor starts all five collections empty, while the Branches,
 * IMAGES and WARE_CATEGORY_TYPE references start null.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;

    public class WARE_CATEGORY
    {
        public WARE_CATEGORY()
        {
            this.DiscountGroupWareCategoryDiscounts = new HashSet<DiscountGroupWareCategoryDiscounts>();
            this.DiscountGroupWareCategoryMemberShares = new HashSet<DiscountGroupWareCategoryMemberShares>();
            this.DiscountGroupWareCategoryUsageDetails = new HashSet<DiscountGroupWareCategoryUsageDetails>();
            this.WARE = new HashSet<WARE>();
            this.WARE_CATEGORY_DESCRIPTION = new HashSet<WARE_CATEGORY_DESCRIPTION>();
        }
    
        public int WARE_CATEGORY_ID { get; set; }
        public string WARE_CATEGOR_NAME_VC { get; set; }
        public Nullable<bool> WARE_CATEGORY_ACTIVE_BL { get; set; }
        public Nullable<int> WARE_CATEGORY_TYPE_ID { get; set; }
        public Nullable<System.DateTime> WARE_CATEGORY_LAST_MODIFIED_DT { get; set; }
        /// <summary>
        /// A non-nullable bool, so it reads false on a new category, unlike the nullable flags
        /// beside it.
        /// </summary>
        public bool WARE_CATEGORY_SHOW_IN_SMENU_BL { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        public string WARE_CATEGORY_DESCRIPTION_VC { get; set; }
        /// <summary>
        /// A whole-number percent, or null when none is set. WARE keeps its own
        /// DefaultWareCategoryDiscountPercent, and this class does not copy one value into the
        /// other.
        /// </summary>
        public Nullable<int> DefaultDiscountPercent { get; set; }
        public Nullable<int> WareCategoryIndex { get; set; }
        /// <summary>
        /// The nullable id sits beside the IMAGES reference; a category can have neither.
        /// </summary>
        public Nullable<int> ImageId { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual System.Collections.Generic.ICollection<DiscountGroupWareCategoryDiscounts> DiscountGroupWareCategoryDiscounts { get; set; }
        public virtual System.Collections.Generic.ICollection<DiscountGroupWareCategoryMemberShares> DiscountGroupWareCategoryMemberShares { get; set; }
        public virtual System.Collections.Generic.ICollection<DiscountGroupWareCategoryUsageDetails> DiscountGroupWareCategoryUsageDetails { get; set; }
        public virtual IMAGES IMAGES { get; set; }
        /// <summary>
        /// A public setter means a caller can replace this set, so it holds only what was last
        /// assigned or added.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<WARE> WARE { get; set; }
        public virtual System.Collections.Generic.ICollection<WARE_CATEGORY_DESCRIPTION> WARE_CATEGORY_DESCRIPTION { get; set; }
        public virtual WARE_CATEGORY_TYPE WARE_CATEGORY_TYPE { get; set; }
    }
}
