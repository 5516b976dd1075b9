/*
 * Declares menu lookups: the ware categories of a menu, the wares within one category, and the
 * descriptions of one ware.
 */
using System.Collections.Generic;
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Interfaces
{
    public interface ISaleConsoleMenuService
    {
        List<WareCategory> GetWareCategories(int menuId);
        List<Ware> GetWares(int menuId, int wareCategoryId);
        List<Description> GetDescriptions(int wareId);
    }
}
