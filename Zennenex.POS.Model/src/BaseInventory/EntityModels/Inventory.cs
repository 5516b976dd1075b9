namespace Zennenex.POS.Model.BaseInventory.EntityModels
{
    using System.Collections.Generic;

    /// <summary>
    /// Maps the Inventories table, the tenant-wide store that stock movements point to.
    /// </summary>
    public class Inventory
    {
        /// <summary>
        /// Starts InventoryTransactions empty so movements can be added before the store is saved.
        /// </summary>
        public Inventory()
        {
            InventoryTransactions = new HashSet<InventoryTransaction>();
        }

        public int Id { get; set; }
        /// <summary>
        /// TenantId is required while the branch fields are nullable, so every store has a tenant
        /// but need not belong to a branch.
        /// </summary>
        public int TenantId { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public string Name { get; set; }
        public string Descriptions { get; set; }
        public string StoreKeeper { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        public virtual ICollection<InventoryTransaction> InventoryTransactions { get; set; }
    }
}
