/*
 * Plain entity for one FACTURE row, a header that ties together a member, users, an optional bank
 * POS, its FACTURE_CONTAINER lines and any online orders. Its amounts, counts and ids are nullable
 * ints, so null stands apart from zero and no fractional amount can be stored. The class computes
 * nothing, so totals such as FACTURE_TOTAL_PRICE_IN hold whatever the saving code put there.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Online.Lorviro.Models
{
    public class FACTURE
    {
        public FACTURE()
        {
            // Only the two collections are set here; the single references below stay null on a
            // new instance until they are assigned or loaded.
            this.FACTURE_CONTAINER = new HashSet<FACTURE_CONTAINER>();
            this.OnlineOrders = new HashSet<OnlineOrder>();
        }

        /// <summary>
        /// FACTURE_ID is the only non-nullable value-type field; every other number, flag and date
        /// here may be null.
        /// </summary>
        public int FACTURE_ID { get; set; }
        public Nullable<int> BRANCH_ID { get; set; }
        public Nullable<int> USERS_ID { get; set; }
        public Nullable<int> MEMBER_ID { get; set; }
        public Nullable<int> FACTURE_DAMPING_IN { get; set; }
        public Nullable<int> FACTURE_INOUT_KIND_IN { get; set; }
        /// <summary>
        /// Despite the _IN suffix this is a nullable bool, so it holds true, false or null rather
        /// than a number.
        /// </summary>
        public Nullable<bool> FACTURE_ACCOUNTING_KIND_IN { get; set; }
        public Nullable<int> FACTURE_SERVICE_KIND_IN { get; set; }
        /// <summary>
        /// All dates are nullable DateTime with no kind set here, so whether they are local or UTC
        /// depends entirely on the code that writes them.
        /// </summary>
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
        /// <summary>
        /// The class sets no link between this amount and BANK_POS_ID; each is stored as given, so
        /// one can be set while the other is null.
        /// </summary>
        public Nullable<int> FACTURE_BANK_POS_PRICE_IN { get; set; }
        public Nullable<int> BANK_POS_ID { get; set; }
        public Nullable<int> COMPANY_CARD_ID { get; set; }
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
        /// RowRevision is raw bytes with no logic here; the class neither fills it nor compares it.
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
    
        /// <summary>
        /// Null when no row is linked or it has not been loaded. It is virtual, so Entity Framework
        /// can override it with a lazy-loading proxy when that is turned on.
        /// </summary>
        public virtual BANK_POS BANK_POS { get; set; }
        public virtual ICollection<FACTURE_CONTAINER> FACTURE_CONTAINER { get; set; }
        public virtual MEMBER MEMBER { get; set; }
        public virtual ICollection<OnlineOrder> OnlineOrders { get; set; }
        /// <summary>
        /// USER, USER1 and USER2 are three separate user references. Nothing in this class says
        /// which of USERS_ID, FACTURE_PAYOFF_USER_ID or DeleteUserId each one follows, so check the
        /// mapping before relying on one.
        /// </summary>
        public virtual USER USER { get; set; }
        public virtual USER USER1 { get; set; }
        public virtual USER USER2 { get; set; }
    }
}
