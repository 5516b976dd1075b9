/*
 * Maps WARE_RECEIPT headers, each with an optional serial number and date, a user id and a
 * description of up to 500 characters. The constructor starts the container rows and the
 * transactions as empty sets, and those rows point back through their WareReceiptId. The branch
 * fields carry no Column attribute and map by their own names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    [Table("WARE_RECEIPT")]
    public class WareReceipt
    {
        public WareReceipt()
        {
            WareReceiptContainers = new HashSet<WareReceiptContainer>();
            WareTransactions = new HashSet<WareTransaction>();
        }

        [Key]
        [Column("WARE_RECEIPT_ID")]
        public int Id { get; set; }

        /// <summary>
        /// SerialNumber and Date are nullable, so a receipt may carry neither.
        /// </summary>
        [Column("WARE_RECEIPT_SERIAL_IN")]
        public int? SerialNumber { get; set; }

        [Column("WARE_RECEIPT_DATE_DT")]
        public DateTime? Date { get; set; }

        [Column("USER_ID")]
        public int UserId { get; set; }

        [StringLength(500)]
        [Column("WARE_RECEIPT_DESCRIBTION_VC")]
        public string Descriptions { get; set; }

        public int? BranchId { get; set; }

        public int? BranchEntityId { get; set; }

        public virtual ICollection<WareReceiptContainer> WareReceiptContainers { get; set; }
        public virtual ICollection<WareTransaction> WareTransactions { get; set; }
    }
}
