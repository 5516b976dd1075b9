/*
 * Extends the generic Description repository with one insert call, AddWithIdentity, which returns
 * a Description.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IDescriptionRepository : IEntityRepository<Description>
    {
        Description AddWithIdentity(Description entity);
    }
}
