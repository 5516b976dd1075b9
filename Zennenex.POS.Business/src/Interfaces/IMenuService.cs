/*
 * Declares listing menus and their containers, adding or updating a container, and checking
 * whether a menu and ware pair exists.
 */
using System.Collections.Generic;
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IMenuService
    {
        List<Menu> GetAll();
        List<MenuContainer> GetMenuContainers(int menuId);
        MenuContainer AddMenuContainer(MenuContainer mc);
        MenuContainer UpdateMenuContainer(MenuContainer mc);
        bool Exists(int menuId, int wareId);
    }
}
