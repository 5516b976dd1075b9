using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Members.EntityModels
{
    /// <summary>
    /// Maps to the DISCOUNT_CARD_TYPE table: a kind of discount card with its hourly discount periods.
    /// </summary>
    [Table("DISCOUNT_CARD_TYPE")]
    public class DiscountCardType
    {
        public DiscountCardType()
        {
            // Starts empty so a new type can take periods without a null check.
            DiscountCardTypeTimes = new HashSet<DiscountCardTypeTime>();
        }

        [Key]
        [Column("DISCOUNT_CARD_TYPE_ID")]
        public int Id { get; set; }
        [Column("DISCOUNT_CARD_TYPE_NAME_VC")]
        public string Name { get; set; }
        /// <summary>
        /// An int, so fractions of a percent cannot be stored; the per-period percents use the same
        /// type.
        /// </summary>
        [Column("DISCOUNT_CARD_TYPE_DISCOUNT_PERCENT_IN")]
        public int? DiscountPercent { get; set; }
        [Column("DISCOUNT_CARD_TYPE_DEFAULT_MONTH_IN")]
        public int? DefaultMonth { get; set; }
        [Column("DISCOUNT_CARD_TYPE_USAGE_PERIOD_IN")]
        public int? UsagePeriod { get; set; }
        [Column("DISCOUNT_CARD_TYPE_DISCOUNT_PERCENT_FIX_BL")]
        public bool? IsDiscountPercentFix { get; set; }

        public virtual ICollection<DiscountCardTypeTime> DiscountCardTypeTimes { get; set; }
    }
}
