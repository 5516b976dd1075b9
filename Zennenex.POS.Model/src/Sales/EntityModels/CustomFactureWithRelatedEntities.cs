/*
 * Carries one flat row of values drawn from many related records, grouped by a short prefix on
 * each property name (f1, fc1, mb1, fcd1, ds1, mu1, wr1, wc1, mg1, mk1, rg1, us1, p1, fo1, fok1,
 * ma1, mp1). The groups link through matching key properties, such as fc1FACTURE_ID to
 * f1FACTURE_ID, fc1WARE_ID to wr1WARE_ID and wr1WARE_CATEGORY_ID to wc1WARE_CATEGORY_ID. A
 * consumer can compare those keys to split a row back into its parts. Every member is a plain
 * auto-property, so no value is derived, validated or kept in step with another. Apart from
 * f1FACTURE_ID and fc1FACTURE_CONTAINER_ID, every value-type property is nullable, so each other
 * group can be null throughout.
 */
using System;

namespace Zennenex.POS.Model.Sales.EntityModels
{
    public class CustomFactureWithRelatedEntities
    {
        /// <summary>
        /// The f1 group, which also includes f1GuestCount at the end of the class. f1FACTURE_ID is
        /// a plain int, so an instance with nothing assigned reports 0 rather than null, and an
        /// unset id cannot be told from a real 0 by this property alone. Its keys f1USERS_ID,
        /// f1MEMBER_ID, f1Pager_ID, f1FACTURE_OUTPUT_ID, f1MemberAddressId and f1MemberPhoneId
        /// match us1USERS_ID, mb1MEMBER_ID, p1Pager_ID, fo1FACTURE_OUTPUT_ID, ma1Id and mp1Id.
        /// </summary>
        public int f1FACTURE_ID { get; set; }
        /// <summary>
        /// f1BRANCH_ID and f1BranchId are two independent properties. Setting one leaves the other
        /// unchanged, so code reading a branch must use the property its data was written to.
        /// </summary>
        public int? f1BRANCH_ID { get; set; }
        public int? f1USERS_ID { get; set; }
        public int? f1MEMBER_ID { get; set; }
        public int? f1FACTURE_DAMPING_IN { get; set; }
        public int? f1FACTURE_INOUT_KIND_IN { get; set; }
        /// <summary>
        /// Typed bool? despite the _IN suffix, so it holds only true, false or null.
        /// </summary>
        public bool? f1FACTURE_ACCOUNTING_KIND_IN { get; set; }
        public int? f1FACTURE_SERVICE_KIND_IN { get; set; }
        public DateTime? f1FACTURE_TIMEDATE_DT { get; set; }
        public DateTime? f1FACTURE_DEL_TIMEDATE_DT { get; set; }
        public string f1FACTURE_ADDRESS_VC { get; set; }
        public string f1FACTURE_DESCRIPTION_VC { get; set; }
        public string f1MiscellaneousMemberName { get; set; }
        public bool? f1FACTURE_PAYOFF_BL { get; set; }
        public int? f1FACTURE_EXTRA_PAYMENT_IN { get; set; }
        public int? f1FACTURE_DELIVERY_PAYMENT_IN { get; set; }
        public int? f1FACTURE_SERVICE_TAX_IN { get; set; }
        public int? f1FACTURE_OUTPUT_ID { get; set; }
        public int? f1FACTURE_LAST_PRINT_NO_IN { get; set; }
        public DateTime? f1FACTURE_PAYOFF_DATETIME_DT { get; set; }
        public bool? f1FACTURE_DELIVERED_BL { get; set; }
        public DateTime? f1FACTURE_DELIVERED_DATETIME_DT { get; set; }
        public int? f1MATERIAL_RECEIPT_ID { get; set; }
        public int? f1FACTURE_ORDER_PRINT_NO_IN { get; set; }
        public bool? f1FACTURE_DEBIT_BL { get; set; }
        public int? f1FINANCIAL_YEAR_ID { get; set; }
        public int? f1FACTURE_OUTPUT_PRICE_IN { get; set; }
        public int? f1FACTURE_OUTPUT_DELIVEREDBY_ID { get; set; }
        public int? f1FACTURE_TAX_IN { get; set; }
        public bool? f1FACTURE_ACCOUNTING_SAVED_BL { get; set; }
        public bool? f1FACTURE_IS_FACTURE_OUTPUT_RESERVED_BL { get; set; }
        public int? f1RESERVATION_ID { get; set; }
        public int? f1FACTURE_EARNEST_MONEY_IN { get; set; }
        public int? f1FACTURE_DAMPING_PRICE_IN { get; set; }
        public string f1FACTURE_READY_SMS_NUMBER { get; set; }
        public int? f1FACTURE_COMPANY_CARD_PRICE_IN { get; set; }
        public int? f1FACTURE_BANK_POS_PRICE_IN { get; set; }
        public int? f1BANK_POS_ID { get; set; }
        public int? f1COMPANY_CARD_ID { get; set; }
        public int? f1FACTURE_WARE_TOTAL_PRICE_IN { get; set; }
        public int? f1FACTURE_DESCRIPTIION_TOTAL_PRICE_IN { get; set; }
        public int? f1FACTURE_SERVICE_TAX_PRICE_IN { get; set; }
        public int? f1FACTURE_TAX_PRICE_IN { get; set; }
        public int? f1FACTURE_PRICE_ROUND_AMOUNT_IN { get; set; }
        public bool? f1FACTURE_HAS_DISCOUNT_GROUP_BL { get; set; }
        public int? f1SOURCE_TYPE_ID { get; set; }
        public int? f1SERVER_ID { get; set; }
        public int? f1FACTURE_PAYOFF_USER_ID { get; set; }
        public int? f1BranchId { get; set; }
        public int? f1BranchEntityId { get; set; }
        public int? f1DeliveryPaymentDiscountPrice { get; set; }
        public int? f1DeliveryPaymentTaxPrice { get; set; }
        public int? f1WareDefaultDiscountTotalPrice { get; set; }
        public int? f1DiscountSourceTypeId { get; set; }
        public int? f1FACTURE_Total_PRINT_NO_IN { get; set; }
        public string f1FACTURE_KitchenDescription_VC { get; set; }
        /// <summary>
        /// Stored as given. The class never sums the ware, description, tax, service tax, delivery
        /// and rounding amounts above into this value, so changing any of them does not update it.
        /// </summary>
        public int? f1FACTURE_TOTAL_PRICE_IN { get; set; }
        public int? f1DebitAmount { get; set; }
        public int? f1FactureNumber { get; set; }
        public DateTime? f1DeliverTime { get; set; }
        /// <summary>
        /// Nullable&lt;int&gt; and int? are the same C# type, so the mixed spellings here and in
        /// later groups make no difference in behaviour.
        /// </summary>
        public Nullable<int> f1DeleteUserId { get; set; }
        public Nullable<bool> f1IsSynced { get; set; }
        public Nullable<int> f1Tip { get; set; }
        public int? f1Pager_ID { get; set; }
        public int? f1MemberAddressId { get; set; }
        public int? f1MemberPhoneId { get; set; }
        public int? f1DiscountMasterId { get; set; }
        /// <summary>
        /// A reference type, so it is null until assigned. Copying this property to another
        /// instance shares the same array, and changing its bytes through one instance changes them
        /// for both.
        /// </summary>
        public byte[] f1RowRevision { get; set; }

