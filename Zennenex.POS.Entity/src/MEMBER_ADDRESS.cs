/*
 * Keeps one address string for a member, with an optional region and an optional type byte, and
 * lists the online orders and OnlineVelrabexAddresses rows that refer to it. MEMBER_ID is not
 * nullable, so each address carries a member ID; the constructor starts both collections empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public class MEMBER_ADDRESS
    {
        public MEMBER_ADDRESS()
        {
            this.OnlineOrder = new HashSet<OnlineOrder>();
            this.OnlineVelrabexAddresses = new HashSet<OnlineVelrabexAddresses>();
        }
    
        public int Id { get; set; }
        public int MEMBER_ID { get; set; }
        public string MemberAddress { get; set; }
        public Nullable<int> RegionId { get; set; }
        public Nullable<byte> AddressType { get; set; }
    
        public virtual MEMBER MEMBER { get; set; }
        public virtual REGION REGION { get; set; }
        public virtual ICollection<OnlineOrder> OnlineOrder { get; set; }
        public virtual ICollection<OnlineVelrabexAddresses> OnlineVelrabexAddresses { get; set; }
    }
}
