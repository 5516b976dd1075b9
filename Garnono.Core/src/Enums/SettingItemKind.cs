/*
 * Keys that select one setting in the typed get and set calls of IConfigService and
 * IGarnonoSyncProxy, and in their entity lookups.
 */
namespace Garnono.Core.Enums
{
    /// <summary>
    /// No member has an explicit value, so each is numbered from zero in declaration order;
    /// inserting or reordering shifts every later number.
    /// </summary>
    public enum SettingItemKind
    {
        UseSharedSettings,
        UseAccumulatedFactures,
        SyncFoods,
        DefaultBranch,
        TopLevelWareCode,
        TopLevelItemCode,
        TopLevelReadyToSaleCode,
        TopLevelOthersCode,
        GarnonoDbName,
        FiscalPeriod,
        SalesCenter,
        Customer,
        SalesAccount,
        SalesFloatingAccount,
        CostCenterFloatingAccount,
        DeliveryAccount,
        DeliveryFloatingAccount,
        ServiceAccount,
        ServiceFloatingAccount,
        RoundingIncomeAccount,
        RoundingIncomeFloatingAccount,
        RoundingCostAccount,
        RoundingCostFloatingAccount,
        StockRoom,
        SyncFoodType,
        ServiceGarnonoId,
        DeliveryGarnonoId,
        RevenuePercentage,
        RevenueAccount,
        RevenueDebitFloatingAccount,
        RevenueCreditFloatingAccount,
        RevenueProjectAccount
    }
}
