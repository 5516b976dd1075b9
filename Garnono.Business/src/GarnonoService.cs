/*
 * Reads lookup data from the database named by Connection.GarnonoDatabaseName. Lookups that take a
 * period pass the FiscalPeriod held by the shared config service, and it is read at call time.
 * Every query catches all exceptions and returns an empty array, or null for the code-length
 * methods, so a failure looks the same as no rows. The tax charge ratios are cached:
 * ReloadChargeRatio fills the list for the current period and GetChargeRatio reads from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Garnono.Core.Interfaces;
using Garnono.Core.Models;
using Garnono.DataTier;
using Garnono.DataTier.DataService.Garnono;

namespace Garnono.Business
{
    public class GarnonoService : IGarnonoService
    {
        #region Fields
        /// <summary>
        /// Because the period is read on each call, a change made through the same config service
        /// applies to the next query without rebuilding this service.
        /// </summary>
        private readonly IConfigService _configService;
        /// <summary>
        /// Starts empty, so GetChargeRatio returns its fixed fallback until ReloadChargeRatio
        /// succeeds.
        /// </summary>
        private List<TaxChargeRatio> _chargeRatioList = new List<TaxChargeRatio>();
        #endregion

        #region ctor

        public GarnonoService(IConfigService configService)
        {
            _configService = configService;
        }

        #endregion

        #region methods

        /// <summary>
        /// نسبت ارزش افزوده
        /// </summary>
        /// <returns></returns>
        public float GetChargeRatio()
        {
            // Fixed fallback used when no ratio rows were loaded for the period.
            if (_chargeRatioList.Count == 0) return 0.6666667f;
            // Takes the last row, in the order TaxDataService returned them.
            return _chargeRatioList.Last().ratio;
        }

        public FiscalPeriod[] GetFiscalPeriods()
        {
            try
            {
                // Not scoped by period, because it lists the periods themselves.
                return FiscalPeriodDataService.GetFiscalPeriods(Connection.GarnonoDatabaseName).ToArray();
            }
            catch
            {
                // The exception is discarded, so a failed connection also gives an empty array.
                return new FiscalPeriod[0];
            }
        }

        public Customer[] GetCustomers(string filter)
        {
            try
            {
                // If no period has been chosen yet, a null FiscalPeriod is passed on unchanged.
                return new CustomerDataService().GetCustomers(Connection.GarnonoDatabaseName, _configService.FiscalPeriod, filter).ToArray();
            }
            catch
            {
                return new Customer[0];
            }
        }

        public Account[] GetAccounts(string filter)
        {
            try
            {
                return new AccountingDataService().GetAccounts(Connection.GarnonoDatabaseName, _configService.FiscalPeriod, filter).ToArray();
            }
            catch
            {
                return new Account[0];
            }
        }



        public FloatingAccount[] GetFloatingAccounts(string filter)
        {
            try
            {
                return new AccountingDataService().GetFloatingAccounts(Connection.GarnonoDatabaseName, _configService.FiscalPeriod, filter).ToArray();
            }
            catch
            {
                return new FloatingAccount[0];
            }
        }

        public SalesAccount[] GetSalesAccounts(string filter)
        {
            try
            {
                return new AccountingDataService().GetSalesAccounts(Connection.GarnonoDatabaseName, _configService.FiscalPeriod, filter).ToArray();
            }
            catch
            {
                return new SalesAccount[0];
            }
        }

        public RevenueAccount[]  GetRevenueAccounts(string filter)
        {
            try
            {
                return new AccountingDataService().GetRevenueAccounts(Connection.GarnonoDatabaseName, _configService.FiscalPeriod, filter).ToArray();
            }
            catch
            {
                return new RevenueAccount[0];
            }
        }

        public SalesFloatingAccount[] GetSalesFloatingAccounts(string filter)
        {
            try
            {
                return
                    new AccountingDataService().GetSalesFloatingAccounts(Connection.GarnonoDatabaseName,
                                                                         _configService.FiscalPeriod, filter).ToArray();
            }
            catch
            {
                return new SalesFloatingAccount[0];
            }
        }

        [Obsolete("CostCenter Accounts and Sales Accounts are the same")]
        public CostCenterFloatingAccount[] GetCostCenterFloatingAccounts(string filter)
        {
            try
            {
                return new AccountingDataService().GetCostCenterFloatingAccounts(Connection.GarnonoDatabaseName, _configService.FiscalPeriod, filter).ToArray();
            }
            catch
            {
                return new CostCenterFloatingAccount[0];
            }
        }

        public RevenueFloatingAccount[] GetRevenueFloatingAccounts(string filter)
        {
            try
            {
                return
                    new AccountingDataService().GetRevenueFloatingAccounts(Connection.GarnonoDatabaseName,
                        _configService.FiscalPeriod, filter).ToArray();
            }
            catch
            {
                return new RevenueFloatingAccount[0];
            }
        }

        public StockRoom[] GetStockRooms()
        {
            try
            {
                return new StockRoomDataService().GetStockRooms(Connection.GarnonoDatabaseName, _configService.FiscalPeriod).ToArray();
            }
            catch
            {
                return new StockRoom[0];
            }
        }

        public SalesCenter[] GetSalesCenters()
        {
            try
            {
                return new SalesCenterDataService().GetSalesCenters(Connection.GarnonoDatabaseName, _configService.FiscalPeriod).ToArray();
            }
            catch
            {
                return new SalesCenter[0];
            }
        }

        public int[] GetMerchandiseCodeLengths()
        {
            try
            {
                // On failure this returns null rather than an empty array, so callers must check
                // for null.
                return
                    new MerchCodeLengthDataService(Connection.GarnonoDatabaseName, _configService)
                        .ReadGarnonoMerchCodeLength();
            }
            catch
            {
                return null;
            }
        }

        public int[] CreateMerchandiseCodeLengths(int[] codeLengths)
        {
            try
            {
                // Gives the same null result on failure as GetMerchandiseCodeLengths.
                return
                    new MerchCodeLengthDataService(Connection.GarnonoDatabaseName, _configService)
                        .CreateMerchCodeLength(codeLengths);
            }
            catch
            {
                return null;
            }
        }

        public void ReloadChargeRatio()
        {
            try
            {
                // Replaces the cached list with the ratios for the period that is current at call
                // time.
                _chargeRatioList = new TaxDataService().GetChargeRatio(Connection.GarnonoDatabaseName,
                                                                       _configService.FiscalPeriod);
            }
            catch
            {
                // Clearing the list on failure makes GetChargeRatio fall back to the fixed value
                // instead of keeping the previous period's ratios.
                _chargeRatioList = new List<TaxChargeRatio>();
            }
        }

        #endregion
    }
}
