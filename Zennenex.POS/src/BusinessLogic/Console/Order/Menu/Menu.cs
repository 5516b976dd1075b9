/*
 * Lists all menus through IMenuService. A failure is logged under "WPF-BLL" to the appender named
 * in settings, and then rethrown as an ApplicationException holding only the original message.
 */
using System;
using System.Collections.Generic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Model;
using Zennenex.LegacyInventory.Business.Shared;

namespace Zennenex.POS.BusinessLogic.Console.Order.Menu
{
    public class Menu
    {
        public static String LogAppenderName = Zennenex.Infrastructure.Setting.Settings.LogAppenderName;
        static private readonly log4net.ILog Logger = log4net.LogManager.GetLogger(LogAppenderName);
        public Menu()
        {

        }
        public static List<POS.Model.LegacyInventory.EntityModels.Menu> GetAll()
        {
            try
            {
                // The service is resolved from Controller on each call, not cached.
                return Controller.GetService<IMenuService>().GetAll();
            }
            catch (Exception ex)
            {
                Logger.Error("WPF-BLL", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
