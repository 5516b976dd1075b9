/*
 * Describes a kind of discount card: a name, an optional discount percent, a default month count,
 * a usage period and a fix flag. It also holds the cards of this type and their hour-based
 * DISCOUNT_CARD_TYPE_TIMES entries, and both collections start empty.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public partial class DISCOUNT_CARD_TYPE
    {
        public DISCOUNT_CARD_TYPE()
        {
            this.DISCOUNT_CARD = new HashSet<DISCOUNT_CARD>();
            this.DISCOUNT_CARD_TYPE_TIMES = new HashSet<DISCOUNT_CARD_TYPE_TIMES>();
        }
    
        public int DISCOUNT_CARD_TYPE_ID { get; set; }
        public string DISCOUNT_CARD_TYPE_NAME_VC { get; set; }
        /// <summary>
        /// An int percent, so fractional values cannot be stored; null means no value was given.
        /// </summary>
        public Nullable<int> DISCOUNT_CARD_TYPE_DISCOUNT_PERCENT_IN { get; set; }
        public Nullable<int> DISCOUNT_CARD_TYPE_DEFAULT_MONTH_IN { get; set; }
        public Nullable<int> DISCOUNT_CARD_TYPE_USAGE_PERIOD_IN { get; set; }
        public Nullable<bool> DISCOUNT_CARD_TYPE_DISCOUNT_PERCENT_FIX_BL { get; set; }
    
        public virtual ICollection<DISCOUNT_CARD> DISCOUNT_CARD { get; set; }
        public virtual ICollection<DISCOUNT_CARD_TYPE_TIMES> DISCOUNT_CARD_TYPE_TIMES { get; set; }
    }
}
