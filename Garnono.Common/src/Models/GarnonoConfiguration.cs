/*
 * Holds the selected settings as model objects instead of ids. These are the accumulation flag,
 * database, fiscal period, sales center and customer, plus the sales, cost-center, delivery and
 * service accounts and the stock room.
 */
namespace Garnono.Common.Models
{

    public class GarnonoConfiguration
    {
        public bool UseAccumulation;
        public Database GarnonoDb;
        public FiscalPeriod FP;
        public SalesCenter SC;
        public Customer Customer;
        public SalesAccount SalesAccount;
        public SalesFloatingAccount SalesFloatingAccount;
        public CostCenterFloatingAccount CostCenterFloatingAccount;
        public Account DeliveryCostAccount;
        public FloatingAccount DeliveryCostFloatingAccount;
        public Account ServiceCostAccount;
        public FloatingAccount ServiceCostFloatingAccount;
        public StockRoom StockRoom;
    }
}
