using System.Data.Entity;
using System.Linq;
using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    public interface IDescriptionRepository : IRepository<Description>
    {
        IQueryable<WareCategoryDescription> GetWareCategoryDescriptions();
        WareCategoryDescription AddWareCategoryDescription(WareCategoryDescription wareCategoryDescription);
        void DeleteWareCategoryDescription(WareCategoryDescription wareCategoryDescription);
        IQueryable<WareDescription> GetWareDescriptions();
        WareDescription AddWareDescription(WareDescription wareDescription);
        void DeleteWareDescription(WareDescription wareDescription);
    }

    /// <summary>
    /// Descriptions and their links to categories and wares.
    /// </summary>
    public class DescriptionRepository : Repository<Description>, IDescriptionRepository
    {
        public DescriptionRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        public IQueryable<WareCategoryDescription> GetWareCategoryDescriptions()
        {
            // Deferred query over the whole link table; nothing runs until it is enumerated.
            return UnitOfWork.Set<WareCategoryDescription>();
        }

        public WareCategoryDescription AddWareCategoryDescription(WareCategoryDescription wareCategoryDescription)
        {
            // A Repository over the same unit of work, so the link shares this context and is
            // saved at once.
            return new Repository<WareCategoryDescription>(UnitOfWork).Add(wareCategoryDescription);
        }

        public void DeleteWareCategoryDescription(WareCategoryDescription wareCategoryDescription)
        {
            // Setting Deleted attaches a detached link, so it is deleted without being loaded;
            // this throws if the context already tracks another instance with the same key.
            UnitOfWork.Entry(wareCategoryDescription).State = EntityState.Deleted;
            UnitOfWork.SaveChanges();
        }

        public IQueryable<WareDescription> GetWareDescriptions()
        {
            // Deferred query over the whole table.
            return UnitOfWork.Set<WareDescription>();
        }

        public WareDescription AddWareDescription(WareDescription wareDescription)
        {
            // Shares this context and is saved at once, like the category link.
            return new Repository<WareDescription>(UnitOfWork).Add(wareDescription);
        }

        public void DeleteWareDescription(WareDescription wareDescription)
        {
            // Attaches a detached link and deletes it without a load; another tracked instance
            // with the same key makes this throw.
            UnitOfWork.Entry(wareDescription).State = EntityState.Deleted;
            UnitOfWork.SaveChanges();
        }
    }
}
