/*
 * Models one invoice row as a plain object. Scalar properties hold its columns: ids, amounts and
 * counts as nullable ints, flags as nullable bools. Virtual reference properties point to single
 * related rows, and virtual collections hold the rows that point back to it. The constructor
 * starts every collection empty, so a new instance can gather lines, snapshots, transactions and
 * other child rows before it is stored. Nothing here computes or checks totals, so any relation
 * between the price fields is kept by the code that fills them.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public partial class FACTURE
    {
        /// <summary>
        /// Gives each of the twelve collection properties an empty HashSet, so a new instance can
        /// be iterated or added to without a null check. The setters stay public, so a caller can
        /// still replace a set or set it to null afterwards.
        /// </summary>
        public FACTURE()
        {
            this.BistPayBill = new HashSet<BistPayBill>();
            this.DISCOUNT_CARD_USAGE = new HashSet<DISCOUNT_CARD_USAGE>();
            this.DiscountGroupUsages = new HashSet<DiscountGroupUsages>();
            this.FACTURE_CONTAINER = new HashSet<FACTURE_CONTAINER>();
            this.FACTURE_LAST_VERSION = new HashSet<FACTURE_LAST_VERSION>();
            this.FACTURE_OUTPUT_ENTER_EXIT_FACTURE = new HashSet<FACTURE_OUTPUT_ENTER_EXIT_FACTURE>();
            this.KITCHEN_MONITOR_DATA = new HashSet<KITCHEN_MONITOR_DATA>();
            this.OnlineOrder = new HashSet<OnlineOrder>();
            this.TableServiceHistory = new HashSet<TableServiceHistory>();
            this.WARE_TRANSACTION = new HashSet<WARE_TRANSACTION>();
            this.FACTURE1 = new HashSet<FACTURE>();
            this.FACTURE2 = new HashSet<FACTURE>();
        }
        /// <summary>
        /// This is the only value-type column, so a new instance has FACTURE_ID 0 until a key is
        /// assigned, and every other scalar starts as null.
        /// </summary>
        public int FACTURE_ID { get; set; }
        /// <summary>
        /// BRANCH_ID and BranchId are separate columns, and this class does not say which one the
        /// Branches reference pairs with. Set whichever one the reading code expects rather than
        /// assuming the two match.
        /// </summary>
        public Nullable<int> BRANCH_ID { get; set; }
        public Nullable<int> USERS_ID { get; set; }
        public Nullable<int> MEMBER_ID { get; set; }
        public Nullable<int> FACTURE_DAMPING_IN { get; set; }
        public Nullable<int> FACTURE_INOUT_KIND_IN { get; set; }
        /// <summary>
        /// Despite the _IN suffix this is a nullable bool, so it has three states, and a test such
        /// as == true treats null the same as false.
        /// </summary>
        public Nullable<bool> FACTURE_ACCOUNTING_KIND_IN { get; set; }
        public Nullable<int> FACTURE_SERVICE_KIND_IN { get; set; }
        public Nullable<System.DateTime> FACTURE_TIMEDATE_DT { get; set; }
        public Nullable<System.DateTime> FACTURE_DEL_TIMEDATE_DT { get; set; }
        public string FACTURE_ADDRESS_VC { get; set; }
        public string FACTURE_DESCRIPTION_VC { get; set; }
        /// <summary>
        /// The class does not keep this flag in step with FACTURE_PAYOFF_DATETIME_DT or
        /// FACTURE_PAYOFF_USER_ID, so setting it alone leaves the time and user null.
        /// </summary>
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
        /// Amounts are whole numbers in nullable ints, so sums need care with nulls. For example,
        /// 1200 + a null tax price gives null with +, but gives 1200 when each term is written as
        /// value ?? 0.
        /// </summary>
        public Nullable<int> FACTURE_WARE_TOTAL_PRICE_IN { get; set; }
        /// <summary>
        /// The FACTURE_LAST_VERSION property has the same DESCRIPTIION spelling, so keep both names
        /// identical.
        /// </summary>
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
        /// A plain byte array, so == compares references. Compare contents, for example with
        /// SequenceEqual, to tell whether two instances carry the same revision.
        /// </summary>
        public byte[] RowRevision { get; set; }
        /// <summary>
        /// IsSynced and LastEditDateTime are plain auto-properties, and changing other fields does
        /// not touch them, so the code making an edit must set them itself.
        /// </summary>
        public Nullable<bool> IsSynced { get; set; }
        public Nullable<int> Tip { get; set; }
        public Nullable<int> Pager_ID { get; set; }
        public Nullable<int> MemberAddressId { get; set; }
        public Nullable<int> MemberPhoneId { get; set; }
        public Nullable<int> DiscountMasterId { get; set; }
        public Nullable<System.DateTime> LastEditDateTime { get; set; }
        public Nullable<int> GuestCount { get; set; }
        public string QrCode { get; set; }
        public string MiscellaneousMemberName { get; set; }
    
        /// <summary>
        /// Setting a reference property does not update the matching id property in this class, and
        /// the id property does not update the reference either.
        /// </summary>
        public virtual BANK_POS BANK_POS { get; set; }
        public virtual ICollection<BistPayBill> BistPayBill { get; set; }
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
        public virtual USERS USERS { get; set; }
        public virtual MEMBER MEMBER { get; set; }
        public virtual RESERVATION RESERVATION { get; set; }
        /// <summary>
        /// USERS, USERS1 and USERS2 are three references of the same type. Nothing here ties each
        /// one to a particular user id column, so do not pick one by its position.
        /// </summary>
        public virtual USERS USERS1 { get; set; }
        public virtual USERS USERS2 { get; set; }
        public virtual ICollection<KITCHEN_MONITOR_DATA> KITCHEN_MONITOR_DATA { get; set; }
        public virtual ICollection<OnlineOrder> OnlineOrder { get; set; }
        public virtual ICollection<TableServiceHistory> TableServiceHistory { get; set; }
        public virtual ICollection<WARE_TRANSACTION> WARE_TRANSACTION { get; set; }
        /// <summary>
        /// FACTURE1 and FACTURE2 both hold instances of this same type. A recursive walk over them
        /// can therefore return to an invoice it has already visited.
        /// </summary>
        public virtual ICollection<FACTURE> FACTURE1 { get; set; }
        public virtual ICollection<FACTURE> FACTURE2 { get; set; }
    }
}
