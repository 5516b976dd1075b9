using System;
using System.Collections.Generic;
using System.Linq;
using Garnono.Core.Args;
using Garnono.Core.Enums;
using Garnono.Core.Extensions;
using Garnono.Core.Interfaces;
using Garnono.Core.Models;
using Garnono.DataTier;
using Garnono.Common;
using EntityBase = Garnono.Core.Models.EntityBase;
using Garnono.DataTier.DataService;
using Garnono.DataTier.DataService.Garnono;
using Garnono.DataTier.DataService.Zennenex;

namespace Garnono.Business
{
    /// <summary>
    /// /// این کلاس برای ساده ترین حالت لایه کاربر دیگر برای هندل پروسه ترنسفر و ذخیره سازی انتخاب های مرتبط با برنامه
    ///  یعنی تنظیمات برنامه به آن متکی باشد این یعنی تنظیماتی که در فرم حسابداری ذخیره میشوند
    /// </summary>
    public class GarnonoSyncProxy : IGarnonoSyncProxy
    {
        #region Services
        private readonly IZennenexService _zennenexService;
        private readonly IGarnonoService _garnonoService;
        private readonly IConfigService _configService;
        /// <summary>
        /// Created by InitiateBase, Connect or SyncTables. FiscalPeriodChanged uses it unchecked,
        /// so one of these must run before a period is chosen.
        /// </summary>
        private ZennenexGarnonoDataService _dataService;
        #endregion

        #region Tafsil

        /// <summary>
        /// These ids are captured by InitiateGarnonoSyncService and used by CreateItemRequests.
        /// Later setting changes take effect only after that method runs again, and all stay 0 if
        /// it never ran.
        /// </summary>
        private int customerId;
        private int _FpId;
        private int _SAId;
        private int _SFAId;
        private int _CCFAId;
        private int _stockroomId;

        public string ServerName => Connection.ServerName;

        /// <summary>
        /// نام پایگاه داده سپند
        /// </summary>
        public string ZennenexDbName
        {
            get { return Connection.ZennenexDatabaseName; }
            set { Connection.ZennenexDatabaseName = value; }
        }

        /// <summary>
        /// نام پایگاه داده پیوست
        /// </summary>
        public string GarnonoDbName
        {
            get { return Connection.GarnonoDatabaseName; }
            set { Connection.GarnonoDatabaseName = value; }
        }

        #endregion

        #region ctor

        /// <summary>
        /// سازنده کلاس که وابستگی های مورد نیاز را تزریق می کند
        /// </summary>
        /// <param name="zennenexService"></param>
        /// <param name="garnonoService"></param>
        /// <param name="configService"></param>
        public GarnonoSyncProxy(IZennenexService zennenexService, IGarnonoService garnonoService, IConfigService configService)
        {
            _zennenexService = zennenexService;
            _garnonoService = garnonoService;
            _configService = configService;
        }

        #endregion

        #region public methods

        /// <summary>
        /// متهد مقدمات داده سازی فراخوان
        /// </summary>
        public void InitiateBase()
        {
            // The connection string must be loaded before the data service is built from the
            // database name.
            Connection.LoadConnectionString();
            _dataService = new ZennenexGarnonoDataService(Connection.ZennenexDatabaseName, _configService);
            // Loads global settings and then branches. Its returned message is not used here.
            ZennenexDatabaseNameChanged();
        }

