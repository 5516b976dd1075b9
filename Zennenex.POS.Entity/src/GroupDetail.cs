/*
 * A record whose three foreign ids are all nullable, so a row may carry a group master, a member,
 * a ware or any mix of them. Each id sits beside a virtual reference that this class does not keep
 * in step with it.
 */
using System;

namespace Zennenex.POS.Entity
{
    public partial class GroupDetail
    {
        public int Id { get; set; }
        public Nullable<int> GroupMasterId { get; set; }
        public Nullable<int> MemberId { get; set; }
        public Nullable<int> WareId { get; set; }
    
        public virtual GroupMaster GroupMaster { get; set; }
        public virtual MEMBER MEMBER { get; set; }
        public virtual WARE WARE { get; set; }
    }
}
