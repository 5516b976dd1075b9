/*
 * Article kinds that link inventory transactions to accounting documents. Every value except
 * BaseAvailablity copies its InventoryTransactionTypes number. BaseAvailablity is 14 here, not 0.
 */
namespace Zennenex.POS.Model.LegacyInventory.EntityModels
{
    public enum AccountingArticleTypes
    {
        BaseAvailablity = 14,
        //ارتباط حواله و سند حسابداری
        PurchaseFacture = InventoryTransactionTypes.PurchaseFacture,
        ExitAssignment = InventoryTransactionTypes.ExitAssignment,
        ReturnPurchaseFacture = InventoryTransactionTypes.ReturnPurchaseFacture,
        UtilizableExitAssignment = InventoryTransactionTypes.UtilizableExitAssignment,
        CostFacture = InventoryTransactionTypes.CostFacture,
    }
}
