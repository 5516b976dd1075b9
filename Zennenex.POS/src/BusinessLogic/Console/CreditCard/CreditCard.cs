using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Setting;
using Zennenex.POS.Sales.Business.Shared;
using log4net;
using System;

namespace Zennenex.POS.BusinessLogic.Console.CreditCard
{
    /// <summary>
    /// Card payment totals; service failures are logged and rethrown as ApplicationException.
    /// </summary>
    public class CreditCard
    {
        public static string LogAppenderName = Settings.LogAppenderName;
        readonly static ILog Logger = LogManager.GetLogger(LogAppenderName);
        /// <summary>
        /// گرفتن مجموع تسویه مانده پس انداز های تسویه شده از کارتخوان
        /// </summary>
        /// <param name="hasDateLimit">زمانی که تاریخ محدود باشد</param>
        /// <param name="fromDate"> از تاریخ
        /// </param>
        /// <param name="toDate"> تا تاریخ</param>
        /// <returns>مجموع تسویه مانده پس انداز های تسویه شده از کارتخوان</returns>
        public static int GetTotalCreditCardPayOff(bool hasDateLimit, DateTime fromDate, DateTime toDate)
        {
            try
            {
                ICreditCardTransactionService creditCardTransactionService = Controller.GetService<ICreditCardTransactionService>();
                // The date range is passed through together with the flag; this class does not
                // check it.
                return creditCardTransactionService.GetTotalCreditCardPayOff(hasDateLimit, fromDate, toDate);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
        /// <summary>
        /// گرفتن جمع تراکنش های بانکی جاری شان
        /// </summary>
        /// <param name="hasUserLimit">محدود بودن به کاربر</param>
        /// <param name="hasMemberLimit">محدود بودن به مشتری</param>
        /// <param name="hasDateLimit">محدود بودن به تاریخ</param>
        /// <param name="hasFactureIdLimit">محدود بودن به شماره فاکتور</param>
        /// <param name="userId">شناسه کاربر</param>
        /// <param name="memberId">شناسه مشتری</param>
        /// <param name="fromFactureId">از شماره فاکتور</param>
        /// <param name="toFactureId">تا شماره فاکتور</param>
        /// <param name="fromDate">از تاریخ</param>
        /// <param name="toDate">تا تاریخ</param>
        /// <param name="memberTypeId">ارشد/جاری</param>
        /// <returns>جمع تراکنش های بانکی شان جاری</returns>
        public static int GetTotalCardCredit(bool hasUserLimit, bool hasMemberLimit, bool hasDateLimit, bool hasFactureIdLimit, int userId, int memberId, int fromFactureId, int toFactureId, DateTime fromDate, DateTime toDate, int? memberTypeId)
        {
            try
            {
                ICreditCardTransactionService creditCardTransactionService = Controller.GetService<ICreditCardTransactionService>();
                // All filter values are passed through with their flags; this class does not check
                // which values are used.
                return creditCardTransactionService.GetTotalCardCredit(hasUserLimit, hasMemberLimit, hasDateLimit, hasFactureIdLimit, userId, memberId, fromFactureId, toFactureId, fromDate, toDate, memberTypeId);
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
