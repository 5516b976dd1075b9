/*
 * Maps a payment voucher to the PAYMENT_BILL table, recording money from PayerAccountId to
 * ReceiveAccountId within a financial year. FinancialId holds the FINANCIAL_YEAR_ID key, and
 * outgoing cheques refer back to a bill through their PaymentBillId.
 */
namespace Zennenex.POS.Model.Accounting.EntityModels
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    [Table("PAYMENT_BILL")]
    public class PaymentBill
    {
        [Column("PAYMENT_BILL_ID")]
        [Key]
        public int Id { get; set; }
        [Column("FINANCIAL_YEAR_ID")]
        public int FinancialId { get; set; }
        [Column("PAYMENT_BILL_SERIAL_NUMBER_IN")]
        public int SerialNumber { get; set; }
        [Column("PAYMENT_BILL_OWNER_ID")]
        public int OwnerId { get; set; }
        [Column("PAYMENT_BILL_TIMEDATE_DT")]
        public DateTime? Date { get; set; }
        [Column("RECIEVER_ACCOUNT_ID")]
        public int ReceiveAccountId { get; set; }
        [Column("PAYER_ACCOUNT_ID")]
        public int PayerAccountId { get; set; }
        [Column("PAYMENT_BILL_CASH_PRICE_IN")]
        public long? CashPrice { get; set; }
        /// <summary>
        /// IsSaved, SaverId and SaveDate together record whether, by whom and when the bill was
        /// saved. The last two are nullable, so an unsaved bill can leave them empty.
        /// </summary>
        [Column("PAYMENT_BILL_IS_SAVED_BL")]
        public bool IsSaved { get; set; }
        [Column("PAYMENT_BILL_SAVER_ID")]
        public int? SaverId { get; set; }
        [Column("PAYMENT_BILL_SAVE_TIMEDATE_DT")]
        public DateTime? SaveDate { get; set; }
        [Column("PAYMENT_BILL_DESCRIPTION_VC")]
        public string Description { get; set; }
        /// <summary>
        /// Type and ForeignId are nullable integers with no enum or relation declared here.
        /// </summary>
        [Column("PAYMENT_BILL_TYPE")]
        public int? Type { get; set; }
        [Column("FOREIGN_ID")]
        public int? ForeignId { get; set; }
    }
}
