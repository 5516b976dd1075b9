/*
 * Single front for syncing sales data into the accounting system: it selects databases, branch and
 * fiscal period, exposes settings and accounting lookups, and runs the sync steps. Its settings
 * and lookup members repeat signatures from IConfigService and IGarnonoService, and
 * GetUnsyncedFactures and GetMembers repeat IZennenexService. GetUnsyncedFactures returns an
 * array, while SyncFactures and CalculateAndCreateRevenueTransaction take a List, so callers
 * convert between them.
 */
using Garnono.Core.Args;
using Garnono.Core.Models;
using System.Collections.Generic;

namespace Garnono.Core.Interfaces
{
    public interface IGarnonoSyncProxy
    {
        /// <summary>
        /// Read-only here, while both database names can be set.
        /// </summary>
        string ServerName { get; }

        string ZennenexDbName { get; set; }

        string GarnonoDbName { get; set; }

        /// <summary>
        /// branchId is nullable, so callers may start without a branch.
        /// </summary>
        void InitiateGarnonoSyncService(int? branchId);  

        void InitiateBase();

        Database[] GetDatabaseNames();

        void Connect();

        /// <summary>
        /// Call after ZennenexDbName is set. Returns a string for the caller.
        /// </summary>
        string ZennenexDatabaseNameChanged();

        /// <summary>
        /// Receives a Database object, unlike the Zennenex side, which works from the
        /// ZennenexDbName property and returns a string.
        /// </summary>
        void GarnonoDatabaseNameChanged(Models.Database database);

        void FiscalPeriodChanged(FiscalPeriod fiscalPeriod);

        void BranchChanged(Branch branch);

        bool IsUsingSharedSettings();

        /// <summary>
        /// Writes the given invoices to the accounting system using config. zennenexDb names the
        /// sales database they were read from.
        /// </summary>
        void SyncFactures(List<ZennenexInvoice> factures, GarnonoConfigurationArgs config, string zennenexDb);

        string SyncTables(string zennenex);

        bool CreateItemRequests(List<ZennenexItemRequest> zennenexItems);

        /// <summary>
        /// Takes the same invoice list and config as SyncFactures but no sales database name.
        /// </summary>
        void CalculateAndCreateRevenueTransaction(List<ZennenexInvoice> factures, GarnonoConfigurationArgs config);

        ZennenexInvoice[] GetUnsyncedFactures(Branch selectedBranch, FactureSelectionOptions options);

        Branch[] GetBranches();

        void SaveAllSettings();

        int FindMatchingIndex(EntityBase[] items, Enums.SettingItemKind kind);

        void SetSettingValue<T>(Enums.SettingItemKind kind, T value);

        T GetSettingValue<T>(Enums.SettingItemKind kind);

        /// <summary>
        /// Overload chosen by the argument's compile-time type: an EntityBase-typed argument goes
        /// here, anything else to the object overload below.
        /// </summary>
        void ConfigChanged(EntityBase item, Enums.SettingItemKind kind);
        void ConfigChanged(object item, Enums.SettingItemKind kind);

        FiscalPeriod[] GetFiscalPeriods();

        Customer[] GetCustomers(string filter);

        Account[] GetAccounts(string filter);

        StockRoom[] GetStockRooms();

        IEnumerable<Member> GetMembers();

        RevenueFloatingAccount[] GetRevenueFloatingAccounts(string filter);

        SalesFloatingAccount[] GetSalesFloatingAccounts(string filter);

        RevenueAccount[] GetRevenueAccounts(string filter);

        FloatingAccount[] GetFloatingAccounts(string filter);

        SalesAccount[] GetSalesAccounts(string filter);

        SalesCenter[] GetSalesCenters();

        void ReloadChargeRatio();

        float GetChargeRatio();

        CostCenterFloatingAccount[] GetCostCenterFloatingAccounts(string filter);

        int[] GetMerchandiseCodeLengths();

        int[] CreateMerchandiseCodeLengths(int[] codeLengths);
    }
}
