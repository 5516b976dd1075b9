/*
 * Supplies the ware list and the category list for manual ware grouping by calling IWareService
 * and IWareCategoryService. As in ManualMember, failures are logged and rethrown as an
 * ApplicationException that holds only the original message.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Setting;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Business
{
    using Ware = Zennenex.POS.Model.LegacyInventory.EntityModels.Ware;
    public class ManualWare
    {
        public static string LogAppenderName = Settings.LogAppenderName;
        private static readonly log4net.ILog Logger = log4net.LogManager.GetLogger(LogAppenderName);
        /// <summary>
        /// Hands the service a predicate that keeps wares whose Name contains wareName as a
        /// substring, so "Choco" would match a ware named "Chocolate bar".
        /// </summary>
        public static List<Ware> SearchWareWithCustomFilter(string wareName)
        {
            try
            {
                return Controller.GetService<IWareService>().GetMany(g => g.Name.Contains(wareName));
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(ManualWare).FullName}.{nameof(SearchWareWithCustomFilter)}", ex);
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Returns every ware category the service holds, with no filtering or paging.
        /// </summary>
        public static List<WareCategory> GetAllWareCategory()
        {
            try
            {
                return Controller.GetService<IWareCategoryService>().GetAll();
            }
            catch (Exception ex)
            {
                Logger.Error($"WPF-{typeof(ManualWare).FullName}.{nameof(GetAllWareCategory)}", ex);
                throw new ApplicationException(ex.Message);
            }
        }
    }
}
