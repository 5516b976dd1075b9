namespace Zennenex.POS.Model.Accounting.EntityModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Maps the ACCOUNTING_BILL table: one voucher of a financial year, made of articles.
    /// </summary>
    [Table("ACCOUNTING_BILL")]
    public class AccountingBill
    {
        /// <summary>
        /// Starts Articles empty so lines can be added to a new bill before it is saved.
        /// </summary>
        public AccountingBill()
        {
            Articles = new HashSet<Article>();
        }
        [Column("ACCOUNTING_BILL_ID")]
        [Key]
        public int Id { get; set; }
        [Column("FINANCIAL_YEAR_ID")]
        public int FinancialYearId { get; set; }
        [Column("ACCOUNTING_BILL_SERIAL_NUMBER_IN")]
        public int SerialNumber { get; set; }
        /// <summary>
        /// Nullable, so a bill can be stored before its date is set.
        /// </summary>
        [Column("ACCOUNTING_BILL_TIMEDATE_DT")]
        public DateTime? Date { get; set; }
        [Column("ACCOUNTING_BILL_OWNER_ID")]
        public int? OwnerUserId { get; set; }
        /// <summary>
        /// SaverUserId and SaveDate are nullable, so a bill that is not yet saved can leave them
        /// empty.
        /// </summary>
        [Column("ACCOUNTING_BILL_IS_SAVED_BL")]
        public bool IsSaved { get; set; }
        [Column("ACCOUNTING_BILL_SAVER_ID")]
        public int? SaverUserId { get; set; }
        [Column("ACCOUNTING_BILL_SAVE_TIMEDATE_DT")]
        public DateTime? SaveDate { get; set; }
        [Column("ACCOUNTING_BILL_DESCRIPTION_VC")]
        public string Descriptions { get; set; }

        public virtual FinancialYear FinancialYear { get; set; }
        public virtual ICollection<Article> Articles { get; set; }
    }
}
