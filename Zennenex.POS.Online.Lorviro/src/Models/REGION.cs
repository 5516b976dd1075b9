/*
 * Delivery region with a name, two int prices, a description and branch keys, and the members,
 * online orders, member addresses and Velrabex addresses that refer to it.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class REGION
    {
        public REGION()
        {
            // The four collections start empty, so related rows can be added to a new region
            // before it is saved.
            this.MEMBERs = new HashSet<MEMBER>();
            this.OnlineOrders = new HashSet<OnlineOrder>();
            this.MEMBER_ADDRESS = new HashSet<MEMBER_ADDRESS>();
            this.OnlineVelrabexAddresses = new HashSet<OnlineVelrabexAddress>();
        }

        public int REGION_ID { get; set; }
        public string REGION_NAME_VC { get; set; }
        public Nullable<int> REGION_MEMBER_PRICE_IN { get; set; }
        public Nullable<int> REGION_FACTURE_OUTPUT_PRICE_IN { get; set; }
        public string REGION_DESCRIPTION_VC { get; set; }
        /// <summary>
        /// BRANCH_ID and BranchId are two different columns; nothing here keeps them equal, so read
        /// and write the one the calling code uses.
        /// </summary>
        public Nullable<int> BRANCH_ID { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        public virtual ICollection<MEMBER> MEMBERs { get; set; }
        public virtual ICollection<OnlineOrder> OnlineOrders { get; set; }
        public virtual ICollection<MEMBER_ADDRESS> MEMBER_ADDRESS { get; set; }
        public virtual ICollection<OnlineVelrabexAddress> OnlineVelrabexAddresses { get; set; }
    }
}
