namespace Zennenex.POS.Model.BaseInventory.DTO
{
    using System;

    /// <summary>
    /// A stock movement without its navigation properties, as it is sent between branch and server.
    /// </summary>
    public class InventoryTransactionDto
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
    }
}
