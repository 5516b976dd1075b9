/*
 * Entity contract for FacturePreviousVersion adding DeleteFactureContainers by an int and Add from
 * an invoice id, a user id and a flag.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Business.Shared
{
    public interface IFacturePreviousVersionService : IEntityService<FacturePreviousVersion>
    {
        void DeleteFactureContainers(int p);
        void Add(int factureId,int currentUserId, bool removeAllFromCurrent);
    }
}
