/*
 * Entity mapped to SyncInfo. Each row records a sync date and a date range for one software type
 * name and table type name, plus an FKId pointing at a related row.
 */
namespace Zennenex.POS.Model.Sales.EntityModels
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("SyncInfo")]
    public class SyncInfo
    {
        [Key]
        public int Id { get; set; }

        /// <summary>
        /// All three dates are nullable, so a row may exist before any sync has run.
        /// </summary>
        public DateTime? SyncDate { get; set; }

        public DateTime? FromDate { get; set; }

        public DateTime? ToDate { get; set; }

        public string SoftwareTypeName { get; set; }

        public string TableTypeName { get; set; }

        public int FKId { get; set; }
    }
}
