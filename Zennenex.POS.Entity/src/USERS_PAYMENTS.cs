/*
 * Holds one payment with two USERS references and a description. The amount is an int?, so it has
 * no fractional part and may be null.
 */
namespace Zennenex.POS.Entity
{
    using System;

    public class USERS_PAYMENTS
    {
        public int USER_PAYMENT_ID { get; set; }
        public Nullable<int> USERS_ID { get; set; }
        public Nullable<int> USER_PAYMENT_AMOUNT_IN { get; set; }
        public Nullable<int> USER_RECEIVE_ID { get; set; }
        public string USER_PAYMENT_DESCRIPTION_VC { get; set; }
    
        public virtual USERS USERS { get; set; }
        /// <summary>
        /// USERS and USERS1 are separate links of the same type, matching the USERS_PAYMENTS and
        /// USERS_PAYMENTS1 pair on USERS.
        /// </summary>
        public virtual USERS USERS1 { get; set; }
    }
}
