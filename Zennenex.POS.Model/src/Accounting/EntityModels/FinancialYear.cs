/*
 * Maps a financial-year row to the FINANCIAL_YEAR table, binding each property to its column
 * through the Column attribute. A year has a name, start and end dates and two flags, and reaches
 * its accounting bills through a virtual navigation collection.
 */
namespace Zennenex.POS.Model.Accounting.EntityModels
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("FINANCIAL_YEAR")]
    public class FinancialYear
    {
        public FinancialYear()
        {
            // Starts the collection empty, so bills can be added to a new year without a null
            // check.
            AccountingBills = new HashSet<AccountingBill>();
        }
        [Column("FINANCIAL_YEAR_ID")]
        [Key]
        public int Id { get; set; }
        /// <summary>
        /// Name is required and limited to 50 characters, while Descriptions allows 80.
        /// </summary>
        [Column("FINANCIAL_YEAR_NAME_VC")]
        [Required]
        [StringLength(50)]
        public string Name { get; set; }
        [Column("FINANCIAL_YEAR_STARTDATE_DT")]
        public DateTime StartDate { get; set; }
        [Column("FINANCIAL_YEAR_ENDDATE_DT")]
        public DateTime EndDate { get; set; }
        [Column("FINANCIAL_YEAR_DESCRIPTION_VC")]
        [StringLength(80)]
        public string Descriptions { get; set; }
        [Column("FINANCIAL_YAER_IS_ENDED")]
        public bool IsEnded { get; set; }
        [Column("FINANCIAL_YEAR_IS_ACTIVE")]
        public bool IsActive { get; set; }
        public virtual ICollection<AccountingBill> AccountingBills { get; set; }

    }
}
