/*
 * Member holds contact fields, default prices, a default discount percent and a default menu,
 * optional links to a kind, region, introduction method and discount group, and fields for
 * compound discount, gift and birthday tracking. Nearly everything is nullable, so readers must
 * treat an unset value as null rather than zero.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Model
{
    public class Member
    {
        /// <summary>
        /// Factures, Smses and TempFactures start empty, so related records can be added to a new
        /// Member directly.
        /// </summary>
        public Member()
        {
            Factures = new HashSet<Facture>();
            Smses = new HashSet<Sms>();
            TempFactures = new HashSet<TempFacture>();
        }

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
        /// EventDate is a string, not a DateTime, and the birth date is split into three nullable
        /// ints; nothing here parses or validates them, so any format or out-of-range day is stored
        /// as given.
        /// </summary>
        public string EventDate { get; set; }
        public string EventName { get; set; }
        /// <summary>
        /// The CompoundDiscount fields are independent nullable values; the class does not check
        /// that a percent lies between 0 and 100 or that the days count is positive.
        /// </summary>
        public bool? CompoundDiscountIsActive { get; set; }
        public int? CompoundDiscountPrice { get; set; }
        public int? CompoundDiscountDaysCount { get; set; }
        public int? CompoundDiscountPercent { get; set; }
        public int? CompoundDiscountNextPurchaseDiscountPercent { get; set; }
        public int? BirthdateYear { get; set; }
        public string Mobile { get; set; }
        public int? BirthdateMonth { get; set; }
        public int? BirthdateDay { get; set; }
        public DateTime? CompoundDiscountLastUsedDate { get; set; }
        public int? GiftLastUsedFactureId { get; set; }
        /// <summary>
        /// GiftRemainderWareCount is a double, so a fractional ware count can remain.
        /// </summary>
        public double? GiftRemainderWareCount { get; set; }
        public int? BirthdaySmsLastSendYear { get; set; }
        public bool? BirthdaySmsIsActive { get; set; }
        public int? IntroductionMethodId { get; set; }
        public int? DiscountGroupId { get; set; }
        public bool? IsFromCallCenter { get; set; }
        /// <summary>
        /// Nullable&lt;int&gt; is the same type as the int? used on the other fields.
        /// </summary>
        public Nullable<int> MEMBER_FAMILY_MEMBER_COUNT_IN { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        // Relations
        public virtual ICollection<Facture> Factures { get; set; }
        public virtual MemberIntroductionMethod IntroductionMethod { get; set; }
        public virtual MemberKind MemberKind { get; set; }
        public virtual Menu DefaultMenu { get; set; }
        public virtual ICollection<Sms> Smses { get; set; }
        public virtual Region Region { get; set; }
        public virtual DiscountGroup DiscountGroup { get; set; }
        public virtual ICollection<TempFacture> TempFactures { get; set; }
        public virtual Branch Branch { get; set; }
    }
}
