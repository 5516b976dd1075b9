/*
 * Plain entity for one MEMBER row, the record that online orders and FACTURE rows point at. It
 * holds contact data, birthday parts, discount and gift settings, and SMS flags. Only MEMBER_ID is
 * a non-nullable value type; every other number, flag and date may be null. Addresses and phones
 * appear both as single string fields and as MEMBER_ADDRESS and MemberPhone collections, and the
 * class keeps no link between the two.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class MEMBER
    {
        public MEMBER()
        {
            // All five collections start empty rather than null, so related rows can be added to a
            // new member at once.
            this.MEMBER_ADDRESS = new HashSet<MEMBER_ADDRESS>();
            this.OnlineOrders = new HashSet<OnlineOrder>();
            this.MemberPhones = new HashSet<MemberPhone>();
            this.OnlineVelrabexAddresses = new HashSet<OnlineVelrabexAddress>();
            this.FACTUREs = new HashSet<FACTURE>();
        }

        public int MEMBER_ID { get; set; }
        public string MEMBER_NAME_VC { get; set; }
        public string MEMBER_ADDRESS_VC { get; set; }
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
        /// BRANCH_ID and BranchId are two distinct properties; a value set in one does not appear
        /// in the other.
        /// </summary>
        public Nullable<int> BRANCH_ID { get; set; }
        public Nullable<int> MEMBER_POINT { get; set; }
        public Nullable<int> MENU_ID { get; set; }
        public Nullable<int> REGION_ID { get; set; }
        public Nullable<int> MEMBER_FACTURE_OUTPUT_PRICE_IN { get; set; }
        public Nullable<int> MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN { get; set; }
        public Nullable<int> MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN { get; set; }
        public Nullable<int> ACCOUNT_ID { get; set; }
        public string EVENT_DATE_VC { get; set; }
        public string EVENT_NAME_VC { get; set; }
        public Nullable<bool> COMPOUND_DISCOUNT_ACTIVE_BL { get; set; }
        public Nullable<int> COMPOUND_DISCOUNT_PRICE_IN { get; set; }
        public Nullable<int> COMPOUND_DISCOUNT_DAY_IN { get; set; }
        public Nullable<int> COMPOUND_DISCOUNT_PERCENT_IN { get; set; }
        public Nullable<int> COMPOUND_DISCOUNT_NEXT_PURCHASE_DISCOUNT_PERCENT_IN { get; set; }
        /// <summary>
        /// The birthday is split into three nullable ints rather than a DateTime, so the year can
        /// be unknown while the month and day are set.
        /// </summary>
        public Nullable<int> MEMBER_BIRTHDAY_YEAR_IN { get; set; }
        public string MEMBER_MOBILE_VC { get; set; }
        public Nullable<int> MEMBER_BIRTHDAY_MONTH_IN { get; set; }
        public Nullable<int> MEMBER_BIRTHDAY_DAY_IN { get; set; }
        public Nullable<bool> MEMBER_SEND_SMS_BL { get; set; }
        public Nullable<System.DateTime> COMPOUND_DISCOUNT_LAST_USED_DATE_DT { get; set; }
        public Nullable<int> GIFT_LAST_USED_FACTURE_ID { get; set; }
        /// <summary>
        /// This is a double, so a remaining count can be fractional, for example 0.5.
        /// </summary>
        public Nullable<double> GIFT_REMAINER_WARE_COUNT_FL { get; set; }
        public Nullable<int> MEMBER_LAST_SMS_SENT_YEAR_IN { get; set; }
        public Nullable<bool> MEMBER_SEND_SMS_BIRTHDAY_BL { get; set; }
        public Nullable<int> MEMBER_INTRODUCTION_METHOD_ID { get; set; }
        public Nullable<int> DISCOUNT_GROUP_ID { get; set; }
        public Nullable<bool> MEMBER_IS_FROM_CALL_CENTER { get; set; }
        public Nullable<int> MEMBER_FAMILY_MEMBER_COUNT_IN { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
        public Nullable<System.DateTime> MEMBER_LAST_RECIEVED_NEW_GIFT_DATE { get; set; }
        public string UniqueId { get; set; }
        public Nullable<bool> IsPresentMember { get; set; }
        /// <summary>
        /// MemberSex is a nullable bool, so it has just three states: true, false or null.
        /// </summary>
        public Nullable<bool> MemberSex { get; set; }
        public string EconomicalNumber { get; set; }
        public string ZipCode { get; set; }
        public Nullable<bool> IsActive { get; set; }
        public Nullable<int> GarnonoId { get; set; }
        public string MarketerId { get; set; }
        public Nullable<int> MemberTypeId { get; set; }
    
        public virtual ICollection<MEMBER_ADDRESS> MEMBER_ADDRESS { get; set; }
        public virtual ICollection<OnlineOrder> OnlineOrders { get; set; }
        /// <summary>
        /// REGION is the only single reference here; it is null on a new member until assigned or
        /// loaded, unlike the collections.
        /// </summary>
        public virtual REGION REGION { get; set; }
        public virtual ICollection<MemberPhone> MemberPhones { get; set; }
        public virtual ICollection<OnlineVelrabexAddress> OnlineVelrabexAddresses { get; set; }
        public virtual ICollection<FACTURE> FACTUREs { get; set; }
    }
}
