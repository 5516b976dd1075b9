namespace Zennenex.POS.Model.BaseInventory.EntityModels
{
    using System.Collections.Generic;

    /// <summary>
    /// Maps the InventoryItems table; local ITEM rows link here through their base item id.
    /// </summary>
    public class InventoryItem
    {
        public InventoryItem()
        {
            InventoryTransactions = new HashSet<InventoryTransaction>();
        }

        public int Id { get; set; }
        public int TenantId { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public string Name { get; set; }
        public string Code { get; set; }
        public int CategoryId { get; set; }
        public bool? IsDefinedOnServer { get; set; }

        public virtual InventoryItemCategory Category { get; set; }
        public virtual ICollection<InventoryTransaction> InventoryTransactions { get; set; }
    }
}
