/*
 * Holds a saved copy of an invoice's header columns. It is numbered by
 * FACTURE_LAST_VERSION_VERSION_IN, tied to the live invoice by the required FACTURE_ID, and owns
 * copies of the lines in FACTURE_CONTAINER_LAST_VERSION, which the constructor starts empty. It
 * mirrors most FACTURE columns under the same names. Tip, GuestCount, DebitAmount, the discount
 * fields and others have no counterpart, so a version does not keep them.
 */
namespace Zennenex.POS.Data.DataModel
{
    using System;
    using System.Collections.Generic;
    
    public partial class FACTURE_LAST_VERSION
    {
        public FACTURE_LAST_VERSION()
        {
            this.FACTURE_CONTAINER_LAST_VERSION = new HashSet<FACTURE_CONTAINER_LAST_VERSION>();
        }
    
        public int FACTURE_LAST_VERSION_ID { get; set; }
        /// <summary>
        /// The version number is nullable and nothing here increments it, so the code saving a
        /// snapshot must choose the next value.
        /// </summary>
        public Nullable<int> FACTURE_LAST_VERSION_VERSION_IN { get; set; }
        /// <summary>
        /// Non-nullable, so a snapshot built before its invoice has a key carries FACTURE_ID 0.
        /// </summary>
        public int FACTURE_ID { get; set; }
        public Nullable<int> BRANCH_ID { get; set; }
        public Nullable<int> USERS_ID { get; set; }
        public Nullable<int> MEMBER_ID { get; set; }
        public Nullable<int> FACTURE_DAMPING_IN { get; set; }
        public Nullable<int> FACTURE_INOUT_KIND_IN { get; set; }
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
        /// These four totals are non-nullable ints, while the same columns on FACTURE are int?, so
        /// copying needs an explicit choice. For example, source.FACTURE_TAX_PRICE_IN ?? 0 stores 0
        /// for a null tax, while .Value on null throws InvalidOperationException. The round amount
        /// and grand total below stay nullable.
        /// </summary>
        public int FACTURE_WARE_TOTAL_PRICE_IN { get; set; }
        public int FACTURE_DESCRIPTIION_TOTAL_PRICE_IN { get; set; }
        public int FACTURE_SERVICE_TAX_PRICE_IN { get; set; }
        public int FACTURE_TAX_PRICE_IN { get; set; }
        public Nullable<int> FACTURE_PRICE_ROUND_AMOUNT_IN { get; set; }
        public Nullable<int> FACTURE_TOTAL_PRICE_IN { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public byte[] RowRevision { get; set; }
    
        public virtual Branches Branches { get; set; }
        public virtual FACTURE FACTURE { get; set; }
        public virtual ICollection<FACTURE_CONTAINER_LAST_VERSION> FACTURE_CONTAINER_LAST_VERSION { get; set; }
    }
}
