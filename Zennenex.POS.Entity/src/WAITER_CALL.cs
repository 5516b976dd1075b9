/*
 * Records one call by a user against a FACTURE_OUTPUT at a time. Every field is non-nullable, so a
 * new instance has ids of 0 and DateTime.MinValue until it is set.
 */
namespace Zennenex.POS.Entity
{
    using System;

    public class WAITER_CALL
    {
        public int WAITERS_CALL_ID { get; set; }
        public int USERS_ID { get; set; }
        public int FACTURE_OUTPUT_ID { get; set; }
        public System.DateTime WAITERS_CALL_DATETIME_DT { get; set; }
    
        public virtual FACTURE_OUTPUT FACTURE_OUTPUT { get; set; }
        public virtual USERS USERS { get; set; }
    }
}
