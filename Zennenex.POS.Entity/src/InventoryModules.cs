namespace Zennenex.POS.Entity
{
    /// <summary>
    /// This is for servers to know what id is every transaction type.
    /// </summary>
    public partial class InventoryModules
    {
        /// <summary>
        /// Lookup of transaction-producing modules; its ids pair with ModuleTransactionTypeId in
        /// InventoryTransactionTypes.
        /// </summary>
        public int Id { get; set; }
        public string Name { get; set; }
        public string FullyQualifiedName { get; set; }
    }
}
