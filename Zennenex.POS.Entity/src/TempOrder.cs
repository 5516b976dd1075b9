/*
 * Holds a temporary order with a full set of facture header fields. These cover branch, user and
 * member ids, kind codes, timestamps, address and descriptions, payment and delivery state, print
 * counters, price parts, sync data, and its TempOrderItem lines. Apart from Id, every value field
 * is nullable or a reference type, so any subset can be left unset. The constructor starts the
 * item collection empty. Nothing here is computed or validated; totals such as
 * FACTURE_TOTAL_PRICE_IN sit beside their parts and must be set by the code that fills the order.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class TempOrder
    {
        public TempOrder()
        {
            this.TempOrderItem = new HashSet<TempOrderItem>();
        }

        public int Id { get; set; }
        public Nullable<int> BRANCH_ID { get; set; }
        public Nullable<int> USERS_ID { get; set; }
        public Nullable<int> MEMBER_ID { get; set; }
        public Nullable<int> FACTURE_DAMPING_IN { get; set; }
        public Nullable<int> FACTURE_INOUT_KIND_IN { get; set; }
        /// <summary>
        /// This is a Nullable&lt;bool&gt;, so it holds true, false or null, not a numeric kind.
        /// </summary>
        public Nullable<bool> FACTURE_ACCOUNTING_KIND_IN { get; set; }
        public Nullable<int> FACTURE_SERVICE_KIND_IN { get; set; }
        /// <summary>
        /// These timestamps and DeliverTime are nullable DateTime values with no order enforced
        /// between them.
        /// </summary>
        public Nullable<System.DateTime> FACTURE_TIMEDATE_DT { get; set; }
        public Nullable<System.DateTime> FACTURE_DEL_TIMEDATE_DT { get; set; }
        public string FACTURE_ADDRESS_VC { get; set; }
        public string FACTURE_DESCRIPTION_VC { get; set; }
        /// <summary>
        /// Each Nullable&lt;bool&gt; flag here has three states, and null must be handled
        /// separately from false. Nothing ties a flag to its date, such as
        /// FACTURE_PAYOFF_DATETIME_DT.
        /// </summary>
        public Nullable<bool> FACTURE_PAYOFF_BL { get; set; }
        public Nullable<int> FACTURE_EXTRA_PAYMENT_IN { get; set; }
        public Nullable<int> FACTURE_DELIVERY_PAYMENT_IN { get; set; }
        public Nullable<int> FACTURE_SERVICE_TAX_IN { get; set; }
        public Nullable<int> FACTURE_OUTPUT_ID { get; set; }
        /// <summary>
        /// FACTURE_LAST_PRINT_NO_IN, FACTURE_ORDER_PRINT_NO_IN and FACTURE_Total_PRINT_NO_IN are
        /// separate counters; updating one does not change the others.
        /// </summary>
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
        /// Price parts are nullable ints in whole units. C# lifted operators make 50000 + null
        /// evaluate to null, so a sum over these fields is null if any part is null unless each
        /// part is defaulted first.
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
        /// A byte array that may be null; this class neither fills it nor compares it.
        /// </summary>
        public byte[] RowRevision { get; set; }
        /// <summary>
        /// Nullable, so null is distinct from false.
        /// </summary>
        public Nullable<bool> IsSynced { get; set; }
        public string FullName { get; set; }

        public virtual BANK_POS BANK_POS { get; set; }
        public virtual Branches Branches { get; set; }
        public virtual COMPANY_CARD COMPANY_CARD { get; set; }
        public virtual DiscountSourceTypes DiscountSourceTypes { get; set; }
        public virtual FACTURE_OUTPUT FACTURE_OUTPUT { get; set; }
        public virtual FactureSourceTypes FactureSourceTypes { get; set; }
        public virtual MEMBER MEMBER { get; set; }
        public virtual RESERVATION RESERVATION { get; set; }
        public virtual USERS USERS { get; set; }
        /// <summary>
        /// Three independent USERS references sit beside the id fields USERS_ID,
        /// FACTURE_PAYOFF_USER_ID and DeleteUserId. No code here ties a particular reference to a
        /// particular id, so check the mapping before relying on one.
        /// </summary>
        public virtual USERS USERS1 { get; set; }
        public virtual USERS USERS2 { get; set; }
        public virtual ICollection<TempOrderItem> TempOrderItem { get; set; }
    }
}
