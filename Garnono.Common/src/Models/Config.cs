/*
 * Holds one ConfigItem per BranchConfigEnum kind, filled lazily on first access. One global
 * instance owns the three app-wide items: shared settings, accumulated factures and default
 * branch. Every other instance builds fresh items for the remaining kinds but takes those three
 * from the global instance by reference. So a value set through any branch config is what the
 * global one and all branches read. The kind indexer reads and writes values but never adds keys.
 */
namespace Garnono.Common.Models
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using Garnono.Common;

    public class Config : IEnumerable
    {
        /// <summary>
        /// Made by the first CreateGlobalConfig call, which a non-global Config also triggers when
        /// it first fills its items. Being static, it lasts for the life of the process.
        /// </summary>
        private static Config _globalSingleton;

        /// <summary>
        /// Values will be initialized on first access by GetDefaultItems()
        /// </summary>
        private Dictionary<BranchConfigEnum, ConfigItem> Items
        {
            get
            {
                // GetDefaultItems reads IsGlobal, so IsGlobal must be set before anything touches
                // Items; the object initializers below set it first.
                if (_items == null)
                    _items = GetDefaultItems();
                return _items;
            }
        }
        private Dictionary<BranchConfigEnum, ConfigItem> _items;

        /// <summary>
        /// Get / Set Value
        /// </summary>
        public object this[BranchConfigEnum kind]
        {
            // Every declared kind is present; an item nobody has set reads null.
            get { return Items[kind].Value; }
            set
            {
                // Writes Value on the existing item. For the shared kinds that item belongs to the
                // global instance, so branch[DefaultBranch] = 2 makes the global config and every
                // branch read 2.
                if (Items.ContainsKey(kind))
                    Items[kind].Value = value;
                else
                    throw new Exception("cannot insert new keys to Garnono Config using this[] accessor");
            }
        }

        /// <summary>
        /// Settable only inside this class, through the two factory initializers.
        /// </summary>
        public bool IsGlobal { get; private set; }

        /// <summary>
        /// Private constructor to avoid object creation
        /// Properties will be initialized by GetDefaultItems()
        /// </summary>
        private Config()
        {

        }

        public IEnumerator GetEnumerator()
        {
            // Yields ConfigItem objects rather than key-value pairs, filling the items first if
            // needed.
            return Items.Select(x => x.Value).GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Items.Select(x => x.Value).GetEnumerator();
        }

        public static IEnumerable<ConfigItem> GetAllItems()
        {
            // The temporary Config is non-global, so the three shared items are the global
            // instance's own objects with their current values. The other items are new, with a
            // null Value.
            var cfg = new Config();
            return cfg.Items.Select(x => { return x.Value; });
        }

        /// <summary>
        /// Create Config with default items as global config
        /// </summary>
        public static Config CreateGlobalConfig()
        {
            // IsGlobal = true must be set in the initializer. Otherwise GetDefaultItems would ask
            // this same instance for its own items and recurse without end.
            if (_globalSingleton == null)
                _globalSingleton = new Config() { IsGlobal = true };
            return _globalSingleton;
        }

        /// <summary>
        /// Create Config with user-value items
        /// </summary>
        public static Config MakeBranchConfig(
            String garnonoDbName,
            int SCId,
            int FPId,
            int customerId,
            int salesAId,
            int salesFAId,
            int costCenterFAId,
            int deliveryAId,
            int deliveryFAId,
            int serviceAId,
            int serviceFAId,
            int stockroomId,
            int revenueFAId,
            int salesPercentageValue,
            int revenueAId)
        {

            // The first indexer write fills Items with IsGlobal false. The fifteen kinds assigned
            // here become new items, and the three shared ones stay the global instance's. For
            // example, garnonoDbName "db1" and SCId 3 land in GarnonoDbName and SalesCenter.
            var cfg = new Config()
            {
                IsGlobal = false,
                [BranchConfigEnum.GarnonoDbName] = garnonoDbName,
                [BranchConfigEnum.SalesCenter] = SCId,
                [BranchConfigEnum.FiscalPeriod] = FPId,
                [BranchConfigEnum.Customer] = customerId,
                [BranchConfigEnum.SalesAccount] = salesAId,
                [BranchConfigEnum.SalesFloatingAccount] = salesFAId,
                [BranchConfigEnum.CostCenterFloatingAccount] = costCenterFAId,
                [BranchConfigEnum.DeliveryAccount] = deliveryAId,
                [BranchConfigEnum.DeliveryFloatingAccount] = deliveryFAId,
                [BranchConfigEnum.ServiceAccount] = serviceAId,
                [BranchConfigEnum.ServiceFloatingAccount] = serviceFAId,
                [BranchConfigEnum.StockRoom] = stockroomId,
                [BranchConfigEnum.RevenueFloatingAccount] = revenueFAId,
                [BranchConfigEnum.SalesPercentage] = salesPercentageValue,
                [BranchConfigEnum.RevenueAccount] = revenueAId
            };

            return cfg;
        }

        private Dictionary<BranchConfigEnum, ConfigItem> GetDefaultItems()
        {
            // For a non-global config the first three entries reuse the global instance's items;
            // every other entry is always new. SettingIds are set per entry and do not follow enum
            // order, e.g. CostCenterFloatingAccount is 919, between 913 and 914.
            var cfg = new Dictionary<BranchConfigEnum, ConfigItem>()
            {
                { BranchConfigEnum.UseSharedSettings, (!IsGlobal)?CreateGlobalConfig().Items[BranchConfigEnum.UseSharedSettings]:new ConfigItem(900, BranchConfigEnum.UseSharedSettings, "تمامی شعب تنظیمات مشترک دارند", "در بخش اتصال به پیوست") }, 
                { BranchConfigEnum.UseAccumulatedFactures, (!IsGlobal)?CreateGlobalConfig().Items[BranchConfigEnum.UseAccumulatedFactures]:new ConfigItem(905, BranchConfigEnum.UseAccumulatedFactures, "فاکتورها تجمیعی ارسال شوند", "در بخش اتصال به پیوست") }, 
                { BranchConfigEnum.DefaultBranch, (!IsGlobal)?CreateGlobalConfig().Items[BranchConfigEnum.DefaultBranch]:new ConfigItem(901, BranchConfigEnum.DefaultBranch, "شعبه پیش فرض", "در بخش اتصال به پیوست") }, 
                { BranchConfigEnum.GarnonoDbName, new ConfigItem(902, BranchConfigEnum.GarnonoDbName, "پایگاه داده پیوست", "در بخش اتصال به پیوست")}, 
                { BranchConfigEnum.FiscalPeriod, new ConfigItem(903, BranchConfigEnum.FiscalPeriod, "دوره مالی پیوست", "در بخش اتصال به پیوست") }, 
                { BranchConfigEnum.SalesCenter, new ConfigItem(904, BranchConfigEnum.SalesCenter, "مرکز فروش پیوست", "در بخش اتصال به پیوست") }, 
                { BranchConfigEnum.Customer, new ConfigItem(911, BranchConfigEnum.Customer, "طرف حساب مشتریان پیش فرض", "Default Garnono Customer Id") },
                { BranchConfigEnum.SalesAccount, new ConfigItem(912, BranchConfigEnum.SalesAccount, "حساب ثابت فروش", "در بخش اتصال به پیوست") },
                { BranchConfigEnum.SalesFloatingAccount, new ConfigItem(913, BranchConfigEnum.SalesFloatingAccount, "حساب شناور فروش", "شناور سطح سه") }, 
                { BranchConfigEnum.CostCenterFloatingAccount, new ConfigItem(919, BranchConfigEnum.CostCenterFloatingAccount, "حساب شناور مرکز هزینه", "شناور سطح سه") }, 
                { BranchConfigEnum.DeliveryAccount, new ConfigItem(914, BranchConfigEnum.DeliveryAccount, "حساب ثابت هزینه ارسال", "در بخش اتصال به پیوست") }, 
                { BranchConfigEnum.DeliveryFloatingAccount, new ConfigItem(915, BranchConfigEnum.DeliveryFloatingAccount, "حساب شناور هزینه ارسال", "شناور سطح اول") }, 
                { BranchConfigEnum.ServiceAccount, new ConfigItem(916, BranchConfigEnum.ServiceAccount, "حساب ثابت هزینه سرویس", "در بخش اتصال به پیوست") },
                { BranchConfigEnum.ServiceFloatingAccount, new ConfigItem(917, BranchConfigEnum.ServiceFloatingAccount, "حساب شناور هزینه سرویس", "شناور سطح اول") },
                { BranchConfigEnum.StockRoom, new ConfigItem(921, BranchConfigEnum.StockRoom, "انبار کالا", "در بخش اتصال به پیوست") }, 
                { BranchConfigEnum.RevenueFloatingAccount, new ConfigItem(920, BranchConfigEnum.RevenueFloatingAccount, "حساب شناور درآمد درصد فروش", "در بخش اتصال به پیوست") }, 
                { BranchConfigEnum.SalesPercentage, new ConfigItem(923, BranchConfigEnum.SalesPercentage, "درصد فروش", "در بخش اتصال به پیوست") }, 
                { BranchConfigEnum.RevenueAccount, new ConfigItem(924, BranchConfigEnum.RevenueAccount, "حساب درآمد درصد فروش", "در بخش اتصال به پیوست") }
            };


            return cfg;
        }


    }
}
