using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Members.EntityModels
{
    /// <summary>
    /// Maps to the DISCOUNT_CARD_TYPE_TIMES table: the discount percent of a card type between two hours.
    /// </summary>
    [Table("DISCOUNT_CARD_TYPE_TIMES")]
    public class DiscountCardTypeTime
    {
        [Key]
        [Column("DISCOUNT_CARD_TYPE_TIMES_ID")]
        public int Id { get; set; }
        [Column("DISCOUNT_CARD_TYPE_TIMES_FROM_HOUR_IN")]
        public int FromHour { get; set; }
        [Column("DISCOUNT_CARD_TYPE_TIMES_TO_HOUR_IN")]
        public int ToHour { get; set; }
        [Column("DISCOUNT_CARD_TYPE_TIMES_DISCOUNT_PERCENT_IN")]
        public int? DiscountPercent { get; set; }
        [Column("DISCOUNT_CARD_TYPE_ID")]
        public int DiscountCardTypeId { get; set; }

        public virtual DiscountCardType DiscountCardType { get; set; }
    }
}
