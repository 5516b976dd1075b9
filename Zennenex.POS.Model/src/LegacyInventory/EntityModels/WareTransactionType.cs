/*
 * Maps WARE_TRANSACTION_TYPE, a named type whose id WareTransaction rows carry in
 * WareTransactionTypeId. The constructor starts the WareTransactions set empty, and names hold up
 * to 150 characters.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    [Table("WARE_TRANSACTION_TYPE")]
    public class WareTransactionType
    {
        public WareTransactionType()
        {
            WareTransactions = new HashSet<WareTransaction>();
        }

        [Column("WARE_TRANSACTION_TYPE_ID")]
        [Key]
        public int Id { get; set; }
        [Column("WARE_TRANSACTION_TYPE_NAME_VC")]
        [StringLength(150)]
        public string Name { get; set; }

        public virtual ICollection<WareTransaction> WareTransactions { get; set; }

    }
}
