/*
 * Feeds the sale console with a menu's ware categories, the wares in one category and the
 * descriptions offered for a ware. All of these are read from one overall-menu repository created
 * with the service.
 */
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;
using System.Collections.Generic;

namespace Zennenex.POS.Business.Services
{
    public class SaleConsoleMenuService : ISaleConsoleMenuService
    {
        private OverallMenuRepository _repository;

        public SaleConsoleMenuService()
        {
            _repository = new OverallMenuRepository((IUnitOfWork)new ZennenexPosEntities(Setting.Settings.ConnectionString));
        }

        public List<WareCategory> GetWareCategories(int menuId)
        {
            return _repository.GetWareCategories(menuId);
        }

        public List<Ware> GetWares(int menuId, int wareCategoryId)
        {
            return _repository.GetWares(menuId, wareCategoryId);
        }

        public List<Description> GetDescriptions(int wareId)
        {
            // The configured description type picks which of the three flags passed to the
            // repository is true: food, drink or provision. Any other setting falls through to the
            // food flags after the switch.
            switch (Setting.Settings.SelectDescriptionType)
            {
                case SelectDescriptionTypes.FoodDescriptions:
                    return _repository.GetDescriptions(wareId, true, false, false);
                case SelectDescriptionTypes.DrinkDescriptions:
                    return _repository.GetDescriptions(wareId, false, true, false);
                case SelectDescriptionTypes.ProvisionDescriptions:
                    return _repository.GetDescriptions(wareId, false, false, true);
            }

            return _repository.GetDescriptions(wareId, true, false, false);
        }
    }
}
