using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.Members.EntityModels
{
    /// <summary>
    /// Maps to the DISCOUNT_CARD table: a member's discount card of one card type.
    /// </summary>
    [Table("DISCOUNT_CARD")]
    public class DiscountCard
    {
        /// <summary>
        /// Only the key is required; a card may lack a type, member, dates or credit.
        /// </summary>
        [Key]
        [Column("DISCOUNT_CARD_ID")]
        public int Id { get; set; }
        [Column("DISCOUNT_CARD_TYPE_ID")]
        public int? DiscountCardTypeId { get; set; }
        [Column("MEMBER_ID")]
        public int? MemberId { get; set; }
        [Column("USERS_CREATE_ID")]
        public int? CreateUserId { get; set; }
        [Column("USERS_DEL_ID")]
        public int? DeleteUserId { get; set; }
        [Column("DISCOUNT_CARD_CREATE_TIMEDATE_DT")]
        public DateTime? CreateDate { get; set; }
        [Column("DISCOUNT_CARD_DEL_TIMEDATE_DT")]
        public DateTime? DeleteDate { get; set; }
        /// <summary>
        /// Null here is neither active nor inactive; compare with == true rather than reading
        /// Value, which throws on null.
        /// </summary>
        [Column("DISCOUNT_CARD_ACTIVE_BL")]
        public bool? IsActive { get; set; }
        [Column("DISCOUNT_CARD_EXPDATE_DT")]
        public DateTime? ExpireDate { get; set; }
        [Column("DISCOUNT_CARD_LAST_USED_TIMEDATE_DT")]
        public DateTime? LastUsedDate { get; set; }
        /// <summary>
        /// A double, unlike the int prices on invoices, so credit can hold fractions.
        /// </summary>
        [Column("DISCOUNT_CARD_CREDIT_FL")]
        public double? Credit { get; set; }

        public virtual DiscountCardType DiscountCardType { get; set; }
    }
}