        /// <summary>
        /// متد مورد نظر را برای شخصی سازی سرویس همگام سازی پیوستضمیمه بر اساس کلید منحصر به فرد شعبه میسازد
        /// </summary>
        /// <param name="branchId"></param>
        public void InitiateGarnonoSyncService(int? branchId)
        {
            // A null branch id changes nothing, so ids cached by an earlier call remain.
            if (!branchId.HasValue) return;
            var branch = _configService.GetBranches().FirstOrDefault(x => x.Id == branchId);
            if (branch != null) _configService.SwitchBranch(branch);
            var dbName = _configService.GetSettingValue<string>(SettingItemKind.GarnonoDbName);

            //متادیتاهای مربوط به بخش فروش
            _FpId = _configService.GetSettingValue<int>(SettingItemKind.FiscalPeriod);
            customerId = _configService.GetSettingValue<int>(SettingItemKind.Customer);
            _SAId = _configService.GetSettingValue<int>(SettingItemKind.SalesAccount);
            _SFAId = _configService.GetSettingValue<int>(SettingItemKind.SalesFloatingAccount);
            _CCFAId = _configService.GetSettingValue<int>(SettingItemKind.CostCenterFloatingAccount);
            _stockroomId = _configService.GetSettingValue<int>(SettingItemKind.StockRoom);

            var database = new Database {Name = dbName};
            // The accounting database name is set first so the fiscal periods below are read from
            // that database.
            GarnonoDatabaseNameChanged(database);
            // Returns an empty array on failure, in which case no period is selected.
            var fiscalPariods = _garnonoService.GetFiscalPeriods();

            // look for default fiscalPeriod
            foreach (var item in fiscalPariods)
            {
                // Every period marked default is applied in turn; if several are marked, the last
                // one stays selected.
                if (item.selectByDefault)
                    FiscalPeriodChanged(item);
            }

            // A stored period id takes priority over the default mark. If the stored id no longer
            // exists, the period chosen by the first loop remains.
            foreach (var item in fiscalPariods)
            {
                if (_FpId == 0)
                {
                    if (item.selectByDefault) FiscalPeriodChanged(item);
                }
                else
                {
                    if (item.Id == _FpId) FiscalPeriodChanged(item);
                }
            }
        }

        /// <summary>
        /// همه پایگاه های داده موجود سیستم را مشخص می کند و ارائه می کند
        /// </summary>
        /// <returns></returns>
        public Database[] GetDatabaseNames()
        {
            try
            {
                return new MasterDataService().GetDatabaseList().ToArray();
            }
            catch (Exception ex)
            {
                // On failure a single entry whose Name is the error text is returned, so the error
                // shows up as a list item.
                return new[] { new Database{ Name = ExceptionExtensions.FetchMessages(ex)} };
            }
        }

        /// <summary>
        /// تنظیمات مربوط به اتصال به پایگاه داده را مشخص و به میسازد
        /// </summary>
        public void Connect()
        {
            var result = Connection.LoadConnectionString();
            // A non-empty result from LoadConnectionString is an error message.
            if (!string.IsNullOrWhiteSpace(result))
                throw new AppException(result, new[] {"خطا در خواندن ConnectionString"});

            // Each call replaces any previous data service.
            _dataService = new ZennenexGarnonoDataService(Connection.ZennenexDatabaseName, _configService);
        }

        /// <summary>
        /// در صورت تغییر پایگاه داده سپند بانک های مربوط به پایگاه داده پیوست مجدد ساخته می شود
        /// </summary>
        /// <returns></returns>
        public string ZennenexDatabaseNameChanged()
        {
            var message = string.Empty;
            // Branches are loaded only after global settings and the connection string both load.
            message = _configService.LoadGlobalSettings();
            if (string.IsNullOrWhiteSpace(message))
            {
                try
                {
                    message = Connection.LoadConnectionString();
                    if (!string.IsNullOrEmpty(message)) throw new Exception(message);
                    _configService.LoadBranches();
                }
                catch (Exception ex)
                {
                    // Branch loading failures are returned as text rather than thrown.
                    message = "Cannot Load Branch Settings:\n" + ex.Message;
                }
            }
            return message;
        }

        /// <summary>
        /// متادیتاهای مربوط به پایگاه داده پیوست را به روز و مدیریت میکند
        /// </summary>
        /// <param name="database"></param>
        public void GarnonoDatabaseNameChanged(Database database)
        {
            if (database == null) return;
            // The name is also stored as a setting, either globally or on the current branch
            // depending on mode.
            GarnonoDbName = database.Name;
            _configService.UpdateEntity(database, SettingItemKind.GarnonoDbName);
        }

