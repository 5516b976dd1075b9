/*
 * Builds a FullMenu for one menu. Its WareCategories come from the repository for the given
 * menuId, and its Descriptions come from a repository call that takes no menu argument. The
 * repository and its context are created once per service instance.
 */
using Zennenex.POS.Business.Interfaces;
using Zennenex.POS.Data;
using Zennenex.POS.Data.SqlServer;
using Zennenex.POS.Data.SqlServer.Repositories;
using Zennenex.POS.Model;

namespace Zennenex.POS.Business.Services
{
    public class FullMenuService : IFullMenuService
    {        
        private IOverallMenuRepository _repository;

        public FullMenuService()
        {
            _repository = new OverallMenuRepository(new ZennenexPosEntities(Setting.Settings.ConnectionString));
        }

        public FullMenu GetFullMenu(int menuId)
        {
            FullMenu fillMenu = new FullMenu();
            fillMenu.WareCategories = _repository.GetWareCategories(menuId);
            fillMenu.Descriptions = _repository.GetDescriptions();

            return fillMenu;
        }
    }
}
