/*
 * Holds a member record with properties named in the style of table columns, covering contact
 * data, discounts, gifts, birthday SMS settings, group links and branch data. It has no attributes
 * or behavior, so any mapping to a table depends on how callers use it. Unlike MemberDto, it also
 * carries fields such as UniqueId, MemberSex, EconomicalNumber, ZipCode, IsActive and MarketerId.
 */
using System;

namespace Zennenex.POS.Model.Members.EntityModels
{
    public class MEMBER_DB
    {
        /// <summary>
        /// The only non-nullable property; every other value type here is nullable, so null stands
        /// for unset.
        /// </summary>
        public int MEMBER_ID { get; set; }
        public string MEMBER_NAME_VC { get; set; }
        public string MEMBER_ADDRESS_VC { get; set; }
        public string MEMBER_TELL_VC { get; set; }
        public bool? MEMBER_DISTANCE_BL { get; set; }
        public string MEMBER_DESCRIPTION_VC { get; set; }
        public DateTime? MEMBER_DATE_DT { get; set; }
        public int? MEMBER_DELIVERY_PAYMENT_IN { get; set; }
        public int? MEMBER_KIND_ID { get; set; }
        public int? MEMBER_DEFAULT_DISCOUNT_IN { get; set; }
        public string MEMBER_ACCOUNTING_CODE { get; set; }
        public string MEMBER_NATIONAL_CODE { get; set; }
        /// <summary>
        /// BRANCH_ID and BranchId below are separate properties, and nothing in this class keeps
        /// them in step.
        /// </summary>
        public int? BRANCH_ID { get; set; }
        public int? MEMBER_POINT { get; set; }
        public int? MENU_ID { get; set; }
        public int? REGION_ID { get; set; }
        public int? MEMBER_FACTURE_OUTPUT_PRICE_IN { get; set; }
        public int? MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN { get; set; }
        public int? MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN { get; set; }
        public int? ACCOUNT_ID { get; set; }
        public string EVENT_DATE_VC { get; set; }
        public string EVENT_NAME_VC { get; set; }
        public bool? COMPOUND_DISCOUNT_ACTIVE_BL { get; set; }
        public int? COMPOUND_DISCOUNT_PRICE_IN { get; set; }
        public int? COMPOUND_DISCOUNT_DAY_IN { get; set; }
        public int? COMPOUND_DISCOUNT_PERCENT_IN { get; set; }
        public int? COMPOUND_DISCOUNT_NEXT_PURCHASE_DISCOUNT_PERCENT_IN { get; set; }
        public int? MEMBER_BIRTHDAY_YEAR_IN { get; set; }
        public string MEMBER_MOBILE_VC { get; set; }
        public int? MEMBER_BIRTHDAY_MONTH_IN { get; set; }
        public int? MEMBER_BIRTHDAY_DAY_IN { get; set; }
        public bool? MEMBER_SEND_SMS_BL { get; set; }
        public DateTime? COMPOUND_DISCOUNT_LAST_USED_DATE_DT { get; set; }
        public int? GIFT_LAST_USED_FACTURE_ID { get; set; }
        /// <summary>
        /// A double, so a fractional ware count such as 0.5 can remain.
        /// </summary>
        public double? GIFT_REMAINER_WARE_COUNT_FL { get; set; }
        public int? MEMBER_LAST_SMS_SENT_YEAR_IN { get; set; }
        public bool? MEMBER_SEND_SMS_BIRTHDAY_BL { get; set; }
        public int? MEMBER_INTRODUCTION_METHOD_ID { get; set; }
        public int? DISCOUNT_GROUP_ID { get; set; }
        public bool? MEMBER_IS_FROM_CALL_CENTER { get; set; }
        public int? MEMBER_FAMILY_MEMBER_COUNT_IN { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public bool? IsDefinedOnServer { get; set; }
        public DateTime? MEMBER_LAST_RECIEVED_NEW_GIFT_DATE { get; set; }
        public string UniqueId { get; set; }
        public bool? IsPresentMember { get; set; }
        /// <summary>
        /// A nullable bool, so it holds true, false or unset.
        /// </summary>
        public bool? MemberSex { get; set; }
        public string EconomicalNumber { get; set; }
        public string ZipCode { get; set; }
        public bool? IsActive { get; set; }
        public string MarketerId { get; set; }
    }
}