        /// <summary>
        /// The fc1 group has one set of values, so an instance carries at most one of these
        /// entries. Several entries under one f1FACTURE_ID need several instances, each repeating
        /// the f1 values. fc1FACTURE_ID points back to f1FACTURE_ID, fc1WARE_ID to wr1WARE_ID and
        /// fc1MENU_ID to mu1MENU_ID. fc1FACTURE_CONTAINER_ID is a plain int and defaults to 0.
        /// </summary>
        public int fc1FACTURE_CONTAINER_ID { get; set; }
        public int? fc1FACTURE_ID { get; set; }
        public int? fc1FACTURE_CONTAINER_ROW { get; set; }
        public int? fc1WARE_ID { get; set; }
        public int? fc1MENU_ID { get; set; }
        /// <summary>
        /// Holds a double despite the _VC suffix, so fractional quantities such as 1.5 fit.
        /// </summary>
        public double? fc1FACTURE_CONTAINER_WARE_QUANTITY_VC { get; set; }
        public int? fc1FACTURE_CONTAINER_WARE_PRICE_IN { get; set; }
        public int? fc1DESCRIPTION_ID { get; set; }
        public int? fc1FACTURE_CONTAINER_DESCRIPTION_PRICE_IN { get; set; }
        public string fc1FACTURE_CONTAINER_DESCRIPTION_VC { get; set; }
        public int? fc1BranchId { get; set; }
        public int? fc1BranchEntityId { get; set; }
        public bool? fc1FACTURE_CONTAINER_USE_PRICE2_BL { get; set; }
        /// <summary>
        /// The percent fields differ in type. fc1ServiceTaxPercent, fc1DiscountPercent and
        /// fc1TaxPercent are double? and keep fractions such as 9.5. fc1DefaultDiscountPercent and
        /// fc1DefaultWareCategoryDiscountPercent are int? and hold only whole numbers.
        /// </summary>
        public double? fc1ServiceTaxPercent { get; set; }
        public int? fc1ServiceTaxPrice { get; set; }
        public double? fc1DiscountPercent { get; set; }
        public int? fc1DiscountPrice { get; set; }
        public double? fc1TaxPercent { get; set; }
        public int? fc1TaxPrice { get; set; }
        public int? fc1DiscountSourceTypeId { get; set; }
        public int? fc1DefaultDiscountPercent { get; set; }
        public int? fc1DefaultDiscountPrice { get; set; }
        public int? fc1DefaultWareCategoryDiscountPercent { get; set; }
        public int? fc1DefaultWareCategoryDiscountPrice { get; set; }

