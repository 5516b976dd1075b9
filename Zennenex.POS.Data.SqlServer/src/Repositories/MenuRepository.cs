using System.Linq;
using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    /// <summary>
    /// Menu rows plus their containers; every change saves at once.
    /// </summary>
    public interface IMenuRepository : IRepository<Menu>
    {
        IQueryable<MenuContainer> GetMenuContainers(int menuId);
        MenuContainer AddMenuContainer(MenuContainer menuContainer);
        MenuContainer UpdateMenuContainer(MenuContainer menuContainer);
    }

    public class MenuRepository : Repository<Menu>, IMenuRepository
    {
        public MenuRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        public IQueryable<MenuContainer> GetMenuContainers(int menuId)
        {
            // Deferred query filtered to one menu.
            return UnitOfWork.Set<MenuContainer>().Where(mc => mc.MenuId == menuId);
        }

        public MenuContainer AddMenuContainer(MenuContainer menuContainer)
        {
            // Goes through Repository over the same context, so the container is saved at once.
            return new Repository<MenuContainer>(UnitOfWork).Add(menuContainer);
        }

        public MenuContainer UpdateMenuContainer(MenuContainer menuContainer)
        {
            // Follows Repository.Update's rules for detached containers and saves at once.
            return new Repository<MenuContainer>(UnitOfWork).Update(menuContainer);
        }
    }
}
