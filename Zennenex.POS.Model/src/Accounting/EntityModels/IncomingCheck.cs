/*
 * Maps a received cheque to the INCOMING_CHECK table. Each cheque belongs to a receipt bill
 * through ReceiptBillId. It can also point to a payment bill through the nullable PaymentBillId
 * and to a final account through FinalAccountId. Status is a plain integer with no enum tied to it
 * here.
 */
namespace Zennenex.POS.Model.Accounting.EntityModels
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("INCOMING_CHECK")]
    public class IncomingCheck
    {

        [Column("INCOMING_CHECK_ID")]
        [Key]
        public int Id { get; set; }

        [Column("RECIEPT_BILL_ID")]
        public int ReceiptBillId { get; set; }

        [Column("INCOMING_CHECK_SERIAL_NUMBER_VC")]
        public string SerialNumber { get; set; }

        [Column("INCOMING_CHECK_DUE_DATE_DT")]
        public DateTime? DueDate { get; set; }

        [Column("INCOMING_CHECK_RECIEVE_DATE_DT")]
        public DateTime? ReceiverDate { get; set; }

        /// <summary>
        /// A nullable long, so the amount holds no fractional part and an unset price stays null
        /// rather than zero.
        /// </summary>
        [Column("INCOMING_CHECK_PRICE_IN")]
        public long? Price { get; set; }

        [Column("INCOMING_CHECK_ACCOUNT_NUMBER_VC")]
        public string AccountNumber { get; set; }

        [Column("INCOMING_CHECK_BANK_NAME_VC")]
        public string BankName { get; set; }

        [Column("INCOMING_CHECK_STATUS_IN")]
        public int Status { get; set; }

        /// <summary>
        /// Required, unlike FinalAccountId and PaymentBillId, which are nullable and can be left
        /// empty.
        /// </summary>
        [Column("INCOMING_CHECK_RECIEVER_ACCOUNT_ID")]
        public int ReceiverAccountId { get; set; }

        [Column("INCOMING_CHECK_PAGE_NUMBER_IN")]
        public int? PageNumber { get; set; }

        [Column("RECIEVER_PAYMENT_BILL_ID")]
        public int? PaymentBillId { get; set; }

        [Column("INCOMING_CHECK_PAY_DATE_DT")]
        public DateTime? PayDate { get; set; }

        [Column("INCOMING_CHECK_FINAL_ACCOUNT_ID")]
        public int? FinalAccountId { get; set; }

        [Column("INCOMING_CHECK_DESCRIPTION_VC")]
        public string Description { get; set; }
    }
}
