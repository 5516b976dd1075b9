/*
 * Repository for ImageContent entities that adds AddWithIdentity. That method inserts through the
 * context's identity insert and hands back the same instance it received, without reloading it.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class ImageContentRepository : GenericEntityRepository<ImageContent, LegacyInventoryContext>, IImageContentRepository
    {
        public ImageContent AddWithIdentity(ImageContent entity)
        {
            using (var context = this.Context)
            {
                context.InsertImageContentWithIdentity(entity);
                return entity;
            }
        }
    }
}
