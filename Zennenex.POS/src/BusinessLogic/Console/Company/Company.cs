/*
 * Returns every company card from the resolved ICompanyCardService, with no filter. Errors are
 * logged under "WPF-BLL" and rethrown as ApplicationException with the message only, so the
 * original exception type and stack are not kept.
 */
using System;
using System.Collections.Generic;

using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;

namespace Zennenex.POS.BusinessLogic.Console.Company
{
    public  class  Company
    {



        public static string LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(LogAppenderName);
        public List<CompanyCard> GetAll()
        {
            try
            {

                return Controller.GetService<ICompanyCardService>().GetAll();

            }
            catch (Exception ex)
            {

                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }

}