        /// <summary>
        /// متادیتاهای مربوط به سال انتخابی در پایگاه داده را به روز و مدیریت میکند
        /// </summary>
        /// <param name="fiscalPeriod"></param>
        public void FiscalPeriodChanged(FiscalPeriod fiscalPeriod)
        {
            if (fiscalPeriod == null) return;

            // Order matters: the period must be set before ReloadChargeRatio, because the ratio
            // query reads the config's current period.
            _configService.FiscalPeriod = fiscalPeriod;
            _garnonoService.ReloadChargeRatio();

            _configService.UpdateEntity(fiscalPeriod, SettingItemKind.FiscalPeriod);
            _dataService.SetupLink(GarnonoDbName, fiscalPeriod.Id);
        }

        /// <summary>
        /// متادیتاهای مربوط به شعبه مرتبط را بروز و مدیریت میکند 
        /// </summary>
        /// <param name="branch"></param>
        public void BranchChanged(Branch branch)
        {
            if (branch == null)
                return;

            _configService.SwitchBranch(branch);
            // Stores the branch Id as the CurrentBranch setting.
            _configService.UpdateEntity(branch, SettingItemKind.DefaultBranch);
        }

        /// <summary>
        /// برای مشخص کردن مقدار سیستم همگام سازی استفاده می شود
        /// </summary>
        /// <returns></returns>
        public bool IsUsingSharedSettings()
        {
            // Follows the same rule as ConfigService.IsUsingSharedSettings: a missing flag means
            // per-branch mode.
            var value = SettingItemCollection.GlobalSettings[SettingItemKind.UseSharedSettings];
            return value != null && (bool)value;
        }

        /// <summary>
        /// روال همگام ساز جمع بندی شده
        /// </summary>
        /// <param name="factures">فاکتورهای منتخب</param>
        /// <param name="config">تنظیمات همگام سازی فعلی</param>
        /// <param name="zennenexDb">دیتابیس سپند</param>
        public void SyncFactures(List<ZennenexInvoice> factures, GarnonoConfigurationArgs config, string zennenexDb)
        {
            // The charge ratio is read at call time. If no ratio rows loaded, it is the fixed
            // fallback from GarnonoService.
            if (config.UseAccumulation)
                _dataService.SendFacturesAccumulated(factures, config, zennenexDb, GetChargeRatio());
            else
                _dataService.SendFacturesSeparated(factures, config, zennenexDb, GetChargeRatio());
        }

        /// <summary>
        /// روال همگام سازی جداول
        /// </summary>
        /// <param name="zennenex">نام دیتابیس سپند</param>
        /// <returns></returns>
        public string SyncTables(string zennenex)
        {
            // A missing database name throws, while failures inside the sync itself are returned
            // as text.
            if (string.IsNullOrEmpty(GarnonoDbName))
                throw new AppException("پایگاه داده پیوست انتخاب نشده است", new string[0]);

            // An existing data service is reused; the given name is only used when none exists
            // yet.
            if (_dataService == null)
                _dataService = new ZennenexGarnonoDataService(zennenex, _configService);
            try
            {
                _dataService.DorleLioi();
            }
            catch (Exception exe)
            {
                return ExceptionExtensions.FetchMessages(exe);
            }
            return string.Empty;
        }

        /// <summary>
        /// روال ایجاد درخواست کالا به پیوست
        /// </summary>
        /// <param name="zennenexItems"></param>
        /// <returns></returns>
        public bool CreateItemRequests(List<ZennenexItemRequest> zennenexItems)
        {
            try
            {
                // Reconnects on every call, which replaces _dataService.
                Connect();
                return new ItemRequestDataService().CreateItemRequests(zennenexItems, GarnonoDbName,
                                                          _configService.FiscalPeriod, customerId, _SAId, _SFAId,
                                                          _CCFAId, _stockroomId);
            }
            catch (Exception ex)
            {
                // Failures are logged and reported to the caller as false.
                HelperClass.Log(ExceptionExtensions.FetchMessages(ex));
                return false;
            }

        }

