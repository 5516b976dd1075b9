/*
 * Menu-screen helpers for wares. The instance methods read wares and their descriptions through
 * IMenuService, resolved from Controller on each call. The static methods hand status saves and
 * ware-info lookups to Console.Ware.Ware. A static SqlTableDependency field holds the ware-status
 * watcher, which DisposeTblDependencyFoodStatus shuts down.
 */
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.LegacyInventory.Business.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.Infrastructure.DependencyInjection;

namespace Zennenex.POS.BusinessLogic.Console.Order.Menu
{
    using Ware = Zennenex.POS.Model.LegacyInventory.EntityModels.Ware;
    public class Food
    {

        public Food()
        {
        }

        public List<Ware> GetAllFood(int MenuId)
        {
            // A null WareIndex sorts as 1000, so unindexed wares follow indexed ones: indexes 2,
            // null and 5 come out as 2, 5, null. OrderBy is stable, so ties keep the service's
            // order.
            return Controller.GetService<IMenuService>().GetWares(MenuId).OrderBy(w => (w.WareIndex == null) ? 1000 : w.WareIndex).ToList();
        }

        /// <summary>
        /// The ids go unchanged to GetWareDescriptions and come back as WareDescription links,
        /// whereas the int overload below returns Description entities.
        /// </summary>
        public List<WareDescription> GetAllFoodTastes(List<int> LMenuId)
        {
            return Controller.GetService<IMenuService>().GetWareDescriptions(LMenuId);
        }

        public List<Description> GetAllFoodTastes(int wareId)
        {
            return Controller.GetService<IMenuService>().GetDescriptions(wareId);
        }

        public static void SaveStatus(int? wareId, bool status)
        {
            Console.Ware.Ware.SaveStatus(wareId, status);
        }

        public static List<WareInfo> GetFoods(List<int> wareIds)
        {
            return Console.Ware.Ware.GetWares(wareIds);
        }

        /// <summary>The ware-status watcher (SQL change notifications on WARE), stopped when the menu closes.</summary>
        private static TableDependency.SqlClient.SqlTableDependency<Ware> _tblDependencyFoodStatus;

        public static void DisposeTblDependencyFoodStatus()
        {
            // The null check makes the call a no-op when no watcher was ever set.
            if (_tblDependencyFoodStatus != null)
            {
                // The watcher is stopped before it is disposed.
                _tblDependencyFoodStatus.Stop();
                _tblDependencyFoodStatus.Dispose();
            }
        }
    }
}
