/*
 * Plain entity for one address of a member, with an optional region. It also lists the online
 * orders and address rows that point at it.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class MEMBER_ADDRESS
    {
        public MEMBER_ADDRESS()
        {
            this.OnlineOrders = new HashSet<OnlineOrder>();
            this.OnlineVelrabexAddresses = new HashSet<OnlineVelrabexAddress>();
        }

        public int Id { get; set; }
        /// <summary>
        /// MEMBER_ID is non-nullable, so every address row has a member id value, which is 0 on a
        /// new instance until set.
        /// </summary>
        public int MEMBER_ID { get; set; }
        public string MemberAddress { get; set; }
        public Nullable<int> RegionId { get; set; }
        public Nullable<byte> AddressType { get; set; }
    
        public virtual MEMBER MEMBER { get; set; }
        public virtual ICollection<OnlineOrder> OnlineOrders { get; set; }
        public virtual REGION REGION { get; set; }
        public virtual ICollection<OnlineVelrabexAddress> OnlineVelrabexAddresses { get; set; }
    }
}
