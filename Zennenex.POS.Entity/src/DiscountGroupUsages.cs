/*
 * Records one application of a discount group to a facture for a member. It holds a restaurant
 * discount price and a group discount price, each with its own flag saying whether it was applied
 * on the facture, plus an optional DiscountablePrice. The two detail collections split the used
 * quantity per ware category and per ware group, and both start empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class DiscountGroupUsages
    {
        public DiscountGroupUsages()
        {
            this.DiscountGroupWareCategoryUsageDetails = new HashSet<DiscountGroupWareCategoryUsageDetails>();
            this.DiscountGroupWareGroupUsageDetails = new HashSet<DiscountGroupWareGroupUsageDetails>();
        }
    
        public int Id { get; set; }
        public int FactureId { get; set; }
        public int MemberId { get; set; }
        public int DiscountGroupId { get; set; }
        /// <summary>
        /// The prices here are ints, while the used quantities in the detail rows are doubles.
        /// </summary>
        public int RestaurantDiscountPrice { get; set; }
        public bool IsRestaurantDiscountAppliedOnFacture { get; set; }
        public int GroupDiscountPrice { get; set; }
        public bool IsGroupDiscountAppliedOnFacture { get; set; }
        public Nullable<int> DiscountablePrice { get; set; }
    
        public virtual DiscountGroups DiscountGroups { get; set; }
        public virtual FACTURE FACTURE { get; set; }
        public virtual MEMBER MEMBER { get; set; }
        public virtual ICollection<DiscountGroupWareCategoryUsageDetails> DiscountGroupWareCategoryUsageDetails { get; set; }
        public virtual ICollection<DiscountGroupWareGroupUsageDetails> DiscountGroupWareGroupUsageDetails { get; set; }
    }
}
