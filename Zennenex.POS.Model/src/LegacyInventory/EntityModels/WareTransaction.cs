/*
 * Maps WARE_TRANSACTION rows: a quantity of one ware, typed by WareTransactionTypeId, with an
 * optional date and optional links to a facture and to a ware receipt.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    [Table("WARE_TRANSACTION")]
    public class WareTransaction
    {
        [Key]
        [Column("WARE_TRANSACTION_ID")]
        public int Id { get; set; }

        [Column("WARE_ID")]
        public int WareId { get; set; }
        [Column("WARE_TRANSACTION_TYPE_ID")]
        public int WareTransactionTypeId { get; set; }

        [Column("WARE_TRANSACTION_QUANTITY_FL")]

        public double Quantity { get; set; }

        /// <summary>
        /// FactureId has no navigation here, while WareReceiptId pairs with the WareReceipt
        /// navigation; either may be null, so a row need not reference a facture or a receipt.
        /// </summary>
        [Column("FACTURE_ID")]
        public int? FactureId { get; set; }

        [Column("WARE_RECEIPT_ID")]
        public int? WareReceiptId { get; set; }

        [Column("WARE_TRANSACTION_DATE_DT")]
        public DateTime? Date { get; set; }

        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        public virtual Ware Ware { get; set; }

        public virtual WareReceipt WareReceipt { get; set; }

        public virtual WareTransactionType WareTransactionType { get; set; }
    }

}
