/*
 * Holds one invoice as plain settable properties: scalar columns, nullable ids that point at
 * related records, and navigation properties that hold those related records. The constructor
 * gives each of its ten collection navigations an empty HashSet. A newly created FACTURE can
 * therefore take lines, discount usages, versions and other related rows through Add without a
 * null check. FACTURE_ID is the only column that is a non-nullable value type, so code reading any
 * other number, flag or date must handle null for a value that was never set. Money amounts are
 * ints throughout, while the percentages on the lines are doubles.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public class FACTURE
    {
        /// <summary>
        /// The sets are only created here. Because every collection setter is public, a caller can
        /// still replace a set or assign null, so code that receives a FACTURE from elsewhere
        /// should not assume the sets are non-null.
        /// </summary>
        public FACTURE()
        {
            this.DISCOUNT_CARD_USAGE = new HashSet<DISCOUNT_CARD_USAGE>();
            this.DiscountGroupUsages = new HashSet<DiscountGroupUsages>();
            this.FACTURE_CONTAINER = new HashSet<FACTURE_CONTAINER>();
            this.FACTURE_LAST_VERSION = new HashSet<FACTURE_LAST_VERSION>();
            this.FACTURE_OUTPUT_ENTER_EXIT_FACTURE = new HashSet<FACTURE_OUTPUT_ENTER_EXIT_FACTURE>();
            this.KITCHEN_MONITOR_DATA = new HashSet<KITCHEN_MONITOR_DATA>();
            this.OnlineOrder = new HashSet<OnlineOrder>();
            this.WARE_TRANSACTION = new HashSet<WARE_TRANSACTION>();
            // FACTURE1 and FACTURE2 both hold FACTURE records, so the type refers to itself twice.
            // No scalar id on this class names either relation, so the two sets must not be
            // swapped or merged when code is edited.
            this.FACTURE1 = new HashSet<FACTURE>();
            this.FACTURE2 = new HashSet<FACTURE>();
        }
    
        /// <summary>
        /// Child rows point back here through their own FACTURE_ID, for example FACTURE_CONTAINER,
        /// FACTURE_LAST_VERSION and FACTURE_OUTPUT_ENTER_EXIT_FACTURE.
        /// </summary>
        public int FACTURE_ID { get; set; }
        /// <summary>
        /// BRANCH_ID here and BranchId further down are separate columns. Setting one does not set
        /// the other, so copy code has to fill each one itself.
        /// </summary>
        public Nullable<int> BRANCH_ID { get; set; }
        public Nullable<int> USERS_ID { get; set; }
        public Nullable<int> MEMBER_ID { get; set; }
        public Nullable<int> FACTURE_DAMPING_IN { get; set; }
        public Nullable<int> FACTURE_INOUT_KIND_IN { get; set; }
        /// <summary>
        /// Despite the _IN ending that it shares with the int columns, this column is a nullable
        /// bool.
        /// </summary>
        public Nullable<bool> FACTURE_ACCOUNTING_KIND_IN { get; set; }
        public Nullable<int> FACTURE_SERVICE_KIND_IN { get; set; }
        public Nullable<System.DateTime> FACTURE_TIMEDATE_DT { get; set; }
        public Nullable<System.DateTime> FACTURE_DEL_TIMEDATE_DT { get; set; }
        public string FACTURE_ADDRESS_VC { get; set; }
        public string FACTURE_DESCRIPTION_VC { get; set; }
        public Nullable<bool> FACTURE_PAYOFF_BL { get; set; }
        public Nullable<int> FACTURE_EXTRA_PAYMENT_IN { get; set; }
        public Nullable<int> FACTURE_DELIVERY_PAYMENT_IN { get; set; }
        public Nullable<int> FACTURE_SERVICE_TAX_IN { get; set; }
        public Nullable<int> FACTURE_OUTPUT_ID { get; set; }
        public Nullable<int> FACTURE_LAST_PRINT_NO_IN { get; set; }
        public Nullable<System.DateTime> FACTURE_PAYOFF_DATETIME_DT { get; set; }
        public Nullable<bool> FACTURE_DELIVERED_BL { get; set; }
        public Nullable<System.DateTime> FACTURE_DELIVERED_DATETIME_DT { get; set; }
        public Nullable<int> MATERIAL_RECEIPT_ID { get; set; }
        public Nullable<int> FACTURE_ORDER_PRINT_NO_IN { get; set; }
        public Nullable<bool> FACTURE_DEBIT_BL { get; set; }
        public Nullable<int> FINANCIAL_YEAR_ID { get; set; }
        public Nullable<int> FACTURE_OUTPUT_PRICE_IN { get; set; }
        public Nullable<int> FACTURE_OUTPUT_DELIVEREDBY_ID { get; set; }
        public Nullable<int> FACTURE_TAX_IN { get; set; }
        public Nullable<bool> FACTURE_ACCOUNTING_SAVED_BL { get; set; }
        public Nullable<bool> FACTURE_IS_FACTURE_OUTPUT_RESERVED_BL { get; set; }
        public Nullable<int> RESERVATION_ID { get; set; }
        public Nullable<int> FACTURE_EARNEST_MONEY_IN { get; set; }
        public Nullable<int> FACTURE_DAMPING_PRICE_IN { get; set; }
        public string FACTURE_READY_SMS_NUMBER { get; set; }
        public Nullable<int> FACTURE_COMPANY_CARD_PRICE_IN { get; set; }
        public Nullable<int> FACTURE_BANK_POS_PRICE_IN { get; set; }
        public Nullable<int> BANK_POS_ID { get; set; }
        public Nullable<int> COMPANY_CARD_ID { get; set; }
        /// <summary>
        /// These four totals are nullable here but plain int in FACTURE_LAST_VERSION. Copying an
        /// invoice into a version row therefore needs a value chosen for null, for example
        /// FACTURE_TAX_PRICE_IN ?? 0, or the assignment will not compile.
        /// </summary>
        public Nullable<int> FACTURE_WARE_TOTAL_PRICE_IN { get; set; }
        public Nullable<int> FACTURE_DESCRIPTIION_TOTAL_PRICE_IN { get; set; }
        public Nullable<int> FACTURE_SERVICE_TAX_PRICE_IN { get; set; }
        public Nullable<int> FACTURE_TAX_PRICE_IN { get; set; }
        public Nullable<int> FACTURE_PRICE_ROUND_AMOUNT_IN { get; set; }
        public Nullable<bool> FACTURE_HAS_DISCOUNT_GROUP_BL { get; set; }
        public Nullable<int> SOURCE_TYPE_ID { get; set; }
        public Nullable<int> SERVER_ID { get; set; }
        public Nullable<int> FACTURE_PAYOFF_USER_ID { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public Nullable<int> DeliveryPaymentDiscountPrice { get; set; }
        public Nullable<int> DeliveryPaymentTaxPrice { get; set; }
        public Nullable<int> WareDefaultDiscountTotalPrice { get; set; }
        public Nullable<int> DiscountSourceTypeId { get; set; }
        public Nullable<int> FACTURE_Total_PRINT_NO_IN { get; set; }
        public string FACTURE_KitchenDescription_VC { get; set; }
        public Nullable<int> FACTURE_TOTAL_PRICE_IN { get; set; }
        public Nullable<int> DebitAmount { get; set; }
        public Nullable<int> FactureNumber { get; set; }
        public Nullable<System.DateTime> DeliverTime { get; set; }
        public Nullable<int> DeleteUserId { get; set; }
        /// <summary>
        /// Because this is a byte array, == compares references, not contents. Two revisions read
        /// separately must be compared element by element, for example with SequenceEqual.
        /// </summary>
        public byte[] RowRevision { get; set; }
        public Nullable<bool> IsSynced { get; set; }
        public Nullable<int> Tip { get; set; }
        public Nullable<int> Pager_ID { get; set; }
        public Nullable<int> MemberAddressId { get; set; }
        public Nullable<int> MemberPhoneId { get; set; }
        public Nullable<int> DiscountMasterId { get; set; }
        public Nullable<System.DateTime> LastEditDateTime { get; set; }
        public Nullable<int> GuestCount { get; set; }
        public string QrCode { get; set; }
    
        public virtual BANK_POS BANK_POS { get; set; }
        public virtual Branches Branches { get; set; }
        public virtual COMPANY_CARD COMPANY_CARD { get; set; }
        public virtual ICollection<DISCOUNT_CARD_USAGE> DISCOUNT_CARD_USAGE { get; set; }
        public virtual ICollection<DiscountGroupUsages> DiscountGroupUsages { get; set; }
        public virtual DiscountMaster DiscountMaster { get; set; }
        public virtual DiscountSourceTypes DiscountSourceTypes { get; set; }
        public virtual ICollection<FACTURE_CONTAINER> FACTURE_CONTAINER { get; set; }
        public virtual FACTURE_OUTPUT FACTURE_OUTPUT { get; set; }
        public virtual FactureSourceTypes FactureSourceTypes { get; set; }
        public virtual ICollection<FACTURE_LAST_VERSION> FACTURE_LAST_VERSION { get; set; }
        public virtual ICollection<FACTURE_OUTPUT_ENTER_EXIT_FACTURE> FACTURE_OUTPUT_ENTER_EXIT_FACTURE { get; set; }
        public virtual Pager Pager { get; set; }
        /// <summary>
        /// USERS, USERS1 and USERS2 are three separate references of the same type. Nothing in this
        /// class pairs them with USERS_ID, FACTURE_PAYOFF_USER_ID, DeleteUserId or
        /// FACTURE_OUTPUT_DELIVEREDBY_ID, so the numbering must not be read as a mapping.
        /// </summary>
        public virtual USERS USERS { get; set; }
        public virtual MEMBER MEMBER { get; set; }
        public virtual RESERVATION RESERVATION { get; set; }
        public virtual USERS USERS1 { get; set; }
        public virtual USERS USERS2 { get; set; }
        public virtual ICollection<KITCHEN_MONITOR_DATA> KITCHEN_MONITOR_DATA { get; set; }
        public virtual ICollection<OnlineOrder> OnlineOrder { get; set; }
        public virtual ICollection<WARE_TRANSACTION> WARE_TRANSACTION { get; set; }
        public virtual ICollection<FACTURE> FACTURE1 { get; set; }
        public virtual ICollection<FACTURE> FACTURE2 { get; set; }
    }
}
