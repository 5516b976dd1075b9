using System;

namespace Zennenex.POS.Entity
{
    public partial class InventoryTransactions
    {
        /// <summary>
        /// One stock movement of one item in one store.
        /// </summary>
        public int Id { get; set; }
        public int TenantId { get; set; }
        public Nullable<int> BranchId { get; set; }
        public Nullable<int> BranchEntityId { get; set; }
        public int InventoryId { get; set; }
        public int ItemId { get; set; }
        /// <summary>
        /// date of transaction
        /// </summary>
        public System.DateTime Date { get; set; }
        /// <summary>
        /// wares or any other entities that are positive to inventory are used in formoula to calculate their cost price
        /// if they are negative, nothing is done
        /// </summary>
        public double Quantity { get; set; }
        /// <summary>
        /// the unit price of item at the time of transaction
        /// </summary>
        public double UnitPrice { get; set; }
        /// <summary>
        /// it's buy, sell, ware exit, ware touch, recieved after enterance, and maybe some other modules like warehouse tranfser
        /// //more description in PosDatabase inheritance -&gt; addInventoryTransaction method.
        /// </summary>
        public int InventoryModuleId { get; set; }
        /// <summary>
        /// if it's buy, +1, if it's sell, -2
        /// </summary>
        public int ModuleTransactionTypeId { get; set; }
        /// <summary>
        /// for example if it's buy, purchase facture id is needed
        /// if it's sell, sale facture id is needed
        /// or it's exit_assignment, exit_assignment_id is needed.
        /// </summary>
        public Nullable<int> ModuleForeignId { get; set; }
        public string Descriptions { get; set; }
    
        public virtual Inventories Inventories { get; set; }
        public virtual InventoryItems InventoryItems { get; set; }
        public virtual InventoryTransactionTypes InventoryTransactionTypes { get; set; }
    }
}
