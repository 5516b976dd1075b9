/*
 * Carries a member's profile between layers: contact data, default prices and discount, region and
 * menu, compound-discount and gift state, birthday and SMS settings, group links and branch ids.
 * It is a property bag with no behavior. Almost every value is nullable, so null stands for unset,
 * apart from Id and the string fields, which are null by default.
 */
using System;

namespace Zennenex.POS.Model.Members.DTO
{
    public class MemberDto
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Address { get; set; }
        public string Tell { get; set; }
        public string Descriptions { get; set; }
        public DateTime? JoinDate { get; set; }
        public int? DefaultDeliveryPaymentPrice { get; set; }
        public int? MemberKindId { get; set; }
        public int? DefaultDiscountPercent { get; set; }
        public string NationalCode { get; set; }
        public int? DefaultMenuId { get; set; }
        public int? RegionId { get; set; }
        public int? DefaultDriverSharePrice { get; set; }
        public int? AlarmMaximumPayment { get; set; }
        public int? AlarmCurrentPayment { get; set; }
        public int? AccountId { get; set; }
        /// <summary>
        /// EventDate is a string, not a DateTime, so no date format is enforced here.
        /// </summary>
        public string EventDate { get; set; }
        public string EventName { get; set; }
        public bool? CompoundDiscountIsActive { get; set; }
        public int? CompoundDiscountPrice { get; set; }
        public int? CompoundDiscountDaysCount { get; set; }
        public int? CompoundDiscountPercent { get; set; }
        public int? CompoundDiscountNextPurchaseDiscountPercent { get; set; }
        /// <summary>
        /// The birth date is split into three nullable ints, so a member may have, for example, a
        /// month and a day but no year.
        /// </summary>
        public int? BirthdateYear { get; set; }
        public string Mobile { get; set; }
        public int? BirthdateMonth { get; set; }
        public int? BirthdateDay { get; set; }
        /// <summary>
        /// Keeps its table-style name, unlike the other properties in this DTO.
        /// </summary>
        public bool? MEMBER_SEND_SMS_BL { get; set; }
        public DateTime? CompoundDiscountLastUsedDate { get; set; }
        public int? GiftLastUsedFactureId { get; set; }
        public double? GiftRemainderWareCount { get; set; }
        public int? BirthdaySmsLastSendYear { get; set; }
        public bool? BirthdaySmsIsActive { get; set; }
        public int? IntroductionMethodId { get; set; }
        public int? DiscountGroupId { get; set; }
        public bool? IsFromCallCenter { get; set; }
        public int? FamilyMembersCount { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
    }
}
