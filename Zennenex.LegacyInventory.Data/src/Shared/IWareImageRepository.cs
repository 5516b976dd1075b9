/*
 * Extends the generic WareImage repository with one insert call, AddWithIdentity, which returns a
 * WareImage.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IWareImageRepository : IEntityRepository<WareImage>
    {
        WareImage AddWithIdentity(WareImage entity);
    }
}
