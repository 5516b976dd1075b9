/*
 * Inventory transaction kinds stored as integers. Value 4 is unused, and AccountingArticleTypes
 * reuses several of these numbers.
 */
namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public enum InventoryTransactionTypes
    {
        BaseAvailablity = 0,
        PurchaseFacture = 1,
        ExitAssignment = 2,
        SaleFacture = 3,
        ReturnPurchaseFacture = 5,
        UtilizableExitAssignment = 6,
        CostFacture = 7,
    }
}
