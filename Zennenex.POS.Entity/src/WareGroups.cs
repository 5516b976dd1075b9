/*
 * Names a group of wares and keeps its member links in WareGroupWares, along with three kinds of
 * discount-group rows. The constructor starts all four sets empty, so a new group can take members
 * at once.
 */
namespace Zennenex.POS.Entity
{
    using System.Collections.Generic;

    public class WareGroups
    {
        public WareGroups()
        {
            this.DiscountGroupWareGroupDiscounts = new HashSet<DiscountGroupWareGroupDiscounts>();
            this.DiscountGroupWareGroupMemberShares = new HashSet<DiscountGroupWareGroupMemberShares>();
            this.DiscountGroupWareGroupUsageDetails = new HashSet<DiscountGroupWareGroupUsageDetails>();
            this.WareGroupWares = new HashSet<WareGroupWares>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// A single string, or null when unset.
        /// </summary>
        public string Descriptions { get; set; }

        public virtual System.Collections.Generic.ICollection<DiscountGroupWareGroupDiscounts> DiscountGroupWareGroupDiscounts { get; set; }
        public virtual System.Collections.Generic.ICollection<DiscountGroupWareGroupMemberShares> DiscountGroupWareGroupMemberShares { get; set; }
        public virtual System.Collections.Generic.ICollection<DiscountGroupWareGroupUsageDetails> DiscountGroupWareGroupUsageDetails { get; set; }
        /// <summary>
        /// Membership is held through WareGroupWares link rows rather than WARE objects, so adding
        /// a ware to a group means adding a link row; both WARE and this class can reach that row
        /// through their WareGroupWares sets.
        /// </summary>
        public virtual System.Collections.Generic.ICollection<WareGroupWares> WareGroupWares { get; set; }
    }
}
