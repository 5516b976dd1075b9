/*
 * MasterService ties together a Zennenex service, a Garnono service and a settings service, and
 * holds the data service that moves invoices and tables between the two sides. Given a branch id,
 * the constructor loads branches and reads the Garnono database name and the customer, account and
 * stockroom ids. It reads them from the global config or from that branch's settings, then selects
 * the database and applies each fiscal period marked selectByDefault. The change methods update
 * their service and save the choice through Settings. SyncFactures, CreateItemRequests and
 * CalculateRevenueFromFacture then send data using the selected database and period.
 */
using Garnono.DataTier;
using Garnono.DataTier.DataService;
using Garnono.Common;
using Garnono.Common.Models;
using Garnono.DataTier.DataService.Zennenex;
using System;
using System.Collections.Generic;
using System.Linq;
using getir = Garnono.DataTier.DataService.Garnono;
namespace Garnono.Business
{

    /// <summary>
    /// Coordinates the Zennenex side, the Garnono side and their shared settings; branch, database
    /// and fiscal period must be selected before invoices, item requests or revenue can be sent.
    /// </summary>
    public class MasterService
    {
        public ZennenexService Zennenex;
        public GarnonoService Garnono;
        public ConfigService Settings;
        /// <summary>
        /// The instance is replaced by Connect and CreateItemRequests, so a link set up earlier by
        /// FiscalPeriodChanged does not carry over to the new one.
        /// </summary>
        private ZennenexGarnonoDataService _dataService;
        /// <summary>
        /// These ids are set only in the constructor when a branch id is given, and otherwise stay
        /// 0; only CreateItemRequests reads them.
        /// </summary>
        private int customerId;
        private int _SAId;
        private int _SFAId;
        private int _CCFAId;
        private int _stockroomId;
        /// <summary>
        /// This is read from Connection on each access, so it follows any reload of the connection
        /// string.
        /// </summary>
        public string ServerName => Connection.ServerName;
        public MasterService(int? branchId)
        {
            Zennenex = new ZennenexService();
            Garnono = new GarnonoService();
            Settings = new ConfigService(Zennenex);
            Connection.LoadConnectionString();
            // This uses Zennenex.DbName, whereas Connect builds its replacement from
            // Connection.ZennenexDatabaseName.
            _dataService = new ZennenexGarnonoDataService(Zennenex.DbName);
            if (branchId.HasValue)
            {
                // Branches must be loaded here, since the lookup below searches Zennenex.Branches.
                ZennenexDbChanged();
                Branch branch = Zennenex.Branches.Where(x => x.Id == branchId).FirstOrDefault();
                string selectedDatabase = string.Empty;
                var config = Config.CreateGlobalConfig();
                // When the global flag is set, the global config supplies every value below and
                // the looked-up branch's own settings are not read.
                if ((bool)config[BranchConfigEnum.IsInputFromGarnono])
                {
                    selectedDatabase = config[BranchConfigEnum.GarnonoDatabase].ToString(); // GarnonoDatabase
                    // Each value goes through ToString then Convert.ToInt32, so a stored "12"
                    // becomes 12, while non-numeric text throws FormatException out of the
                    // constructor.
                    customerId = Convert.ToInt32(config[BranchConfigEnum.CustomerId].ToString());
                    _SAId = Convert.ToInt32(config[BranchConfigEnum.SasId].ToString());
                    _SFAId = Convert.ToInt32(config[BranchConfigEnum.SfaId].ToString());
                    _CCFAId = Convert.ToInt32(config[BranchConfigEnum.CcfaId].ToString());
                    _stockroomId = Convert.ToInt32(config[BranchConfigEnum.SelectedStockroomId].ToString());
                }
                else
                {
                    SettingDataService.ReadBranchSettings(branch);
                    selectedDatabase = branch.BranchSettings[BranchConfigEnum.GarnonoDatabase].ToString(); // GarnonoDatabase
                    customerId = Convert.ToInt32(branch.BranchSettings[BranchConfigEnum.CustomerId].ToString());
                    _SAId = Convert.ToInt32(branch.BranchSettings[BranchConfigEnum.SasId].ToString());
                    _SFAId = Convert.ToInt32(branch.BranchSettings[BranchConfigEnum.SfaId].ToString());
                    _CCFAId = Convert.ToInt32(branch.BranchSettings[BranchConfigEnum.CcfaId].ToString());
                    _stockroomId = Convert.ToInt32(branch.BranchSettings[BranchConfigEnum.SelectedStockroomId].ToString());
                }

                Database database = new Database() { Name = selectedDatabase };
                // The database must be set before fiscal periods are listed, because
                // GetFiscalPeriods reads from the selected Garnono database.
                GarnonoDbChanged(database);
                // Every period flagged selectByDefault is applied in turn, so with several flagged
                // the last one ends up selected; with none, no period is selected here.
                foreach (FiscalPeriod fiscalPeriod in Garnono.GetFiscalPeriods())
                {
                    if ((fiscalPeriod as FiscalPeriod).selectByDefault)
                    {
                        FiscalPeriodChanged(fiscalPeriod as FiscalPeriod);
                    }
                }
            }
        }
        public Database[] GetDatabaseNames()
        {
            try
            {
                return DatabaseDataService.GetDatabaseList().ToArray();
            }
            catch (Exception ex)
            {
                // Failures come back as a single pseudo-database whose Name carries the error
                // text, so a caller listing names shows the message instead of getting an
                // exception.
                return new Database[] { new Database() { Name = ex.FetchMessages() } };
            }
        }
        public string Connect()
        {
            // The returned string is the loader's result, which ZennenexDbChanged treats as an
            // error message when non-empty.
            string result = Connection.LoadConnectionString();
            _dataService = new ZennenexGarnonoDataService(Connection.ZennenexDatabaseName);
            return result;
        }
        /// <summary>
        /// Returns an empty string on success and error text otherwise; if loading global settings
        /// reports text, branches are not reloaded and keep their previous value.
        /// </summary>
        public string ZennenexDbChanged()
        {
            string result = string.Empty;
            result = Settings.LoadGlobalSettings();
            if (string.IsNullOrWhiteSpace(result))
            {
                try
                {
                    result = Connection.LoadConnectionString();
                    if (!string.IsNullOrEmpty(result))
                    {
                        // Throwing routes a connection error into the catch, so Branches is reset
                        // to empty and the message gets the common prefix.
                        throw new Exception(result);
                    }
                    Zennenex.Branches = BranchDataService.GetBranches().ToArray();
                }
                catch (Exception ex)
                {
                    result = "Cannot Load Branch Settings:\n" + ex.Message;
                    Zennenex.Branches = new Branch[] { };
                }
            }
            return result;
        }
        public void GarnonoDbChanged(Database database)
        {
            // A null selection is ignored and leaves the current database and saved setting
            // unchanged.
            if (database == null)
            {
                return;
            }
            Garnono.DbName = database.Name;
            Settings.ConfigChanged(database, BranchConfigEnum.GarnonoDatabase);
        }

