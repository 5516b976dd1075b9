/*
 * Holds a named group with an active flag, and links it to three collections of DiscountDetail,
 * GroupDetail and QueryString objects. The constructor sets all three to empty HashSet instances,
 * so they can be added to straight away.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class GroupMaster
    {
        public GroupMaster()
        {
            this.DiscountDetail = new HashSet<DiscountDetail>();
            this.GroupDetail = new HashSet<GroupDetail>();
            this.QueryString = new HashSet<QueryString>();
        }

        public int Id { get; set; }
        public string GroupName { get; set; }
        /// <summary>
        /// GroupType and EntityType are nullable ints with no values defined here, so null and 0
        /// are distinct states.
        /// </summary>
        public Nullable<int> GroupType { get; set; }
        public Nullable<int> EntityType { get; set; }
        public string GroupDescription { get; set; }
        /// <summary>
        /// A plain bool, so a new instance starts inactive (false) until it is set.
        /// </summary>
        public bool IsActive { get; set; }
    
        public virtual ICollection<DiscountDetail> DiscountDetail { get; set; }
        public virtual ICollection<GroupDetail> GroupDetail { get; set; }
        public virtual ICollection<QueryString> QueryString { get; set; }
    }
}
