/*
 * Data-access contract for FacturePreviousVersion records. It adds container deletion by version
 * id and an Add overload that takes a facture id, the current user and a removeAllFromCurrent
 * flag.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Data.Shared
{
    public interface IFacturePreviousVersionRepository : IEntityRepository<FacturePreviousVersion>
    {
        void DeleteFactureContainers(int facturePreviousVersionId);
        void Add(int factureId, int currentUserId, bool removeAllFromCurrent);
    }
}
