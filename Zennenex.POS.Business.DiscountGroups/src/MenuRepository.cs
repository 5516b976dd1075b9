/*
 * Returns the full lists of ware categories and ware groups through one lazily created instance.
 * Each call queries the context that ContextRepository returns and copies the results into a new
 * list.
 */
using Zennenex.POS.Business;
using System.Collections.Generic;
using System.Linq;


namespace Zennenex.POS.Business
{
    public class MenuRepository
    {
        private static MenuRepository _instance;

        public static MenuRepository GetInstance()
        {
            if (_instance == null)
                _instance = new MenuRepository();
            return _instance;
        }
      
        private MenuRepository()
        {
        }

        public List<WareCategory> GetWareCategories()
        {
            PosModelEntities db = ContextRepository.GetContext();
            return db.WareCategories.ToList();
        }

        public List<WareGroup> GetWareGroups()
        {
            PosModelEntities db = ContextRepository.GetContext();
            return db.WareGroups.ToList();
        }
    }
}
