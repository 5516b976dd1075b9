using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    /// <summary>
    /// This is for servers to know what id is every transaction type.
    /// </summary>
    public partial class InventoryTransactionTypes
    {
        /// <summary>
        /// Starts with an empty movement set; rows are identified by module id and type id
        /// together.
        /// </summary>
        public InventoryTransactionTypes()
        {
            this.InventoryTransactions = new HashSet<InventoryTransactions>();
        }

        public int InventoryModuleId { get; set; }
        public int ModuleTransactionTypeId { get; set; }
        public string Name { get; set; }
    
        public virtual ICollection<InventoryTransactions> InventoryTransactions { get; set; }
    }
}
