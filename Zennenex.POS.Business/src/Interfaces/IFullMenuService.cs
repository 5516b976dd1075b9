/*
 * Contract that builds a FullMenu for a given menu id.
 */
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Interfaces
{
    public interface IFullMenuService
    {
        FullMenu GetFullMenu(int menuId);
    }
}
