/*
 * Stores a bill created for an optional Facture, with an external BillId, a raw byte Status and a
 * creation time.
 */
namespace Zennenex.POS.Model.Sales.EntityModels
{
    using Zennenex.POS.Model.Sales.Enums;
    using System;
    using System.ComponentModel.DataAnnotations.Schema;

    [Table("BistPayBill")]
    public class BistPayBill
    {
        [System.ComponentModel.DataAnnotations.Key]
        public int Id { get; set; }

        public int? FactureId { get; set; }

        public string BillId { get; set; }

        public byte? Status { get; set; }

        public DateTime? CreatedOn { get; set; }

        /// <summary>
        /// Read-only and unmapped. A null Status yields the enum value -1 instead of null, and
        /// Status 2 yields (BistPayBillStatus)2, so the result is never null.
        /// </summary>
        [NotMapped]
        public BistPayBillStatus? StatusName { get { return (BistPayBillStatus?)Status ?? (BistPayBillStatus?)(-1); } }
    }
}
