/*
 * Read-side lookups in the accounting system: most account kinds take a string filter, while
 * fiscal periods, stock rooms and sales centers take none.
 */
using Garnono.Core.Models;

namespace Garnono.Core.Interfaces
{
    public interface IGarnonoService
    {
        FiscalPeriod[] GetFiscalPeriods();

        Customer[] GetCustomers(string filter);

        Account[] GetAccounts(string filter);

        FloatingAccount[] GetFloatingAccounts(string filter);

        SalesAccount[] GetSalesAccounts(string filter);

        RevenueAccount[] GetRevenueAccounts(string filter);

        SalesFloatingAccount[] GetSalesFloatingAccounts(string filter);

        CostCenterFloatingAccount[] GetCostCenterFloatingAccounts(string filter);

        RevenueFloatingAccount[] GetRevenueFloatingAccounts(string filter);

        StockRoom[] GetStockRooms();

        SalesCenter[] GetSalesCenters();

        /// <summary>
        /// Returns nothing; the ratio itself is read through GetChargeRatio as a float.
        /// </summary>
        void ReloadChargeRatio();

        float GetChargeRatio();

        int[] GetMerchandiseCodeLengths();  

        int[] CreateMerchandiseCodeLengths(int[] codeLengths);
    }
}