        /// <summary>
        /// The mb1 group. mb1MEMBER_ID matches f1MEMBER_ID, mg1MEMBER_ID, ma1MEMBER_ID and
        /// mp1MemberId. mb1MEMBER_KIND_ID matches mk1MEMBER_KIND_ID, mb1REGION_ID matches
        /// rg1REGION_ID and mb1MENU_ID matches mu1MENU_ID. As in f1, mb1BRANCH_ID and mb1BranchId
        /// are separate values.
        /// </summary>
        public int? mb1MEMBER_ID { get; set; }
        public string mb1MEMBER_NAME_VC { get; set; }
        public string mb1MEMBER_ADDRESS_VC { get; set; }
        public string mb1MEMBER_TELL_VC { get; set; }
        public bool? mb1MEMBER_DISTANCE_BL { get; set; }
        public string mb1MEMBER_DESCRIPTION_VC { get; set; }
        public DateTime? mb1MEMBER_DATE_DT { get; set; }
        public int? mb1MEMBER_DELIVERY_PAYMENT_IN { get; set; }
        public int? mb1MEMBER_KIND_ID { get; set; }
        public int? mb1MEMBER_DEFAULT_DISCOUNT_IN { get; set; }
        public string mb1MEMBER_ACCOUNTING_CODE { get; set; }
        public string mb1MEMBER_NATIONAL_CODE { get; set; }
        public int? mb1BRANCH_ID { get; set; }
        public int? mb1MEMBER_POINT { get; set; }
        public int? mb1MENU_ID { get; set; }
        public int? mb1REGION_ID { get; set; }
        public int? mb1MEMBER_FACTURE_OUTPUT_PRICE_IN { get; set; }
        public int? mb1MEMBER_MAXIMUM_PAYMENT_FOR_ALARM_IN { get; set; }
        public int? mb1MEMBER_CURRENT_PAYMENT_FOR_ALARM_IN { get; set; }
        public int? mb1ACCOUNT_ID { get; set; }
        public string mb1EVENT_DATE_VC { get; set; }
        public string mb1EVENT_NAME_VC { get; set; }
        public bool? mb1COMPOUND_DISCOUNT_ACTIVE_BL { get; set; }
        public int? mb1COMPOUND_DISCOUNT_PRICE_IN { get; set; }
        public int? mb1COMPOUND_DISCOUNT_DAY_IN { get; set; }
        public int? mb1COMPOUND_DISCOUNT_PERCENT_IN { get; set; }
        public int? mb1COMPOUND_DISCOUNT_NEXT_PURCHASE_DISCOUNT_PERCENT_IN { get; set; }
        public int? mb1MEMBER_BIRTHDAY_YEAR_IN { get; set; }
        public string mb1MEMBER_MOBILE_VC { get; set; }
        /// <summary>
        /// The birthday is split into separate year, month and day ints, so each can be null on its
        /// own, and no date is formed or checked from them here.
        /// </summary>
        public int? mb1MEMBER_BIRTHDAY_MONTH_IN { get; set; }
        public int? mb1MEMBER_BIRTHDAY_DAY_IN { get; set; }
        public bool? mb1MEMBER_SEND_SMS_BL { get; set; }
        public DateTime? mb1COMPOUND_DISCOUNT_LAST_USED_DATE_DT { get; set; }
        public int? mb1GIFT_LAST_USED_FACTURE_ID { get; set; }
        public double? mb1GIFT_REMAINER_WARE_COUNT_FL { get; set; }
        public int? mb1MEMBER_LAST_SMS_SENT_YEAR_IN { get; set; }
        public bool? mb1MEMBER_SEND_SMS_BIRTHDAY_BL { get; set; }
        public int? mb1MEMBER_INTRODUCTION_METHOD_ID { get; set; }
        public int? mb1DISCOUNT_GROUP_ID { get; set; }
        public bool? mb1MEMBER_IS_FROM_CALL_CENTER { get; set; }
        public int? mb1MEMBER_FAMILY_MEMBER_COUNT_IN { get; set; }
        public int? mb1BranchId { get; set; }
        public int? mb1BranchEntityId { get; set; }
        public bool? mb1IsDefinedOnServer { get; set; }
        public DateTime? mb1MEMBER_LAST_RECIEVED_NEW_GIFT_DATE { get; set; }
        public bool? mb1IsPresentMember { get; set; }
        public bool? mb1MemberSex { get; set; }
        public string mb1UniqueId { get; set; }
        public string mb1EconomicalNumber { get; set; }
        public string mb1ZipCode { get; set; }
        public bool? mb1IsActive { get; set; }
        public int? mb1GarnonoId { get; set; }

