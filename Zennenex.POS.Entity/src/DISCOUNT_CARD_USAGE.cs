/*
 * Logs one use of a discount card: the required card key, an int usage type and a transaction
 * time. It may also hold a percent, a double price and a FACTURE_ID for the facture involved.
 */
namespace Zennenex.POS.Entity
{
    using System;
    
    public partial class DISCOUNT_CARD_USAGE
    {
        public int DISCOUNT_CARD_USAGE_ID { get; set; }
        public int DISCOUNT_CARD_ID { get; set; }
        public int DISCOUNT_CARD_USAGE_TYPE_IN { get; set; }
        public Nullable<int> DISCOUNT_CARD_USAGE_DISCOUNT_PERCENT_IN { get; set; }
        /// <summary>
        /// A non-nullable DateTime, so a new object holds DateTime.MinValue until it is set.
        /// </summary>
        public System.DateTime DISCOUNT_CARD_USAGE_TRANSACTION_TIMEDATE_DT { get; set; }
        public Nullable<double> DISCOUNT_CARD_USAGE_DISCOUNT_TRANSACTION_PRICE_FL { get; set; }
        public Nullable<int> FACTURE_ID { get; set; }
    
        public virtual DISCOUNT_CARD DISCOUNT_CARD { get; set; }
        public virtual FACTURE FACTURE { get; set; }
    }
}
