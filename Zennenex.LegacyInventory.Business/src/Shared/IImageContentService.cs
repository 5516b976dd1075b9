/*
 * Contract for image content services: the generic entity operations plus an insert that returns
 * the entity.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Shared;
public interface IImageContentService : IEntityService<ImageContent>
{
    ImageContent AddWithIdentity(ImageContent entity);
}
