/*
 * Describes a member with contact, discount, birthday, SMS, gift and branch data, most of it
 * nullable, plus references to account, branch, discount group, introduction method, kind, type,
 * menu and region. Collections reach the member's invoices, cards, addresses, phones, orders, SMS
 * and discount shares. The constructor starts all seventeen collections empty. The class holds no
 * logic, so every range or consistency rule lies with the code that fills it.
 */
namespace Zennenex.POS.Entity
{
    using System;
    using System.Collections.Generic;
    
    public class MEMBER
    {
        /// <summary>
        /// Each set starts empty so a new member can take related rows right away. Sets use
        /// reference equality, so adding the same object twice keeps one entry, while two objects
        /// with one ID both stay. A setter can still replace a set with null.
        /// </summary>
        public MEMBER()
        {
            this.CallCenterFactures = new HashSet<CallCenterFactures>();
            this.DISCOUNT_CARD = new HashSet<DISCOUNT_CARD>();
            this.DiscountGroupAllWaresMemberShares = new HashSet<DiscountGroupAllWaresMemberShares>();
            this.DiscountGroupUsages = new HashSet<DiscountGroupUsages>();
            this.DiscountGroupWareCategoryMemberShares = new HashSet<DiscountGroupWareCategoryMemberShares>();
            this.DiscountGroupWareGroupMemberShares = new HashSet<DiscountGroupWareGroupMemberShares>();
            this.FACTURE = new HashSet<FACTURE>();
            this.GroupDetail = new HashSet<GroupDetail>();
            this.MEMBER_ADDRESS = new HashSet<MEMBER_ADDRESS>();
            this.MEMBER_GROUP = new HashSet<MEMBER_GROUP>();
            this.MemberMembershipCardInfo = new HashSet<MemberMembershipCardInfo>();
            this.MemberPhone = new HashSet<MemberPhone>();
            this.OnlineOrder = new HashSet<OnlineOrder>();
            this.OnlineVelrabexAddresses = new HashSet<OnlineVelrabexAddresses>();
            this.SMS = new HashSet<SMS>();
            this.TempFactures = new HashSet<TempFactures>();
            this.TempOrder = new HashSet<TempOrder>();
        }
    
