/*
 * Holds a credit card for a member at a branch, with who created and deleted it and when, its
 * credit and its activity and return flags.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class CREDIT_CARD
    {
        public int CARD_ID { get; set; }
        public int MEMBER_ID { get; set; }
        public int MEMBER_BRANCH_ID { get; set; }
        public Nullable<int> USERS_CREATE_ID { get; set; }
        public Nullable<int> USERS_DEL_ID { get; set; }
        public Nullable<System.DateTime> CARD_CREATE_TIMEDATE_DT { get; set; }
        public Nullable<System.DateTime> CARD_DEL_TIMEDATE_DT { get; set; }
        /// <summary>
        /// Credit and activity are nullable, so a card row can exist with neither value set.
        /// </summary>
        public Nullable<int> CARD_CREDIT_IN { get; set; }
        public Nullable<bool> CARD_ACTIVITY_BL { get; set; }
        public Nullable<bool> IsReturnRemainAmount { get; set; }
    }
}