        public void FiscalPeriodChanged(FiscalPeriod fiscalPeriod)
        {
            if (fiscalPeriod == null)
            {
                return;
            }
            Garnono.FiscalPeriod = fiscalPeriod;
            // This runs only after FiscalPeriod is assigned, so it is called with the new period
            // already in place.
            Garnono.ReloadChargeRatio();
            Settings.ConfigChanged(fiscalPeriod, BranchConfigEnum.SelectedFiscalPeriod);
            // Links the data service to the current Garnono database and period; it must come
            // after DbName is set.
            _dataService.SetupLink(Garnono.DbName, fiscalPeriod.Id);
        }

        public void BranchChanged(Branch branch)
        {
            if (branch == null)
            {
                return;
            }
            Zennenex.SwitchBranch(branch);
            Settings.ConfigChanged(branch, BranchConfigEnum.SelectedBranch);
        }

        public void SyncFactures(List<ZennenexInvoice> factures, GarnonoConfiguration config, string zennenexDb)
        {
            // The flag picks between one accumulated send and separate sends; both get the charge
            // ratio read at the moment of the call.
            if (config.UseAccumulation)
            {
                _dataService.SendFacturesAccumulated(factures, config, zennenexDb, this.Garnono.GetChargeRatio());
            }
            else
            {
                _dataService.SendFacturesSeparated(factures, config, zennenexDb, this.Garnono.GetChargeRatio());
            }
        }

        public string SyncTables(string zennenex, string garnono, FiscalPeriod fp)
        {
            // Only creates a data service when none exists; an existing one keeps its own database
            // even if zennenex differs.
            if (_dataService == null) _dataService = new ZennenexGarnonoDataService(zennenex);
            try
            {
                _dataService.DorleLioi();
                return string.Empty;
            }
            catch (Exception ex)
            {
                // Callers treat an empty string as success; any exception is turned into its
                // messages text here.
                return ex.FetchMessages();
            }
        }

        /// <summary>
        /// Reconnects first so the data service points at the current Zennenex database; any failure
        /// is reported as false.
        /// </summary>
        public bool CreateItemRequests(List<ZennenexItem> zennenexItems)
        {
            try
            {
                // Connect replaces the data service, which is why the link is set up again just
                // below; without a fiscal period, the new service stays unlinked.
                Connect();
                if (this.Garnono.FiscalPeriod != null)
                {
                    _dataService.SetupLink(this.Garnono.DbName, this.Garnono.FiscalPeriod.Id);
                }
                getir.ItemDataService itemDataService = new getir.ItemDataService();
                // The ids passed here are the ones cached by the constructor, not values reread
                // from Settings.
                return itemDataService.CreateItemRequests(zennenexItems, this.Garnono.DbName, this.Garnono.FiscalPeriod, customerId, _SAId, _SFAId, _CCFAId, _stockroomId);
            }
            catch
            {
                return false;
            }
        }

        public void CalculateRevenueFromFacture(List<ZennenexInvoice> factures)
        {
            // Unlike CreateItemRequests, these ids are read from Settings on every call, so later
            // setting changes take effect without rebuilding the service.
            int _customerId = Settings.GetSettingValue<int>(BranchConfigEnum.CustomerId);
            int _CashAccountId = Settings.GetSettingValue<int>(BranchConfigEnum.CashAccountId);
            int _CashAccountTag = Settings.GetSettingValue<int>(BranchConfigEnum.CashAccountTag);
            int _SourceReceiptAccountId = Settings.GetSettingValue<int>(BranchConfigEnum.SelectedReceiptAccountId);
            new getir.TransactionDataService().CreateTransaction(factures, this.Garnono.DbName, this.Garnono.FiscalPeriod, 0, _customerId, _SourceReceiptAccountId, _CashAccountId, _CashAccountTag);
        }
    }
}
