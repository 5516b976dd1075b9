using System.Collections.Generic;
using System.Linq;
using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    public interface IOverallMenuRepository
    {
        List<WareCategory> GetWareCategories(int menuId);
        List<Description> GetDescriptions();
    }

    /// <summary>
    /// A menu's categories (their wares and descriptions load from the same context) and the descriptions.
    /// </summary>
    public class OverallMenuRepository : IOverallMenuRepository
    {
        private readonly IUnitOfWork _unitOfWork;

        public OverallMenuRepository(IUnitOfWork unitOfWork)
        {
            _unitOfWork = unitOfWork;
        }

        /// <summary>
        /// The categories with at least one ware on the menu.
        /// </summary>
        public List<WareCategory> GetWareCategories(int menuId)
        {
            return _unitOfWork.Set<WareCategory>().Where(wc => wc.Wares.Any(w => w.MenuContainers.Any(mc => mc.MenuId == menuId))).ToList();
        }

        public List<Description> GetDescriptions()
        {
            return _unitOfWork.Set<Description>().ToList();
        }
    }
}
