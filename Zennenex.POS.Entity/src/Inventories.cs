/*
 * Holds a tenant-scoped storage record, with name, keeper and branch ids. It has two collections
 * of INVENTORY and InventoryTransactions objects, which the constructor creates empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class Inventories
    {
        public Inventories()
        {
            this.INVENTORY = new HashSet<INVENTORY>();
            this.InventoryTransactions = new HashSet<InventoryTransactions>();
        }

        public int Id { get; set; }
        /// <summary>
        /// Non-nullable, unlike BranchId, so every instance carries a tenant value (0 if it is
        /// never set).
        /// </summary>
        public int TenantId { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public string Name { get; set; }
        public string Descriptions { get; set; }
        public string StoreKeeper { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        public virtual ICollection<INVENTORY> INVENTORY { get; set; }
        public virtual ICollection<InventoryTransactions> InventoryTransactions { get; set; }
    }
}
