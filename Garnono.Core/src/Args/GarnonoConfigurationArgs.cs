/*
 * Carries the settings for one Garnono run: target database, fiscal period, sales center,
 * customer, stock room, the revenue percentage and several account and floating-account pairs for
 * sales, cost center, revenue and rounding. Every property has a private setter, so code outside
 * the class cannot change it after construction. The object holds references only and does no
 * lookups or checks of its own. Callers read the accounts in matched pairs, such as
 * RoundingCostAccount with RoundingCostFloatingAccount.
 */
using Garnono.Core.Models;

namespace Garnono.Core.Args
{
    public class GarnonoConfigurationArgs
    {
        /// <summary>
        /// Parameters are positional and several share a type, for example three
        /// RevenueFloatingAccount values in debit, credit, project order and two
        /// Account/FloatingAccount pairs in cost, income order. Swapping two of them still
        /// compiles, so keep call sites aligned with this order. No argument is null-checked.
        /// </summary>
        public GarnonoConfigurationArgs(bool useAccumulation, Database garnonoDb, FiscalPeriod fp, SalesCenter sc,
            Customer customer, SalesAccount salesAccount, 
            SalesFloatingAccount salesFloatingAccount,
            CostCenterFloatingAccount costCenterFloatingAccount,
            StockRoom stockRoom, decimal revenuePercentage, 
            RevenueAccount revenueAccount,
            RevenueFloatingAccount revenueDebitFloatingAccount, RevenueFloatingAccount revenueCreditFloatingAccount, RevenueFloatingAccount revenueProjectAccount,
            Account roundingCostAccount, FloatingAccount roundingCostFloatingAccount,
            Account roundingIncomeAccount, FloatingAccount roundingIncomeFloatingAccount)
        {
            UseAccumulation = useAccumulation;
            GarnonoDb = garnonoDb;
            FP = fp;
            SC = sc;
            Customer = customer;
            SalesAccount = salesAccount;
            SalesFloatingAccount = salesFloatingAccount;
            CostCenterFloatingAccount = costCenterFloatingAccount;
            StockRoom = stockRoom;
            // Stored as given with no range check. SettingItemKindHelper parses the
            // RevenuePercentage setting as a double, while this property is a decimal.
            RevenuePercentage = revenuePercentage;
            RevenueAccount = revenueAccount;
            RevenueDebitFloatingAccount = revenueDebitFloatingAccount;
            RevenueCreditFloatingAccount = revenueCreditFloatingAccount;
            RevenueProjectAccount = revenueProjectAccount;
            RoundingCostAccount = roundingCostAccount;
            RoundingCostFloatingAccount = roundingCostFloatingAccount;
            RoundingIncomeAccount = roundingIncomeAccount;
            RoundingIncomeFloatingAccount = roundingIncomeFloatingAccount;
        }
        public bool UseAccumulation { get; private set; }
        public Database GarnonoDb { get; private set; }
        public FiscalPeriod FP { get; private set; }
        public SalesCenter SC { get; private set; }
        public Customer Customer { get; private set; }
        public SalesAccount SalesAccount { get; private set; }
        public SalesFloatingAccount SalesFloatingAccount { get; private set; }
        public CostCenterFloatingAccount CostCenterFloatingAccount { get; private set; }
        public Account DeliveryCostAccount { get; private set; }
        public FloatingAccount DeliveryCostFloatingAccount { get; private set; }
        public Account ServiceCostAccount { get; private set; }
        public FloatingAccount ServiceCostFloatingAccount { get; private set; }
        public Account RoundingCostAccount { get; private set; }
        public FloatingAccount RoundingCostFloatingAccount { get; private set; }
        public Account RoundingIncomeAccount { get; private set; }
        public FloatingAccount RoundingIncomeFloatingAccount{ get; private set; }
        public StockRoom StockRoom { get; private set; }
        public decimal RevenuePercentage { get; private set; }
        public RevenueAccount RevenueAccount { get; private set; }
        public RevenueFloatingAccount RevenueDebitFloatingAccount { get; private set; }
        public RevenueFloatingAccount RevenueCreditFloatingAccount { get; private set; }
        public RevenueFloatingAccount RevenueProjectAccount { get; private set; }
    }
}
