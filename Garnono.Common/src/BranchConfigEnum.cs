/*
 * Keys for the settings Config holds. ConfigItem uses a member's name as its branch column name,
 * so renaming a member renames that column.
 */
using Garnono.Common;

namespace Garnono.Common
{
    public enum BranchConfigEnum
    {
        UseSharedSettings,
        UseAccumulatedFactures,
        DefaultBranch,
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
        StockRoom,
        SalesPercentage,
        RevenueAccount,
        RevenueFloatingAccount
    }
}
