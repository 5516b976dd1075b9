using System;
using System.Collections.Generic;
using System.Linq;

using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;

namespace Zennenex.POS.BusinessLogic.Console.Invoice
{
    /// <summary>
    /// Cashier settlements (PayOffInfoCashier with its PayOffDetailCashier rows) as the console's
    /// cashier report reads and writes them.
    /// </summary>
    public class PayOffInfo
    {
        public static string LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(LogAppenderName);

        /// <summary>
        /// The user's settlements that end on or after fromDate.
        /// </summary>
        public static List<PayOffInfoCashier> GetListPayOffCashierHeader(int userId, DateTime fromDate)
        {
            try
            {
                return Controller.GetService<IPayOffInfoCashierService>().GetMany(p => p.UserId == userId && p.ToDate >= fromDate);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        public static List<PayOffDetailCashier> GetListPayOffCashierDetails(int payOffInfoCashierId)
        {
            try
            {
                return Controller.GetService<IPayOffDetailCashierService>().GetMany(d => d.PayOffInfoCashierId == payOffInfoCashierId);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        public static PayOffInfoCashier Add(PayOffInfoCashier payOffInfoCashier)
        {
            try
            {
                return Controller.GetService<IPayOffInfoCashierService>().Add(payOffInfoCashier);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Copies a settlement and its rows into the history tables before it is corrected; false
        /// when the settlement is not found or the copy fails.
        /// </summary>
        public static bool InsertToHistory(int payOffInfoCashierId, int editorId)
        {
            try
            {
                var header = Controller.GetService<IPayOffInfoCashierService>().GetSingle(p => p.Id == payOffInfoCashierId);
                if (header == null) return false;
                var details = GetListPayOffCashierDetails(payOffInfoCashierId);
                Controller.GetService<IPayOffInfoCashierHistoryService>().Add(new PayOffInfoCashierHistory
                {
                    UserId = header.UserId,
                    FromDate = header.FromDate.GetValueOrDefault(),
                    ToDate = header.ToDate.GetValueOrDefault(),
                    OldId = header.Id,
                    EditorId = editorId,
                    EditTime = DateTime.Now,
                    PayOffDetailCashierHistorys = details.Select(d => new PayOffDetailCashierHistory
                    {
                        Amount = d.Amount.GetValueOrDefault(),
                        BankId = d.BankId,
                        CompanyCardId = d.CompanyCardId,
                        PaymentType = d.PaymentType.GetValueOrDefault()
                    }).ToList()
                });
                return true;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                return false;
            }
        }

        /// <summary>
        /// Stores the reset moment as the invoice number's last update date, which
        /// FactureService.GetLastInvoiceNumber reads to start numbering again; false when the
        /// setting could not be saved.
        /// </summary>
        public static bool ResetFatureNo(DateTime resetTime)
        {
            var value = resetTime.ToString();
            Services.CurrentSettings.FactureNumberlastUpdateDate = value;
            return Services.CurrentSettings.FactureNumberlastUpdateDate == value;
        }
    }
}
