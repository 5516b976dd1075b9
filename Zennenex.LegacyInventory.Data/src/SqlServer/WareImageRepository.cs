/*
 * Inserts a WareImage through a context routine inside a using block, so the context is disposed
 * afterwards, and returns the same instance it was passed.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.POS.Model.LegacyInventory.ViewModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class WareImageRepository : GenericEntityRepository<WareImage, LegacyInventoryContext>, IWareImageRepository
    {
        public WareImage AddWithIdentity(WareImage entity)
        {
            using (var context = Context)
            {
                context.InsertWareImageWithIdentity(entity);
                return entity;
            }
        }
    }
}
