/*
 * Exposes a static, paged lookup of inbound phone calls paired with invoice info over a date
 * range. It delegates to DataService and turns errors into logged ApplicationExceptions.
 */
using System;
using System.Collections.Generic;
using Zennenex.CallerId.Business;
using Zennenex.CallerId.Model;
namespace Zennenex.POS.BusinessLogic.Console.CallerId
{
    public class CallerId
    {
        public static string LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(LogAppenderName);
        public static List<CallWithInvoiceInfo> GetAllPhoneCallsWithInvoice(DateTime startDate, DateTime endDate, int index, int size)
        {
            
                try
                {
                    // startDate, endDate, index and size pass through unchanged, so range and
                    // paging checks are left to DataService.
                    return DataService.GetAllInboundPhoneCallsWithInvoice(startDate, endDate, index, size);
                }
                catch (Exception ex)
                {

                    Logger.Error("WPF-BLL", ex);
                    throw new ApplicationException(ex.Message);
                }
            
        }
    }

}
