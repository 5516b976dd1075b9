/*
 * Holds one SettingItem per SettingItemKind, either as the single global collection or as a
 * per-branch collection made by CreateBranchSettings. Items are built lazily on first access from
 * a fixed default table. A branch collection reuses the global collection's SettingItem objects
 * for eleven shared kinds and creates its own objects for the rest, so reading or writing a shared
 * kind through any branch touches the one global value. Reads and writes go through the indexer,
 * which type-checks each value against the item's kind. Enumeration yields the SettingItem objects
 * rather than their values.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Garnono.Core.Enums;

namespace Garnono.Core.Models
{
    /// <summary>
    /// All settings are in Item[xxx] with key xxx
    /// </summary>
    public class SettingItemCollection : IEnumerable
    {
        /// <summary>
        /// Fixed at construction; in GetDefaultItems it decides whether the shared kinds get new
        /// items (global) or borrow the global collection's items (branch).
        /// </summary>
        private readonly bool isGlobal;

        /// <summary>
        /// Created on the first read and then returned on every later read; when a branch builds
        /// its table it reads this property too, so the global collection gets created then if it
        /// does not exist yet.
        /// </summary>
        public static SettingItemCollection GlobalSettings
        {
            get
            {
                if (_globalSingleton == null)
                    _globalSingleton = new SettingItemCollection(isGlobal: true);

                return _globalSingleton;
            }
        }

        /// <summary>
        /// Each call returns a fresh collection with its own per-branch items; across branches,
        /// only the shared kinds are the same objects.
        /// </summary>
        public static SettingItemCollection CreateBranchSettings()
        {
            return new SettingItemCollection(isGlobal: false);
        }

        /// <summary>
        /// Private, so collections come only from GlobalSettings or CreateBranchSettings.
        /// </summary>
        private SettingItemCollection(bool isGlobal)
        {
            this.isGlobal = isGlobal;
        }

        private static SettingItemCollection _globalSingleton;

        /// <summary>
        /// Null until Items is first read.
        /// </summary>
        private Dictionary<SettingItemKind, SettingItem> _items;
        private Dictionary<SettingItemKind, SettingItem> Items
        {
            get
            {
                // The first read through the indexer, the enumerator or GetAllItems builds the
                // table once; later reads return the same dictionary, so values set earlier are
                // kept.
                if (_items == null)
                    _items = GetDefaultItems();
                return _items;
            }
        }
        /// <summary>
        /// Both the global and the branch tables come from this one method, so both always have the
        /// same 32 keys, with ids from 900 to 935 and some gaps. Every new item starts with a null
        /// Value. Each kind may appear only once: the collection initializer calls Add, so a
        /// repeated kind throws ArgumentException the first time Items is read. The shared kinds
        /// are UseSharedSettings, UseAccumulatedFactures, DefaultBranch, the four TopLevel codes,
        /// SyncFoods, SyncFoodType, DeliveryGarnonoId and ServiceGarnonoId; the other 21 kinds get
        /// a new item in each collection.
        /// </summary>
        private Dictionary<SettingItemKind, SettingItem> GetDefaultItems()
        {
            // branch settings share the global item for settings that are common to all branches.
            return new Dictionary<SettingItemKind, SettingItem>()
            {
                {SettingItemKind.UseSharedSettings,         !isGlobal ? GlobalSettings.Items[SettingItemKind.UseSharedSettings]        : new SettingItem(900, SettingItemKind.UseSharedSettings,         "تمامی شعب تنظیمات مشترک دارند", "در بخش اتصال به پیوست")},
                {SettingItemKind.UseAccumulatedFactures,    !isGlobal ? GlobalSettings.Items[SettingItemKind.UseAccumulatedFactures]   : new SettingItem(905, SettingItemKind.UseAccumulatedFactures,    "فاکتورها تجمیعی ارسال شوند", "در بخش اتصال به پیوست")},
                {SettingItemKind.DefaultBranch,             !isGlobal ? GlobalSettings.Items[SettingItemKind.DefaultBranch]            : new SettingItem(901, SettingItemKind.DefaultBranch,             "شعبه پیش فرض", "در بخش اتصال به پیوست")}, 
                {SettingItemKind.GarnonoDbName,             new SettingItem(902, SettingItemKind.GarnonoDbName,             "پایگاه داده پیوست", "در بخش اتصال به پیوست")}, 
                {SettingItemKind.FiscalPeriod,              new SettingItem(903, SettingItemKind.FiscalPeriod,              "دوره مالی پیوست", "در بخش اتصال به پیوست")}, 
                {SettingItemKind.SalesCenter,               new SettingItem(904, SettingItemKind.SalesCenter,               "مرکز فروش پیوست", "در بخش اتصال به پیوست")}, 
                {SettingItemKind.TopLevelWareCode,          !isGlobal ? GlobalSettings.Items[SettingItemKind.TopLevelWareCode]         : new SettingItem(906, SettingItemKind.TopLevelWareCode,          "کد گروه غذاهای سپند", "در بخش اتصال به پیوست")}, 
                {SettingItemKind.TopLevelItemCode,          !isGlobal ? GlobalSettings.Items[SettingItemKind.TopLevelItemCode]         : new SettingItem(907, SettingItemKind.TopLevelItemCode,          "کد گروه مواد اولیه سپند", "در بخش اتصال به پیوست")}, 
                {SettingItemKind.TopLevelReadyToSaleCode,   !isGlobal ? GlobalSettings.Items[SettingItemKind.TopLevelReadyToSaleCode]  : new SettingItem(908, SettingItemKind.TopLevelReadyToSaleCode,   "کد محصولات آماده فروش سپند", "در بخش اتصال به پیوست")}, 
                {SettingItemKind.TopLevelOthersCode,        !isGlobal ? GlobalSettings.Items[SettingItemKind.TopLevelOthersCode]       : new SettingItem(909, SettingItemKind.TopLevelOthersCode,        "کد خدمات سپند", "در بخش اتصال به پیوست")},
                {SettingItemKind.SyncFoods,                 !isGlobal ? GlobalSettings.Items[SettingItemKind.SyncFoods]                : new SettingItem(910, SettingItemKind.SyncFoods,                 "محصولات همگام\u200Cسازی نشوند", "در بخش اتصال به پیوست") }, 
                {SettingItemKind.Customer,                  new SettingItem(911, SettingItemKind.Customer,                  "طرف حساب مشتریان پیش فرض", "Default Garnono Customer Id")},
                {SettingItemKind.SalesAccount,              new SettingItem(912, SettingItemKind.SalesAccount,              "حساب ثابت فروش", "در بخش اتصال به پیوست") },
                {SettingItemKind.SalesFloatingAccount,      new SettingItem(913, SettingItemKind.SalesFloatingAccount,      "حساب شناور فروش", "شناور سطح سه")},
                {SettingItemKind.DeliveryAccount,           new SettingItem(914, SettingItemKind.DeliveryAccount,           "حساب ثابت هزینه ارسال", "در بخش اتصال به پیوست")},
                {SettingItemKind.DeliveryFloatingAccount,   new SettingItem(915, SettingItemKind.DeliveryFloatingAccount,   "حساب شناور هزینه ارسال", "شناور سطح اول")},
                {SettingItemKind.ServiceAccount,            new SettingItem(916, SettingItemKind.ServiceAccount,            "حساب ثابت هزینه سرویس", "در بخش اتصال به پیوست")},
                {SettingItemKind.ServiceFloatingAccount,    new SettingItem(917, SettingItemKind.ServiceFloatingAccount,    "حساب شناور هزینه سرویس", "شناور سطح اول")},
                {SettingItemKind.CostCenterFloatingAccount, new SettingItem(919, SettingItemKind.CostCenterFloatingAccount, "حساب شناور مرکز هزینه", "شناور سطح سه")},
                {SettingItemKind.StockRoom,                 new SettingItem(921, SettingItemKind.StockRoom,                 "انبار کالا", "در بخش اتصال به پیوست")},
                {SettingItemKind.RevenuePercentage,         new SettingItem(923, SettingItemKind.RevenuePercentage,         "درصد فروش", "در بخش اتصال به پیوست")},
                {SettingItemKind.RevenueAccount,            new SettingItem(924, SettingItemKind.RevenueAccount,            "حساب درآمد درصد فروش", "در بخش اتصال به پیوست")},
                {SettingItemKind.RevenueDebitFloatingAccount, new SettingItem(925, SettingItemKind.RevenueDebitFloatingAccount, "حساب شناور بدهکار درآمد درصد فروش", "در بخش اتصال به پیوست")},
                {SettingItemKind.RevenueCreditFloatingAccount, new SettingItem(926, SettingItemKind.RevenueCreditFloatingAccount, "حساب شناور بستانکار درآمد درصد فروش", "در بخش اتصال به پیوست")},
                {SettingItemKind.RevenueProjectAccount,     new SettingItem(927, SettingItemKind.RevenueProjectAccount,     "حساب پروژه درآمد درصد فروش T3", "در بخش اتصال به پیوست")},
                {SettingItemKind.SyncFoodType,              !isGlobal ? GlobalSettings.Items[SettingItemKind.SyncFoodType]             : new SettingItem(928, SettingItemKind.SyncFoodType  ,           "نوع همگام\u200Cسازی محصول", "در بخش اتصال به پیوست") }, 
                {SettingItemKind.RoundingCostAccount,       new SettingItem(930, SettingItemKind.RoundingCostAccount    ,   "حساب ثابت هزینه رندینگ", "در بخش اتصال به پیوست") }, 
                {SettingItemKind.RoundingCostFloatingAccount, new SettingItem(931, SettingItemKind.RoundingCostFloatingAccount, "حساب شناور هزینه رندینگ", "شناور سطح اول" )},
                {SettingItemKind.RoundingIncomeAccount,     new SettingItem(932, SettingItemKind.RoundingIncomeAccount  ,   "حساب ثابت درآمد رندینگ", "در بخش اتصال به پیوست") }, 
                {SettingItemKind.RoundingIncomeFloatingAccount, new SettingItem(933, SettingItemKind.RoundingIncomeFloatingAccount  , "حساب شناور درآمد رندینگ", "شناور سطح اول")},
                {SettingItemKind.DeliveryGarnonoId,         !isGlobal ? GlobalSettings.Items[SettingItemKind.DeliveryGarnonoId]        : new SettingItem(934, SettingItemKind.DeliveryGarnonoId,         "کالای خدماتی ارسال", "در بخش اتصال به پیوست")}, 
                {SettingItemKind.ServiceGarnonoId,          !isGlobal ? GlobalSettings.Items[SettingItemKind.ServiceGarnonoId]         : new SettingItem(935, SettingItemKind.ServiceGarnonoId,          "کالای خدماتی حق سرویس", "در بخش اتصال به پیوست")}
             };
        }

        /// <summary>
        /// Get returns the stored Value, which is null until something sets it, and throws
        /// KeyNotFoundException for a kind that is not in the table. Set accepts only kinds already
        /// in the table and type-checks the value before storing it.
        /// </summary>
        public object this[SettingItemKind kind]
        {
            get { return Items[kind].Value; }
            set
            {
                if (Items.ContainsKey(kind))
                {
                    // CheckType runs before the assignment, so an InvalidCastException leaves the
                    // old value in place; null and DBNull.Value pass the check and are stored as
                    // given.
                    Items[kind].CheckType(value);
                    // On a branch collection, writing a shared kind such as DefaultBranch changes
                    // the global item, and GlobalSettings and every other branch see the change.
                    Items[kind].Value = value;
                }
                else
                {
                    throw new System.NotSupportedException("cannot insert new keys to Garnono Config using this[] accessor");
                }
            }
        }

        /// <summary>
        /// Reads only the global table and creates it if needed, so each per-branch kind comes back
        /// as the global collection's own item, not any branch's item; the sequence is deferred and
        /// reflects the live items.
        /// </summary>
        public static IEnumerable<SettingItem> GetAllItems()
        {
            return SettingItemCollection.GlobalSettings.Items.Select(x => x.Value);
        }

        /// <summary>
        /// Yields SettingItem objects, not their values, so a foreach gets each item's Kind, names
        /// and current Value.
        /// </summary>
        public IEnumerator GetEnumerator()
        {
            return Items.Select(x => x.Value).GetEnumerator();
        }

        /// <summary>
        /// Used when the collection is reached through the IEnumerable interface; it yields the
        /// same items as the public method.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return Items.Select(x => x.Value).GetEnumerator();
        }
    }
}
