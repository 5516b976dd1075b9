/*
 * Maps WARE_RECEIPT_CONTAINER lines, each recording for one ware on one receipt a previous
 * quantity, a real previous quantity and an optional input quantity.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    [Table("WARE_RECEIPT_CONTAINER")]
    public class WareReceiptContainer
    {
        [Key]
        [Column("WARE_RECEIPT_CONTAINER_ID")]
        public int Id { get; set; }
        [Column("WARE_RECEIPT_ID")]

        public int WareReceiptId { get; set; }
        [Column("WARE_ID")]
        public int WareId { get; set; }

        /// <summary>
        /// Both previous quantities are non-null doubles that default to 0; InputQuantity alone can
        /// be null, so readers must handle a missing input.
        /// </summary>
        [Column("WARE_RECEIPT_CONTAINER_PERVIOUS_QUANTITY_FL")]
        public double PreviousQuantity { get; set; }

        [Column("WARE_RECEIPT_CONTAINER_REAL_PERVIOUS_QUANTITY_FL")]
        public double RealPreviousQuantity { get; set; }


        [Column("WARE_RECEIPT_CONTAINER_INPUT_QUANTITY_FL")]
        public double? InputQuantity { get; set; }

        public virtual Ware Ware { get; set; }

        public virtual WareReceipt WareReceipt { get; set; }

    }
}
