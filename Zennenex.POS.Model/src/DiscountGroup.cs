/*
 * Discount settings held by a named group of members: a type, a usage period, an optional usage
 * count, an active flag and several switches for how discounts combine on a facture.
 */
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public class DiscountGroup
    {
        public DiscountGroup()
        {
            Members = new HashSet<Member>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public int DiscountTypeId { get; set; }
        public int UsagePeriodType { get; set; }
        /// <summary>
        /// UsageCount is nullable, while UsagePeriodType and SaveShareMonthCount are plain ints, so
        /// only the count can be left unset.
        /// </summary>
        public int? UsageCount { get; set; }
        public bool IsActive { get; set; }
        public bool ApplyRestaurantDiscountOnFacture { get; set; }
        public bool ApplyGroupDiscountOnFacture { get; set; }
        public bool UseFamilyMemberCount { get; set; }
        public bool SavePreviousMonthesShare { get; set; }
        public int SaveShareMonthCount { get; set; }

        // Relations
        public virtual ICollection<Member> Members { get; set; }
    }
}
