/*
 * A flat record of one received check, holding dates, amount, bank details, status and account
 * ids. It has virtual references to two accounts, a status, a payment bill and a receipt bill, and
 * with no constructor every reference starts null.
 */
using System;

namespace Zennenex.POS.Entity
{
    public partial class INCOMING_CHECK
    {
        public int INCOMING_CHECK_ID { get; set; }
        public int RECIEPT_BILL_ID { get; set; }
        public string INCOMING_CHECK_SERIAL_NUMBER_VC { get; set; }
        public DateTime? INCOMING_CHECK_DUE_DATE_DT { get; set; }
        public DateTime? INCOMING_CHECK_RECIEVE_DATE_DT { get; set; }
        /// <summary>
        /// A nullable long, so a missing amount (null) differs from an amount of 0.
        /// </summary>
        public long? INCOMING_CHECK_PRICE_IN { get; set; }
        public string INCOMING_CHECK_ACCOUNT_NUMBER_VC { get; set; }
        public string INCOMING_CHECK_BANK_NAME_VC { get; set; }
        /// <summary>
        /// Non-nullable, so it is 0 on a new instance, and it is not tied to the CHECK_STATUS
        /// reference below.
        /// </summary>
        public int INCOMING_CHECK_STATUS_IN { get; set; }
        public int INCOMING_CHECK_RECIEVER_ACCOUNT_ID { get; set; }
        public int? INCOMING_CHECK_PAGE_NUMBER_IN { get; set; }
        public int? RECIEVER_PAYMENT_BILL_ID { get; set; }
        public DateTime? INCOMING_CHECK_PAY_DATE_DT { get; set; }
        public int? INCOMING_CHECK_FINAL_ACCOUNT_ID { get; set; }
        public string INCOMING_CHECK_DESCRIPTION_VC { get; set; }

        /// <summary>
        /// ACCOUNT and ACCOUNT1 are two references of the same type. Nothing here shows which of
        /// the receiver or final account ids each one matches.
        /// </summary>
        public virtual ACCOUNT ACCOUNT { get; set; }
        public virtual ACCOUNT ACCOUNT1 { get; set; }
        public virtual CHECK_STATUS CHECK_STATUS { get; set; }
        public virtual PAYMENT_BILL PAYMENT_BILL { get; set; }
        public virtual RECEIPT_BILL RECEIPT_BILL { get; set; }
    }
}