        /// <summary>
        /// The fcd1 group links fc1 to ds1: fcd1FACTURE_CONTAINER_ID matches
        /// fc1FACTURE_CONTAINER_ID and fcd1DESCRIPTION_ID matches ds1DESCRIPTION_ID. Only one such
        /// link fits in an instance. fcd1DESCRIPTION_PRICE_IN sits beside ds1DESCRIPTION_PRICE_IN
        /// and fc1FACTURE_CONTAINER_DESCRIPTION_PRICE_IN, and nothing here keeps those three equal.
        /// </summary>
        public Nullable<int> fcd1FACTURE_CONTAINER_DESCRIPTION_ID { get; set; }
        public Nullable<int> fcd1FACTURE_CONTAINER_ID { get; set; }
        public Nullable<int> fcd1DESCRIPTION_ID { get; set; }
        public Nullable<int> fcd1DESCRIPTION_PRICE_IN { get; set; }
        public Nullable<int> fcd1BranchId { get; set; }
        public Nullable<int> fcd1BranchEntityId { get; set; }

        /// <summary>
        /// The ds1 group. ds1WARE_ID can be compared with wr1WARE_ID, but the class does not
        /// require them to match.
        /// </summary>
        public Nullable<int> ds1DESCRIPTION_ID { get; set; }
        public string ds1DESCRIPTION_VC { get; set; }
        public Nullable<int> ds1WARE_ID { get; set; }
        public Nullable<int> ds1DESCRIPTION_PRICE_IN { get; set; }
        public Nullable<System.DateTime> ds1DESCRIPTION_LAST_MODIFIED_DT { get; set; }
        public Nullable<int> ds1BranchId { get; set; }
        public Nullable<int> ds1BranchEntityId { get; set; }
        public Nullable<bool> ds1IsDefinedOnServer { get; set; }
        public string ds1ExternalAccountingId { get; set; }
        public Nullable<bool> ds1IsActive { get; set; }
        public Nullable<int> ds1GarnonoId { get; set; }

