namespace Zennenex.POS.Model.BaseInventory.EntityModels
{
    using System.Collections.Generic;

    /// <summary>
    /// Maps the InventoryModules table, the modules that produce stock movements.
    /// </summary>
    public class InventoryModule
    {
        public InventoryModule()
        {
            InventoryTransactionTypes = new HashSet<InventoryTransactionType>();
        }

        public int Id { get; set; }
        public string Name { get; set; }
        public string FullyQualifiedName { get; set; }

        public virtual ICollection<InventoryTransactionType> InventoryTransactionTypes { get; set; }
    }
}
