/*
 * Describes one inventory item by tenant, branch, name, code and required category id. It links to
 * its category and to collections of transactions and ITEM objects, and both collections start
 * empty.
 */
using System;
using System.Collections.Generic;

namespace Zennenex.POS.Entity
{
    public partial class InventoryItems
    {
        public InventoryItems()
        {
            this.InventoryTransactions = new HashSet<InventoryTransactions>();
            this.ITEM = new HashSet<ITEM>();
        }

        public int Id { get; set; }
        public int TenantId { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        /// <summary>
        /// A plain int, so it is 0 until it is set. The InventoryItemCategories reference is
        /// separate and is not filled from it.
        /// </summary>
        public int CategoryId { get; set; }
        public Nullable<bool> IsDefinedOnServer { get; set; }
    
        public virtual InventoryItemCategories InventoryItemCategories { get; set; }
        public virtual ICollection<InventoryTransactions> InventoryTransactions { get; set; }
        public virtual ICollection<ITEM> ITEM { get; set; }
    }
}
