/*
 * Pairs a card ID with an optional expiry date and an optional memberId, reached through the
 * MEMBER reference.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public class MemberMembershipCardInfo
    {
        public int Id { get; set; }
        public Nullable<System.DateTime> ExpirationDate { get; set; }
        public Nullable<int> memberId { get; set; }
    
        public virtual MEMBER MEMBER { get; set; }
    }
}
