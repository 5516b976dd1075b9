using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Members.EntityModels
{
    /// <summary>
    /// Maps to the DISCOUNT_CARD_USAGE table: one use of a discount card, on an invoice or as a credit transaction.
    /// </summary>
    [Table("DISCOUNT_CARD_USAGE")]
    public class DiscountCardUsage
    {
        [Key]
        [Column("DISCOUNT_CARD_USAGE_ID")]
        public int Id { get; set; }
        [Column("DISCOUNT_CARD_ID")]
        public int DiscountCardId { get; set; }
        [Column("DISCOUNT_CARD_USAGE_TYPE_IN")]
        public int UsageType { get; set; }
        [Column("DISCOUNT_CARD_USAGE_DISCOUNT_PERCENT_IN")]
        public int? DiscountPercent { get; set; }
        [Column("DISCOUNT_CARD_USAGE_TRANSACTION_TIMEDATE_DT")]
        public DateTime TransactionDate { get; set; }
        [Column("DISCOUNT_CARD_USAGE_DISCOUNT_TRANSACTION_PRICE_FL")]
        public double? TransactionPrice { get; set; }
        [Column("FACTURE_ID")]
        public int? FactureId { get; set; }

        public virtual DiscountCard DiscountCard { get; set; }
    }
}
