/*
 * Records one discount card with its optional type and member, the users who created and deleted
 * it, and its create, delete, expiry and last-use times. It also holds an active flag, a double
 * credit balance and the usages recorded against the card. Only the DISCOUNT_CARD_ID key is
 * non-nullable, and the constructor starts DISCOUNT_CARD_USAGE as an empty HashSet.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class DISCOUNT_CARD
    {
        public DISCOUNT_CARD()
        {
            this.DISCOUNT_CARD_USAGE = new HashSet<DISCOUNT_CARD_USAGE>();
        }
    
        public int DISCOUNT_CARD_ID { get; set; }
        public Nullable<int> DISCOUNT_CARD_TYPE_ID { get; set; }
        public Nullable<int> MEMBER_ID { get; set; }
        public Nullable<int> USERS_CREATE_ID { get; set; }
        public Nullable<int> USERS_DEL_ID { get; set; }
        public Nullable<System.DateTime> DISCOUNT_CARD_CREATE_TIMEDATE_DT { get; set; }
        public Nullable<System.DateTime> DISCOUNT_CARD_DEL_TIMEDATE_DT { get; set; }
        public Nullable<bool> DISCOUNT_CARD_ACTIVE_BL { get; set; }
        public Nullable<System.DateTime> DISCOUNT_CARD_EXPDATE_DT { get; set; }
        public Nullable<System.DateTime> DISCOUNT_CARD_LAST_USED_TIMEDATE_DT { get; set; }
        public Nullable<double> DISCOUNT_CARD_CREDIT_FL { get; set; }
    
        public virtual DISCOUNT_CARD_TYPE DISCOUNT_CARD_TYPE { get; set; }
        public virtual MEMBER MEMBER { get; set; }
        public virtual ICollection<DISCOUNT_CARD_USAGE> DISCOUNT_CARD_USAGE { get; set; }
        /// <summary>
        /// USERS and USERS1 are both typed USERS, and nothing in this class ties either one to
        /// USERS_CREATE_ID or USERS_DEL_ID.
        /// </summary>
        public virtual USERS USERS { get; set; }
        public virtual USERS USERS1 { get; set; }
    }
}
