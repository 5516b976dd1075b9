/*
 * Reads bank POS terminals through a service resolved from the dependency container and returns
 * the ones marked active. Any failure is logged and rethrown as ApplicationException carrying only
 * the message.
 */
using System;
using System.Collections.Generic;

using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;

namespace Zennenex.POS.BusinessLogic.Console.Bank
{
    public  class  Bank
    {



        public static string LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        /// <summary>
        /// Built once when the type loads, from LogAppenderName, which is set first because static
        /// fields initialize in text order; later changes to LogAppenderName don't affect it.
        /// </summary>
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(LogAppenderName);
        /// <summary>
        /// Only terminals whose Status is true are returned, not every row.
        /// </summary>
        public List<BankPos> GetActive()
        {
            try
            {

                return Controller.GetService<IBankPosService>().GetMany(b=> b.Status==true);

            }
            catch (Exception ex)
            {

                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }

}
