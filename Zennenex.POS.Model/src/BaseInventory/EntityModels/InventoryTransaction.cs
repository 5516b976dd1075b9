namespace Zennenex.POS.Model.BaseInventory.EntityModels
{
    using System;

    /// <summary>
    /// Maps the InventoryTransactions table: one stock movement of one item in one store. A positive
    /// quantity enters the store, a negative one leaves it.
    /// </summary>
    public class InventoryTransaction
    {
        public int Id { get; set; }
        public int TenantId { get; set; }
        public int? BranchId { get; set; }
        public int? BranchEntityId { get; set; }
        public int InventoryId { get; set; }
        public int ItemId { get; set; }
        public DateTime Date { get; set; }
        public double Quantity { get; set; }
        public double UnitPrice { get; set; }
        public int InventoryModuleId { get; set; }
        public int ModuleTransactionTypeId { get; set; }
        public int? ModuleForeignId { get; set; }
        public string Descriptions { get; set; }

        public virtual Inventory Inventory { get; set; }
        public virtual InventoryItem InventoryItem { get; set; }
        public virtual InventoryTransactionType InventoryTransactionType { get; set; }
    }
}
