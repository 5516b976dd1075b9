/*
 * Extends the generic ImageContent repository with one insert call, AddWithIdentity, which returns
 * an ImageContent.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IImageContentRepository : IEntityRepository<ImageContent>
    {
        ImageContent AddWithIdentity(ImageContent entity);
    }
}