        /// <summary>
        /// روال محاسبه و ایجاد صورتحسابها 
        /// </summary>
        /// <param name="factures"></param>
        /// <param name="config"></param>
        public void CalculateAndCreateRevenueTransaction(List<ZennenexInvoice> factures, GarnonoConfigurationArgs config)
        {
           // Exceptions from the transaction service are not caught here and reach the caller.
           new TransactionDataService().CreateTransaction(factures, config);
        }
        public ZennenexInvoice[] GetUnsyncedFactures(Branch selectedBranch, FactureSelectionOptions options)
        {
            return _zennenexService.GetUnsyncedFactures(selectedBranch, options);
        }

        /// <summary>
        /// شعبه های مربوط به حسابداری را برمی گرداند
        /// </summary>
        /// <returns></returns>
        public Branch[] GetBranches()
        {
            return _configService.GetBranches();
        }

        #endregion

        #region config handling

        public void SaveAllSettings()
        {
            _configService.SaveAllSettings();
        }

        public int FindMatchingIndex(EntityBase[] items, SettingItemKind kind)
        {
            return _configService.FindMatchingIndex(items, kind);
        }

        public void SetSettingValue<T>(SettingItemKind kind, T value)
        {
            _configService.SetSettingValue(kind, value);
        }

        public T GetSettingValue<T>(SettingItemKind kind)
        {
            return _configService.GetSettingValue<T>(kind);
        }

        public void ConfigChanged(EntityBase item, SettingItemKind kind)
        {
            _configService.UpdateEntity(item, kind);
        }

        public void ConfigChanged(object item, SettingItemKind kind)
        {
            _configService.Update(item, kind);
        }

        #endregion

        #region proxy methods

        public FiscalPeriod[] GetFiscalPeriods()
        {
            return _garnonoService.GetFiscalPeriods();
        }

        public Customer[] GetCustomers(string filter)
        {
            return _garnonoService.GetCustomers(filter);
        }

        public Account[] GetAccounts(string filter)
        {
            return _garnonoService.GetAccounts(filter);
        }

        public StockRoom[] GetStockRooms()
        {
            return _garnonoService.GetStockRooms();
        }

        public IEnumerable<Member> GetMembers()
        {
            return _zennenexService.GetMembers();
        }

        public RevenueFloatingAccount[] GetRevenueFloatingAccounts(string filter)
        {
            return _garnonoService.GetRevenueFloatingAccounts(filter);
        }

        public SalesFloatingAccount[] GetSalesFloatingAccounts(string filter)
        {
            return _garnonoService.GetSalesFloatingAccounts(filter);
        }
        public RevenueAccount[] GetRevenueAccounts(string filter)
        {
            return _garnonoService.GetRevenueAccounts(filter);
        }
        public FloatingAccount[] GetFloatingAccounts(string filter)
        {
            return _garnonoService.GetFloatingAccounts(filter);
        }
        public SalesAccount[] GetSalesAccounts(string filter)
        {
            return _garnonoService.GetSalesAccounts(filter);
        }

        public SalesCenter[] GetSalesCenters()
        {
            return _garnonoService.GetSalesCenters();
        }

        public void ReloadChargeRatio()
        {
            _garnonoService.ReloadChargeRatio();
        }

        public float GetChargeRatio()
        {
            return _garnonoService.GetChargeRatio();
        }

        public int[] GetMerchandiseCodeLengths()
        {
            return _garnonoService.GetMerchandiseCodeLengths();
        }

        public int[] CreateMerchandiseCodeLengths(int[] codeLengths)
        {
            return _garnonoService.CreateMerchandiseCodeLengths(codeLengths);
        }

        [Obsolete]
        public CostCenterFloatingAccount[] GetCostCenterFloatingAccounts(string filter)
        {
            return _garnonoService.GetCostCenterFloatingAccounts(filter);
        }
        #endregion
    }
}
