using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Zennenex.POS.Model;

namespace Zennenex.POS.Data.SqlServer.Repositories
{
    public class FactureRepository : Repository<Facture>
    {
        public FactureRepository(IUnitOfWork unitOfWork) : base(unitOfWork)
        {
        }

        /// <summary>
        /// Overwrites the stored invoice with this one: its rows and their descriptions take the place of the stored ones.
        /// </summary>
        public void Edit(Facture facture)
        {
            List<FactureContainer> containers = facture.FactureContainers.ToList();
            facture.FactureContainers.Clear();

            foreach (FactureContainer old in UnitOfWork.Set<FactureContainer>().Where(c => c.FactureId == facture.Id).ToList())
            {
                UnitOfWork.Set<FactureContainerDescription>().RemoveRange(old.FactureContainerDescriptions.ToList());
                UnitOfWork.Set<FactureContainer>().Remove(old);
            }

            UnitOfWork.Entry(facture).State = EntityState.Modified;
            foreach (FactureContainer container in containers)
            {
                container.FactureId = facture.Id;
                facture.FactureContainers.Add(container);
                UnitOfWork.Set<FactureContainer>().Add(container);
            }
            UnitOfWork.SaveChanges();
        }

        public Facture GetByServerId(int serverFactureId)
        {
            return Set.Where(f => f.ServerId == serverFactureId).FirstOrDefault();
        }
    }
}
