/*
 * Lists menus and manages the menu containers that tie wares to a menu, forwarding to one
 * repository created with the service over a context from the configured connection string.
 */
using System.Linq;

using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using System.Collections.Generic;
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Services
{
    public class MenuService : IMenuService
    {

        private IMenuRepository _repository;

        public MenuService()
        {
            _repository = new MenuRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
        }

        public List<Menu> GetAll()
        {
            return _repository.GetAll().ToList();
        }

        public List<MenuContainer> GetMenuContainers(int menuId)
        {
            return _repository.GetMenuContainers(menuId).ToList();
        }

        public MenuContainer AddMenuContainer(MenuContainer mc)
        {
            return _repository.AddMenuContainer(mc);
        }

        public MenuContainer UpdateMenuContainer(MenuContainer mc)
        {
            return _repository.UpdateMenuContainer(mc);
        }

        public bool Exists(int menuId, int wareId)
        {
            // True when any container of the given menu has this WareId; false for a menu with no
            // containers.
            return _repository.GetMenuContainers(menuId).Where(mc => mc.WareId == wareId).Any();
        }
    }
}
