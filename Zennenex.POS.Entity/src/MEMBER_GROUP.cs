/*
 * Joins a member to a group. Both IDs are nullable, so a row may hold one side only, or neither.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public class MEMBER_GROUP
    {
        public int MEMBER_GROUP_ID { get; set; }
        public Nullable<int> MEMBER_ID { get; set; }
        public Nullable<int> GROUP_ID { get; set; }
    
        public virtual GROUP GROUP { get; set; }
        public virtual MEMBER MEMBER { get; set; }
    }
}
