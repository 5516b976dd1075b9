using System.Linq;
using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    public interface ITempFactureRepository : IRepository<TempFacture>
    {
        /// <summary>
        /// Adds one lookup to the generic repository: the local Id for a server-side id.
        /// </summary>
        int? GetTempFactureIdByServerId(int serverId);
    }

    public class TempFactureRepository : Repository<TempFacture>, ITempFactureRepository
    {
        public TempFactureRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        public int? GetTempFactureIdByServerId(int serverId)
        {
            // The cast to int? makes FirstOrDefault give null rather than 0 when no row matches.
            // If several rows share the ServerId, the query sets no order, so the one returned is
            // not fixed.
            return Set.Where(t => t.ServerId == serverId).Select(t => (int?)t.Id).FirstOrDefault();
        }

        /// <summary>
        /// Removes the temporary invoice with its rows and their descriptions.
        /// </summary>
        public override void Delete(int id)
        {
            // The id must exist. Find returns null for an unknown id, and the loop below then
            // throws before anything is removed.
            TempFacture tempFacture = Set.Find(id);
            // ToList takes a copy, so removing rows does not change the collection being looped
            // over. Descriptions, rows and the invoice are all written by the one SaveChanges
            // below.
            foreach (TempFactureContainer container in tempFacture.TempFactureContainers.ToList())
            {
                UnitOfWork.Set<TempFactureContainerDescription>().RemoveRange(container.TempFactureContainerDescriptions.ToList());
                UnitOfWork.Set<TempFactureContainer>().Remove(container);
            }
            Set.Remove(tempFacture);
            UnitOfWork.SaveChanges();
        }
    }
}
