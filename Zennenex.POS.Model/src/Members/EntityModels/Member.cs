/*
 * Maps a customer member to the MEMBER table, pairing each property with its column name. It links
 * the member to groups, addresses, phones, reservations, fingerprints and several lookup rows.
 * Birth date is stored as three separate Persian-calendar integers, which the BirthDate property
 * assembles on demand. Clone copies every scalar field and deep-copies the introduction method,
 * region, kind, addresses and phones through their own Clone methods. It leaves the remaining
 * navigations at their constructor defaults.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Model.Delivery.EntityModels;

namespace Zennenex.POS.Model.Members.EntityModels
{
    /// <summary>
    /// Properties with a Column attribute map to the named column. Those without one, such as
    /// BranchId, IsDefinedOnServer, EconomicalNumber, ZipCode, IsActive and MarketerId, map to
    /// columns named after the property.
    /// </summary>
    [Table("MEMBER")]
    public class Member : ICloneable
    {
        /// <summary>
        /// Four collections start as empty hash sets. FingerPrint is not set here and stays null
        /// until assigned or loaded, as do the single-valued navigations.
        /// </summary>
        public Member()
        {
            MemberGroups = new HashSet<MemberGroupMember>();
            MemberPhones = new HashSet<MemberPhone>();
            Reservations = new HashSet<Reservation>();
            MemberAddresses = new HashSet<MemberAddress>();
        }

        [Key]
        [Column("MEMBER_ID")]
        public int Id { get; set; }
        [StringLength(100)]
        [Column("MEMBER_NAME_VC")]
        public string Name { get; set; }
        [StringLength(250)]
        [Column("MEMBER_ADDRESS_VC")]
        public string Address { get; set; }
        /// <summary>
        /// Tell allows up to 200 characters, Mobile 20, and each MemberPhone row 11. A value moved
        /// between them must fit the smaller limit.
        /// </summary>
        [StringLength(200)]
        [Column("MEMBER_TELL_VC")]
        public string Tell { get; set; }
        [StringLength(80)]
        [Column("MEMBER_DESCRIPTION_VC")]
        public string Descriptions { get; set; }
        [Column("MEMBER_DATE_DT")]
        public DateTime? JoinDate { get; set; }
        [Column("MEMBER_DELIVERY_PAYMENT_IN")]
        public int? DefaultDeliveryPaymentPrice { get; set; }
        [Column("MEMBER_KIND_ID")]
        public int? MemberKindId { get; set; }
        [Column("MEMBER_DEFAULT_DISCOUNT_IN")]
        public int? DefaultDiscountPercent { get; set; }
        [StringLength(15)]
        [Column("MEMBER_NATIONAL_CODE")]
        public string NationalCode { get; set; }
        [Column("MENU_ID")]
        public int? DefaultMenuId { get; set; }
        [Column("REGION_ID")]
        public int? RegionId { get; set; }
        [Column("MemberTypeId")]
        public int? MemberTypeId { get; set; }
        [Column("MEMBER_FACTURE_OUTPUT_PRICE_IN")]
        public int? DefaultDriverSharePrice { get; set; }
        [Column("MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN")]
        public int? AlarmMaximumPayment { get; set; }
        [Column("MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN")]
        public int? AlarmCurrentPayment { get; set; }
        [Column("ACCOUNT_ID")]
        public int? AccountId { get; set; }
        /// <summary>
        /// EventDate is a string of up to 20 characters, not a DateTime, so nothing here parses or
        /// checks its format.
        /// </summary>
        [StringLength(20)]
        [Column("EVENT_DATE_VC")]
        public string EventDate { get; set; }
        [StringLength(200)]
        [Column("EVENT_NAME_VC")]
        public string EventName { get; set; }
        /// <summary>
        /// The compound-discount settings are independent nullable columns. This class only stores
        /// and clones them, so no rule linking price, day count, percents and last used date is
        /// enforced here.
        /// </summary>
        [Column("COMPOUND_DISCOUNT_ACTIVE_BL")]
        public bool? CompoundDiscountIsActive { get; set; }
        [Column("COMPOUND_DISCOUNT_PRICE_IN")]
        public int? CompoundDiscountPrice { get; set; }
        [Column("COMPOUND_DISCOUNT_DAY_IN")]
        public int? CompoundDiscountDaysCount { get; set; }
        [Column("COMPOUND_DISCOUNT_PERCENT_IN")]
        public int? CompoundDiscountPercent { get; set; }
        [Column("COMPOUND_DISCOUNT_NEXT_PURCHASE_DISCOUNT_PERCENT_IN")]
        public int? CompoundDiscountNextPurchaseDiscountPercent { get; set; }
        /// <summary>
        /// The year, month and day parts are separate nullable columns, with month and day declared
        /// after BirthDate. All three must be set for BirthDate to return a value.
        /// </summary>
        [Column("MEMBER_BIRTHDAY_YEAR_IN")]
        public int? BirthdateYear { get; set; }
        /// <summary>
        /// BirthDate is get-only and computed on each read. Callers change the birth date by
        /// writing BirthdateYear, BirthdateMonth and BirthdateDay.
        /// </summary>
        public DateTime? BirthDate
        {
            get
            {
                // If any part is null, the result is null rather than a partial date.
                if (this.BirthdateYear == null
                    || this.BirthdateMonth == null
                    || this.BirthdateDay == null)
                {
                    return null;
                }

                // The parts are read as Persian calendar values and converted to a DateTime; for
                // example, 1370, 1, 1 gives 21 March 1991. The ?? 0 fallbacks are never reached
                // after the null check. Out-of-range parts such as month 13 or day 32 make the
                // constructor throw ArgumentOutOfRangeException.
                return new DateTime(this.BirthdateYear ?? 0, this.BirthdateMonth ?? 0, this.BirthdateDay ?? 0, new PersianCalendar());
            }
        }
        [StringLength(20)]
        [Column("MEMBER_MOBILE_VC")]
        public string Mobile { get; set; }
        [Column("MEMBER_BIRTHDAY_MONTH_IN")]
        public int? BirthdateMonth { get; set; }
        [Column("MEMBER_BIRTHDAY_DAY_IN")]
        public int? BirthdateDay { get; set; }
        [Column("MEMBER_SEND_SMS_BL")]
        public bool? MEMBER_SEND_SMS_BL { get; set; }
        [Column("COMPOUND_DISCOUNT_LAST_USED_DATE_DT")]
        public DateTime? CompoundDiscountLastUsedDate { get; set; }
        [Column("GIFT_LAST_USED_FACTURE_ID")]
        public int? GiftLastUsedFactureId { get; set; }
        /// <summary>
        /// Stored as a double, so the remaining gift ware count can be fractional.
        /// </summary>
        [Column("GIFT_REMAINER_WARE_COUNT_FL")]
        public double? GiftRemainderWareCount { get; set; }
        [Column("MEMBER_LAST_SMS_SENT_YEAR_IN")]
        public int? BirthdaySmsLastSendYear { get; set; }
        [Column("MEMBER_SEND_SMS_BIRTHDAY_BL")]
        public bool? BirthdaySmsIsActive { get; set; }
        [Column("MEMBER_INTRODUCTION_METHOD_ID")]
        public int? IntroductionMethodId { get; set; }
        [Column("DISCOUNT_GROUP_ID")]
        public int? DiscountGroupId { get; set; }
        [Column("MEMBER_IS_FROM_CALL_CENTER")]
        public bool? IsFromCallCenter { get; set; }
        [Column("MEMBER_FAMILY_MEMBER_COUNT_IN")]
        public int? FamilyMembersCount { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
        [Column("IsPresentMember")]
        public bool? IsPresentMember { get; set; }
        [Column("MemberSex")]
        public bool? Sex { get; set; }
        public string EconomicalNumber { get; set; }
        public string ZipCode { get; set; }
        public bool? IsActive { get; set; }
        public string MarketerId { get; set; }
        /// <summary>
        /// FingerPrint rows carry a MemberId but no Member navigation, so this collection is the
        /// only navigation between the two.
        /// </summary>
        public virtual ICollection<FingerPrint> FingerPrint { get; set; }
        public virtual ICollection<MemberGroupMember> MemberGroups { get; set; }
        public virtual MemberIntroductionMethod IntroductionMethod { get; set; }
        public virtual MemberKind MemberKind { get; set; }
        public virtual Region Region { get; set; }
        public virtual MemberType MemberType { get; set; }
        public virtual ICollection<MemberAddress> MemberAddresses { get; set; }
        public virtual ICollection<MemberPhone> MemberPhones { get; set; }
        /// <summary>
        /// ForeignKey ties Menu to DefaultMenuId, whose column is MENU_ID. The property name does
        /// not follow the MenuId convention, so without this attribute the navigation would not be
        /// matched to it.
        /// </summary>
        [ForeignKey("DefaultMenuId")]
        public virtual Menu Menu { get; set; }
        public virtual ICollection<Reservation> Reservations { get; set; }

        /// <summary>
        /// Scalar fields are copied by assignment, so the clone keeps the same Id and shares the
        /// same string instances.
        /// </summary>
        public object Clone()
        {
            // IntroductionMethod, Region and MemberKind are cloned through their own Clone when
            // present. Addresses and phones become new List instances of element clones, replacing
            // the clone's hash sets; because those clones are memberwise, their Member still
            // points to this original. MemberGroups and Reservations stay as new empty sets, and
            // FingerPrint, MemberType and Menu stay null.
            return new Member
            {
                Id = this.Id,
                Name = this.Name,
                Address = this.Address,
                Tell = this.Tell,
                Descriptions = this.Descriptions,
                JoinDate = this.JoinDate,
                DefaultDeliveryPaymentPrice = this.DefaultDeliveryPaymentPrice,
                MemberKindId = this.MemberKindId,
                DefaultDiscountPercent = this.DefaultDiscountPercent,
                NationalCode = this.NationalCode,
                DefaultMenuId = this.DefaultMenuId,
                RegionId = this.RegionId,
                MemberTypeId = this.MemberTypeId,
                DefaultDriverSharePrice = this.DefaultDriverSharePrice,
                AlarmMaximumPayment = this.AlarmMaximumPayment,
                AlarmCurrentPayment = this.AlarmCurrentPayment,
                AccountId = this.AccountId,
                EventDate = this.EventDate,
                EventName = this.EventName,
                CompoundDiscountIsActive = this.CompoundDiscountIsActive,
                CompoundDiscountPrice = this.CompoundDiscountPrice,
                CompoundDiscountDaysCount = this.CompoundDiscountDaysCount,
                CompoundDiscountPercent = this.CompoundDiscountPercent,
                CompoundDiscountNextPurchaseDiscountPercent = this.CompoundDiscountNextPurchaseDiscountPercent,
                BirthdateYear = this.BirthdateYear,
                Mobile = this.Mobile,
                BirthdateMonth = this.BirthdateMonth,
                BirthdateDay = this.BirthdateDay,
                MEMBER_SEND_SMS_BL = this.MEMBER_SEND_SMS_BL,
                CompoundDiscountLastUsedDate = this.CompoundDiscountLastUsedDate,
                GiftLastUsedFactureId = this.GiftLastUsedFactureId,
                GiftRemainderWareCount = this.GiftRemainderWareCount,
                BirthdaySmsLastSendYear = this.BirthdaySmsLastSendYear,
                BirthdaySmsIsActive = this.BirthdaySmsIsActive,
                IntroductionMethodId = this.IntroductionMethodId,
                DiscountGroupId = this.DiscountGroupId,
                IsFromCallCenter = this.IsFromCallCenter,
                FamilyMembersCount = this.FamilyMembersCount,
                BranchId = this.BranchId,
                BranchEntityId = this.BranchEntityId,
                IsDefinedOnServer = this.IsDefinedOnServer,
                IsPresentMember = this.IsPresentMember,
                Sex = this.Sex,
                EconomicalNumber = this.EconomicalNumber,
                ZipCode = this.ZipCode,
                IsActive = this.IsActive,
                MarketerId = this.MarketerId,
                IntroductionMethod = this.IntroductionMethod != null ? this.IntroductionMethod.Clone() as MemberIntroductionMethod : null,
                Region = this.Region != null ? this.Region.Clone() as Region : null,
                MemberKind = this.MemberKind != null ? this.MemberKind.Clone() as MemberKind : null,
                MemberAddresses = this.MemberAddresses != null ? new List<MemberAddress>(this.MemberAddresses.Select(x => x.Clone() as MemberAddress)) : null,
                MemberPhones = this.MemberPhones != null ? new List<MemberPhone>(this.MemberPhones.Select(x => x.Clone() as MemberPhone)) : null,
            };
        }
    }
}
