/*
 * Gives a card type an hour span from DISCOUNT_CARD_TYPE_TIMES_FROM_HOUR_IN to
 * DISCOUNT_CARD_TYPE_TIMES_TO_HOUR_IN, both ints, with an optional percent for that span; no range
 * check is made here, so any int is accepted.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class DISCOUNT_CARD_TYPE_TIMES
    {
        public int DISCOUNT_CARD_TYPE_TIMES_ID { get; set; }
        public int DISCOUNT_CARD_TYPE_TIMES_FROM_HOUR_IN { get; set; }
        public int DISCOUNT_CARD_TYPE_TIMES_TO_HOUR_IN { get; set; }
        public Nullable<int> DISCOUNT_CARD_TYPE_TIMES_DISCOUNT_PERCENT_IN { get; set; }
        public int DISCOUNT_CARD_TYPE_ID { get; set; }
    
        public virtual DISCOUNT_CARD_TYPE DISCOUNT_CARD_TYPE { get; set; }
    }
}
