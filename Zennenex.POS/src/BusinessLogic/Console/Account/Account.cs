/*
 * Looks up an account through the injected account service and returns its name. Any failure is
 * logged with the current method and rethrown as an ApplicationException.
 */
using System;
using System.Reflection;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Accounting.EntityModels;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Utility.LogManager;

namespace Zennenex.POS.BusinessLogic.Console.Account
{
    public static class Account
    {
        public static string GetAccountNameById(int? accountId)
        {
            try
            {
                var service = Controller.GetService<IAccountService>();
                var accountItem = service.GetSingle(a => a.Id == accountId);
                return accountItem.Name;
            }
            catch (Exception e)
            {
                Logger.SaveError(e, MethodBase.GetCurrentMethod());
                // Only the message is carried over; the original exception is not attached as an
                // inner exception.
                throw new ApplicationException(e.Message);
            }
        }


    }
}