        public int MEMBER_ID { get; set; }
        public string MEMBER_NAME_VC { get; set; }
        /// <summary>
        /// A single address string that sits beside the MEMBER_ADDRESS collection; nothing here
        /// copies one into the other.
        /// </summary>
        public string MEMBER_ADDRESS_VC { get; set; }
        /// <summary>
        /// A single phone string that sits beside the MemberPhone collection; the two are not kept
        /// in step by this class.
        /// </summary>
        public string MEMBER_TELL_VC { get; set; }
        public Nullable<bool> MEMBER_DISTANCE_BL { get; set; }
        public string MEMBER_DESCRIPTION_VC { get; set; }
        public Nullable<System.DateTime> MEMBER_DATE_DT { get; set; }
        public Nullable<int> MEMBER_DELIVERY_PAYMENT_IN { get; set; }
        public Nullable<int> MEMBER_KIND_ID { get; set; }
        public Nullable<int> MEMBER_DEFAULT_DISCOUNT_IN { get; set; }
        public string MEMBER_ACCOUNTING_CODE { get; set; }
        public string MEMBER_NATIONAL_CODE { get; set; }
        /// <summary>
        /// BRANCH_ID and BranchId both exist as nullable ints. This class ties neither to the other
        /// or to the Branches reference.
        /// </summary>
        public Nullable<int> BRANCH_ID { get; set; }
        public Nullable<int> MEMBER_POINT { get; set; }
        public Nullable<int> MENU_ID { get; set; }
        public Nullable<int> REGION_ID { get; set; }
        public Nullable<int> MEMBER_FACTURE_OUTPUT_PRICE_IN { get; set; }
        public Nullable<int> MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN { get; set; }
        public Nullable<int> MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN { get; set; }
        public Nullable<int> ACCOUNT_ID { get; set; }
        /// <summary>
        /// Held as a string, not a DateTime, so no date format is checked when it is set.
        /// </summary>
        public string EVENT_DATE_VC { get; set; }
        public string EVENT_NAME_VC { get; set; }
        /// <summary>
        /// The compound discount values are separate nullable properties with no range enforced.
        /// For example, a percent of 150 or -5 is stored as given, so callers must validate before
        /// use.
        /// </summary>
        public Nullable<bool> COMPOUND_DISCOUNT_ACTIVE_BL { get; set; }
        public Nullable<int> COMPOUND_DISCOUNT_PRICE_IN { get; set; }
        public Nullable<int> COMPOUND_DISCOUNT_DAY_IN { get; set; }
        public Nullable<int> COMPOUND_DISCOUNT_PERCENT_IN { get; set; }
        public Nullable<int> COMPOUND_DISCOUNT_NEXT_PURCHASE_DISCOUNT_PERCENT_IN { get; set; }
        /// <summary>
        /// The birthday is split into three nullable ints rather than a date. Any of them may be
        /// null alone, and no calendar check applies: month 2 with day 31 is stored unchanged.
        /// </summary>
        public Nullable<int> MEMBER_BIRTHDAY_YEAR_IN { get; set; }
        public string MEMBER_MOBILE_VC { get; set; }
        public Nullable<int> MEMBER_BIRTHDAY_MONTH_IN { get; set; }
        public Nullable<int> MEMBER_BIRTHDAY_DAY_IN { get; set; }
        public Nullable<bool> MEMBER_SEND_SMS_BL { get; set; }
        public Nullable<System.DateTime> COMPOUND_DISCOUNT_LAST_USED_DATE_DT { get; set; }
        public Nullable<int> GIFT_LAST_USED_FACTURE_ID { get; set; }
        /// <summary>
        /// A double, so fractional counts such as 1.5 can be kept.
        /// </summary>
        public Nullable<double> GIFT_REMAINER_WARE_COUNT_FL { get; set; }
        public Nullable<int> MEMBER_LAST_SMS_SENT_YEAR_IN { get; set; }
        public Nullable<bool> MEMBER_SEND_SMS_BIRTHDAY_BL { get; set; }
        public Nullable<int> MEMBER_INTRODUCTION_METHOD_ID { get; set; }
        /// <summary>
        /// Foreign key value for the DiscountGroups reference; setting one does not update the
        /// other.
        /// </summary>
        public Nullable<int> DISCOUNT_GROUP_ID { get; set; }
        public Nullable<bool> MEMBER_IS_FROM_CALL_CENTER { get; set; }
        public Nullable<int> MEMBER_FAMILY_MEMBER_COUNT_IN { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        /// <summary>
        /// Nullable bool with three states. Code reading .Value must handle null first, or it
        /// throws InvalidOperationException.
        /// </summary>
        public Nullable<bool> IsDefinedOnServer { get; set; }
        public Nullable<System.DateTime> MEMBER_LAST_RECIEVED_NEW_GIFT_DATE { get; set; }
        public Nullable<bool> IsPresentMember { get; set; }
        public Nullable<bool> MemberSex { get; set; }
        public string UniqueId { get; set; }
        public string EconomicalNumber { get; set; }
        public string ZipCode { get; set; }
        /// <summary>
        /// Nullable, so null is a third state beside true and false and must be handled by readers.
        /// </summary>
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> GarnonoId { get; set; }
        public string MarketerId { get; set; }
        public Nullable<int> MemberTypeId { get; set; }
    
        public virtual ACCOUNT ACCOUNT { get; set; }
        public virtual Branches Branches { get; set; }
        public virtual ICollection<CallCenterFactures> CallCenterFactures { get; set; }
        public virtual ICollection<DISCOUNT_CARD> DISCOUNT_CARD { get; set; }
        public virtual ICollection<DiscountGroupAllWaresMemberShares> DiscountGroupAllWaresMemberShares { get; set; }
        public virtual DiscountGroups DiscountGroups { get; set; }
        public virtual ICollection<DiscountGroupUsages> DiscountGroupUsages { get; set; }
        public virtual ICollection<DiscountGroupWareCategoryMemberShares> DiscountGroupWareCategoryMemberShares { get; set; }
        public virtual ICollection<DiscountGroupWareGroupMemberShares> DiscountGroupWareGroupMemberShares { get; set; }
        public virtual ICollection<FACTURE> FACTURE { get; set; }
        public virtual ICollection<GroupDetail> GroupDetail { get; set; }
        public virtual ICollection<MEMBER_ADDRESS> MEMBER_ADDRESS { get; set; }
        public virtual ICollection<MEMBER_GROUP> MEMBER_GROUP { get; set; }
        public virtual MEMBER_INTRODUCTION_METHOD MEMBER_INTRODUCTION_METHOD { get; set; }
        public virtual MEMBER_KIND MEMBER_KIND { get; set; }
        public virtual MemberType MemberType { get; set; }
        public virtual MENU MENU { get; set; }
        public virtual REGION REGION { get; set; }
        public virtual ICollection<MemberMembershipCardInfo> MemberMembershipCardInfo { get; set; }
        public virtual ICollection<MemberPhone> MemberPhone { get; set; }
        public virtual ICollection<OnlineOrder> OnlineOrder { get; set; }
        public virtual ICollection<OnlineVelrabexAddresses> OnlineVelrabexAddresses { get; set; }
        public virtual ICollection<SMS> SMS { get; set; }
        public virtual ICollection<TempFactures> TempFactures { get; set; }
        public virtual ICollection<TempOrder> TempOrder { get; set; }
    }
}
