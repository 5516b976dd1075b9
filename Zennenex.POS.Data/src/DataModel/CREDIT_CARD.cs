/*
 * Keeps a member's credit card with its creating and deleting users and times, its credit amount
 * and its activity flag, linked to other records only by id.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    
    public class CREDIT_CARD
    {
        public int CARD_ID { get; set; }
        public int MEMBER_ID { get; set; }
        public int MEMBER_BRANCH_ID { get; set; }
        public Nullable<int> USERS_CREATE_ID { get; set; }
        public Nullable<int> USERS_DEL_ID { get; set; }
        public Nullable<System.DateTime> CARD_CREATE_TIMEDATE_DT { get; set; }
        /// <summary>
        /// The deletion time and user sit beside the creation ones, and nothing here keeps them
        /// consistent with CARD_ACTIVITY_BL.
        /// </summary>
        public Nullable<System.DateTime> CARD_DEL_TIMEDATE_DT { get; set; }
        public Nullable<int> CARD_CREDIT_IN { get; set; }
        public Nullable<bool> CARD_ACTIVITY_BL { get; set; }
        public Nullable<bool> IsReturnRemainAmount { get; set; }
    }
}
