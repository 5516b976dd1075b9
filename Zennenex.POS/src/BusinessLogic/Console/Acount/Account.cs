using System;
using Zennenex.Accounting.Business;
using Zennenex.Accounting.Business.Shared;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Zennenex.POS.BusinessLogic.Console.Acount
{
    public class Account
    {
        public static string LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(LogAppenderName);
        /// <summary>
        /// Returns the account's Name for the given id. A null id compares
        /// as a lookup for a null Id.
        /// </summary>
        public string GetAccountNameById( int? accountId)
        {
            
            try
            {
                // If GetSingle yields null for an unknown id, reading Name throws, which surfaces
                // as an ApplicationException with that message.
                return Controller.GetService<IAccountService>().GetSingle(a => a.Id == accountId).Name;
            }
            catch (Exception ex)
            {

                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