        /// <summary>
        /// The mu1 group, reachable through both fc1MENU_ID and mb1MENU_ID. Those two keys may
        /// differ, and only one set of menu values fits here, so at most one of them can be
        /// described.
        /// </summary>
        public Nullable<int> mu1MENU_ID { get; set; }
        public string mu1MENU_NAME_VC { get; set; }
        public string mu1MENU_DESCRIPTION_VC { get; set; }
        public Nullable<int> mu1BranchId { get; set; }
        public Nullable<int> mu1BranchEntityId { get; set; }
        public Nullable<bool> mu1IsDefinedOnServer { get; set; }

        /// <summary>
        /// The wr1 group, keyed by wr1WARE_ID, which points on to wc1 through wr1WARE_CATEGORY_ID.
        /// </summary>
        public Nullable<int> wr1WARE_ID { get; set; }
        public Nullable<int> wr1GIVE_FOOD_PLACE_ID { get; set; }
        public string wr1WARE_NAME_VC { get; set; }
        public Nullable<int> wr1WARE_PRICE_IN { get; set; }
        public Nullable<bool> wr1WARE_ACTIVE_BL { get; set; }
        public string wr1WARE_DESCRIPTION_VC { get; set; }
        public string wr1WARE_KEYBOARD_VC { get; set; }
        public Nullable<System.DateTime> wr1WARE_TIMEDATE_DT { get; set; }
        public Nullable<int> wr1WARE_SIZE_IN { get; set; }
        public Nullable<int> wr1WARE_CATEGORY_ID { get; set; }
        public string wr1WARE_BARCODE_VC { get; set; }
        public Nullable<double> wr1WARE_AVAILABLE_QUANTITY_FL { get; set; }
        public Nullable<bool> wr1WARE_USE_WARE_TRANSACTION_BL { get; set; }
        public System.DateTime? wr1WARE_LAST_MODIFIED_DATETIME_DC { get; set; }
        public Nullable<bool> wr1WARE_IS_SPECIAL_OFFER_BL { get; set; }
        public string wr1WARE_INGREDIENTS_VC { get; set; }
        public string wr1WARE_NUTRITION_FACTS_VC { get; set; }
        public Nullable<bool> wr1WARE_SHOW_IN_SMENU_BL { get; set; }
        public Nullable<int> wr1BranchId { get; set; }
        public Nullable<int> wr1BranchEntityId { get; set; }
        public Nullable<bool> wr1IsDefinedOnServer { get; set; }
        public Nullable<bool> wr1WARE_PRINT_LABEL_BL { get; set; }
        public Nullable<bool> wr1UseFactureTax { get; set; }
        /// <summary>
        /// wr1TaxPercent and the three wr1Service*TaxPercent values are whole-number int? percents.
        /// Copying a double? percent from fc1 into them needs an explicit cast that drops any
        /// fraction, so 9.5 becomes 9.
        /// </summary>
        public Nullable<int> wr1TaxPercent { get; set; }
        public Nullable<bool> wr1UseFactureServiceTax { get; set; }
        public Nullable<int> wr1Service0TaxPercent { get; set; }
        public Nullable<int> wr1Service1TaxPercent { get; set; }
        public Nullable<int> wr1Service2TaxPercent { get; set; }
        public Nullable<int> wr1DefaultDiscount { get; set; }
        public Nullable<int> wr1DefaultWareCategoryDiscountPercent { get; set; }
        /// <summary>
        /// A byte?, so it holds 0 to 255 or null.
        /// </summary>
        public Nullable<byte> wr1WareStatus { get; set; }
        public string wr1ExternalAccountingId { get; set; }
        public Nullable<int> wr1WareIndex { get; set; }
        public Nullable<int> wr1GarnonoId { get; set; }

