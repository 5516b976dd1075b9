/*
 * Forwards discount-card writes to services looked up from Controller at call time. A usage record
 * goes to IDiscountCardUsageService.Add, and an edited card goes to IDiscountCardService.Edit.
 * Both methods log any failure under the tag "WPF-BLL" and rethrow it as a new
 * ApplicationException that carries only the original message, with no inner exception.
 */
using System;
using log4net;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Setting;
using Zennenex.POS.Members.Business;
using Zennenex.POS.Members.Business.Shared;
using Zennenex.POS.Model.Members.EntityModels;

namespace Zennenex.POS.BusinessLogic.Console.Discount
{
    public class DiscountCardService
    {
        public static string LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        private static readonly ILog Logger = LogManager.GetLogger(LogAppenderName);
        public void AddDiscountCardTransaction(DiscountCardUsage  discountCardUsage)
        {
          
            
            try
            {

              
                // The service is resolved on every call rather than kept in a field, so the call
                // uses whatever binding Controller holds at that moment.
                var DiscountCardUsageService = Controller.GetService<IDiscountCardUsageService>();
                DiscountCardUsageService.Add( discountCardUsage);
                return;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }


        public void UpdateDiscountCard(DiscountCard discountCard)
        {


            try
            {


                var DiscountCardService = Controller.GetService<IDiscountCardService>();
                DiscountCardService.Edit( discountCard);
                return;
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
