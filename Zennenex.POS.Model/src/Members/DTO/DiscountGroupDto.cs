/*
 * Carries a discount group's settings: its type, usage period and count, and flags for how its
 * discounts apply to an invoice and how shares carry over between months.
 */
namespace Zennenex.POS.Model.Members.DTO
{
    public class DiscountGroupDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public int DiscountTypeId { get; set; }
        public int UsagePeriodType { get; set; }
        /// <summary>
        /// Nullable, unlike UsagePeriodType, so a group can have no usage count set.
        /// </summary>
        public int? UsageCount { get; set; }
        public bool IsActive { get; set; }
        public bool ApplyRestaurantDiscountOnFacture { get; set; }
        public bool ApplyGroupDiscountOnFacture { get; set; }
        public bool UseFamilyMemberCount { get; set; }
        public bool SavePreviousMonthesShare { get; set; }
        /// <summary>
        /// An int that is set independently of the SavePreviousMonthesShare flag; nothing in this
        /// class links the two.
        /// </summary>
        public int SaveShareMonthCount { get; set; }
    }
}
