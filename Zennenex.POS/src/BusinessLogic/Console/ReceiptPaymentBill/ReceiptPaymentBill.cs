/*
 * Thin wrappers forward receipt and payment bill totals to IReceiptBillService and
 * IPaymentBillService, resolved through Controller.GetService on each call. Any failure is logged
 * and rethrown as an ApplicationException that carries only the message, so callers lose the
 * original exception type and stack.
 */
using log4net;

using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Setting;

using Zennenex.Accounting.Business.Shared;
using System;

namespace Zennenex.POS.BusinessLogic.Console.ReceiptPaymentBill
{
    public class ReceiptPaymentBill
    {
        /// <summary>
        /// Logger below reads this name once at type initialization, so assigning the field later
        /// does not change where logging goes.
        /// </summary>
        public static string LogAppenderName = Settings.LogAppenderName;
        private static readonly ILog Logger =
            LogManager.GetLogger(LogAppenderName);

        /// <summary>
        /// All arguments, including each flag and its filter value, are passed through unchanged;
        /// the service decides how they combine.
        /// </summary>
        public static int GetTotalReceiptBill(bool hasDateLim, DateTime fromDate, DateTime toDate, bool hasUserLim,
             int userId, bool hasMemberLim, int memberId)
        {
            try
            {
                return Controller.GetService<IReceiptBillService>().
                  GetTotalReceiptBill(hasDateLim, fromDate, toDate, hasUserLim,
                                        userId, hasMemberLim, memberId);

            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        public static int GetTotalPaymentBill(bool hasDateLim, DateTime fromDate, DateTime toDate, bool hasUserLim,
             int userId, bool hasMemberLim, int memberId)
        {
            try
            {
                return Controller.GetService<IPaymentBillService>().
                   GetTotalPaymentBill(hasDateLim, fromDate, toDate, hasUserLim,
                                         userId, hasMemberLim, memberId);

            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
