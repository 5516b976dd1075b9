/*
 * Maps an issued cheque to the OUTGOING_CHECK table, mirroring IncomingCheck from the paying side.
 * Each cheque belongs to a payment bill through PaymentBillId, is drawn on BankAccountId and is
 * made out to ReceiverId.
 */
namespace Zennenex.POS.Model.Accounting.EntityModels
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("OUTGOING_CHECK")]
    public class OutGoingCheck
    {
        [Column("OUTGOING_CHECK_ID")]
        [Key]
        public int Id { get; set; }
        [Column("PAYMENT_BILL_ID")]
        public int PaymentBillId { get; set; }
        [Column("OUTGOING_CHECK_SERIAL_NUMBER_VC")]
        public string SerialNumber { get; set; }
        [Column("OUTGOING_CHECK_DUE_DATE_DT")]
        public DateTime? DueDate { get; set; }
        [Column("OUTGOING_CHECK_PAY_DATE_DT")]
        public DateTime? PayDate { get; set; }
        /// <summary>
        /// A nullable long, so an unset price stays null rather than zero.
        /// </summary>
        [Column("OUTGOING_CHECK_PRICE_IN")]
        public long? Price { get; set; }
        /// <summary>
        /// A plain integer; no enum limits its values here.
        /// </summary>
        [Column("OUTGOING_CHECK_STATUS_IN")]
        public int Status { get; set; }
        [Column("BANK_ACCOUNT_ID")]
        public int BankAccountId { get; set; }
        [Column("RECIEVER_ACCOUNT_ID")]
        public int ReceiverId { get; set; }
        [Column("OUTGOING_CHECK_PAGE_NUMBER_IN")]
        public int? PageNumber { get; set; }
        [Column("OUTGOING_CHECK_DESCRIPTION_VC")]
        public string Description { get; set; }

    }
}
