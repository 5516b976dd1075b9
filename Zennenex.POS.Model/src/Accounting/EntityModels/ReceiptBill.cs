/*
 * Maps a receipt voucher to the RECEIPT_BILL table as the counterpart of PaymentBill. It records
 * money from PayerAccountId to ReceiverId within the financial year held in FinancialId. Incoming
 * cheques refer back to a receipt through their ReceiptBillId, and the cash part of the receipt is
 * kept in CashPrice.
 */
namespace Zennenex.POS.Model.Accounting.EntityModels
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("RECEIPT_BILL")]
    public class ReceiptBill
    {
        [Column("RECEIPT_BILL_ID")]
        [Key]
        public int Id { get; set; }

        [Column("FINANCIAL_YEAR_ID")]
        public int FinancialId { get; set; }

        [Column("RECEIPT_BILL_SERIAL_NUMBER_IN")]
        public int SerialNumber { get; set; }

        [Column("RECEIPT_BILL_OWNER_ID")]
        public int OwnerId { get; set; }

        [Column("RECEIPT_BILL_TIMEDATE_DT")]
        public DateTime? Date { get; set; }

        [Column("PAYER_ACCOUNT_ID")]
        public int PayerAccountId { get; set; }

        [Column("RECIEVER_ACCOUNT_ID")]
        public int ReceiverId { get; set; }

        /// <summary>
        /// A nullable long holding only the cash part; each cheque amount sits in the Price of an
        /// IncomingCheck row.
        /// </summary>
        [Column("RECEIPT_BILL_CASH_PRICE_IN")]
        public long? CashPrice { get; set; }

        [Column("RECEIPT_BILL_IS_SAVED_BL")]
        public bool IsSaved { get; set; }

        [Column("RECEIPT_BILL_SAVER_ID")]
        public int? SaverId { get; set; }

        [Column("RECEIPT_BILL_SAVE_DATETIME_DT")]
        public DateTime? SaveDate { get; set; }

        [Column("RECEIPT_BILL_DESCRIPTION_VC")]
        public string Description { get; set; }
        
        [Column("RECEIPT_BILL_TYPE")]
        public int? Type { get; set; }

        [Column("FOREIGN_ID")]
        public int? ForeignId { get; set; }
        
        /// <summary>
        /// The property name and the column name differ, so changing one alone breaks the mapping.
        /// </summary>
        [Column("IS_SALE_FACTURE_ARCHIVED_BL")]
        public bool IsArchived { get; set; }

    }
}