        /// <summary>
        /// The wc1 group, keyed by wc1WARE_CATEGORY_ID and matched from wr1WARE_CATEGORY_ID.
        /// </summary>
        public Nullable<int> wc1WARE_CATEGORY_ID { get; set; }
        public string wc1WARE_CATEGOR_NAME_VC { get; set; }
        public Nullable<bool> wc1WARE_CATEGORY_ACTIVE_BL { get; set; }
        public Nullable<int> wc1WARE_CATEGORY_TYPE_ID { get; set; }
        public Nullable<System.DateTime> wc1WARE_CATEGORY_LAST_MODIFIED_DT { get; set; }
        public Nullable<bool> wc1WARE_CATEGORY_SHOW_IN_SMENU_BL { get; set; }
        public Nullable<int> wc1BranchId { get; set; }
        public Nullable<int> wc1BranchEntityId { get; set; }
        public Nullable<bool> wc1IsDefinedOnServer { get; set; }
        public string wc1WARE_CATEGORY_DESCRIPTION_VC { get; set; }
        public Nullable<int> wc1DefaultDiscountPercent { get; set; }
        public Nullable<int> wc1WareCategoryIndex { get; set; }

        /// <summary>
        /// The mg1 group has only keys. mg1MEMBER_ID matches mb1MEMBER_ID, and mg1GROUP_ID has no
        /// matching group in this class.
        /// </summary>
        public Nullable<int> mg1MEMBER_GROUP_ID { get; set; }
        public Nullable<int> mg1MEMBER_ID { get; set; }
        public Nullable<int> mg1GROUP_ID { get; set; }

        /// <summary>
        /// The mk1 group, matched from mb1MEMBER_KIND_ID.
        /// </summary>
        public Nullable<int> mk1MEMBER_KIND_ID { get; set; }
        public string mk1MEMBER_KIND_NAME_VC { get; set; }
        public Nullable<int> mk1BranchId { get; set; }
        public Nullable<int> mk1BranchEntityId { get; set; }
        public Nullable<bool> mk1IsDefinedOnServer { get; set; }

        /// <summary>
        /// The rg1 group, matched from mb1REGION_ID and from ma1RegionId. Like f1, it keeps
        /// rg1BRANCH_ID and rg1BranchId as separate values.
        /// </summary>
        public Nullable<int> rg1REGION_ID { get; set; }
        public string rg1REGION_NAME_VC { get; set; }
        public Nullable<int> rg1REGION_MEMBER_PRICE_IN { get; set; }
        public Nullable<int> rg1REGION_FACTURE_OUTPUT_PRICE_IN { get; set; }
        public string rg1REGION_DESCRIPTION_VC { get; set; }
        public Nullable<int> rg1BRANCH_ID { get; set; }
        public Nullable<int> rg1BranchId { get; set; }
        public Nullable<int> rg1BranchEntityId { get; set; }
        public Nullable<bool> rg1IsDefinedOnServer { get; set; }

