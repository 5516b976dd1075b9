namespace Zennenex.POS.Model.BaseInventory.EntityModels
{
    using System.Collections.Generic;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;

    /// <summary>
    /// Maps the InventoryTransactionTypes table; a row is known by its module and type id together.
    /// </summary>
    public class InventoryTransactionType
    {
        public InventoryTransactionType()
        {
            InventoryTransactions = new HashSet<InventoryTransaction>();
        }

        [Key, Column(Order = 0)]
        public int InventoryModuleId { get; set; }
        [Key, Column(Order = 1)]
        public int ModuleTransactionTypeId { get; set; }
        public string Name { get; set; }

        public virtual InventoryModule InventoryModule { get; set; }
        public virtual ICollection<InventoryTransaction> InventoryTransactions { get; set; }
    }
}
