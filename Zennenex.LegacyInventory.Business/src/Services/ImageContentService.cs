/*
 * Business service for image content: generic entity operations come from the base, plus one
 * insert handed to the injected repository.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services;
public class ImageContentService : GenericEntityService<ImageContent, IImageContentRepository>, IImageContentService
{
    public ImageContentService(IImageContentRepository repository) : base(repository)
    {
    }

    public ImageContent AddWithIdentity(ImageContent entity)
    {
        // Returns the passed instance itself, so any values the repository sets on it reach the
        // caller.
        _repository.AddWithIdentity(entity);
        return entity;
    }
}