        /// <summary>
        /// The us1 group, matched from f1USERS_ID. f1FACTURE_PAYOFF_USER_ID and f1DeleteUserId are
        /// further user keys, but only one set of us1 values fits in an instance, so at most one of
        /// those users is described here.
        /// </summary>
        public Nullable<int> us1USERS_ID { get; set; }
        public Nullable<int> us1USER_GROUP_ID { get; set; }
        public string us1USERS_NAME_VC { get; set; }
        public string us1USERS_DESCRIPTION_VC { get; set; }
        public string us1USERS_FULL_NAME_VC { get; set; }
        public string us1USERS_ADDRESS_VC { get; set; }
        public string us1USERS_TELL_VC { get; set; }
        public string us1USERS_PASSWORD_VC { get; set; }
        public Nullable<bool> us1USERS_ENABLE { get; set; }
        public Nullable<bool> us1USERS_LOGIN_BL { get; set; }
        public Nullable<bool> us1USERS_CONSOL_ONLY_BL { get; set; }
        public Nullable<int> us1ACCOUNT_ID { get; set; }
        public Nullable<int> us1BranchId { get; set; }
        public Nullable<int> us1BranchEntityId { get; set; }
        public Nullable<bool> us1IsDefinedOnServer { get; set; }

        /// <summary>
        /// The p1 group, matched from f1Pager_ID.
        /// </summary>
        public Nullable<int> p1Pager_ID { get; set; }
        public string p1Pager_NAME_VC { get; set; }
        public string p1Pager_DESCRIPTION_VC { get; set; }
        public Nullable<bool> p1Pager_ACTIVE_BL { get; set; }

        /// <summary>
        /// The fo1 group, matched from f1FACTURE_OUTPUT_ID. fo1FACTURE_OUTPUT_KIND_ID leads on to
        /// fok1.
        /// </summary>
        public Nullable<int> fo1FACTURE_OUTPUT_ID { get; set; }
        public Nullable<int> fo1FACTURE_OUTPUT_KIND_ID { get; set; }
        public string fo1FACTURE_OUTPUT_NAME_VC { get; set; }
        public string fo1FACTURE_OUTPUT_DESCRIPTION_VC { get; set; }
        public Nullable<bool> fo1FACTURE_OUTPUT_ACTIVE_BL { get; set; }
        public Nullable<int> fo1ACCOUNT_ID { get; set; }
        public Nullable<int> fo1BranchId { get; set; }
        public Nullable<int> fo1BranchEntityId { get; set; }
        public Nullable<bool> fo1IsDefinedOnServer { get; set; }
        public Nullable<int> fo1FactureOutputState { get; set; }
        public Nullable<int> fo1TableShape { get; set; }
        public Nullable<int> fo1TableLocationX { get; set; }
        public Nullable<int> fo1TableLocationY { get; set; }

        /// <summary>
        /// The fok1 group, matched from fo1FACTURE_OUTPUT_KIND_ID.
        /// </summary>
        public Nullable<int> fok1FACTURE_OUTPUT_KIND_ID { get; set; }
        public string fok1FACTURE_OUTPUT_KIND_NAME_VC { get; set; }
        public Nullable<int> fok1FACTURE_OUTPUT_KIND_TYPE_ID { get; set; }
        public Nullable<int> fok1BranchId { get; set; }
        public Nullable<int> fok1BranchEntityId { get; set; }
        public Nullable<bool> fok1IsDefinedOnServer { get; set; }

        /// <summary>
        /// The ma1 group, matched from f1MemberAddressId through ma1Id. ma1MEMBER_ID points back to
        /// mb1, and ma1AddressType is a byte? holding 0 to 255 or null.
        /// </summary>
        public Nullable<int> ma1Id { get; set; }
        public Nullable<int> ma1MEMBER_ID { get; set; }
        public string ma1MemberAddress { get; set; }
        public Nullable<int> ma1RegionId { get; set; }
        public Nullable<byte> ma1AddressType { get; set; }

        /// <summary>
        /// The mp1 group, matched from f1MemberPhoneId through mp1Id. mp1MemberId points back to
        /// mb1, and mp1PhoneType is a byte?.
        /// </summary>
        public Nullable<int> mp1Id { get; set; }
        public Nullable<int> mp1MemberId { get; set; }
        public string mp1Phone { get; set; }
        public Nullable<byte> mp1PhoneType { get; set; }

        /// <summary>
        /// Placed after every other group, but by its prefix it belongs with the f1 values.
        /// </summary>
        public Nullable<int> f1GuestCount { get; set; }
    }
}
