/*
 * Business service for ware images that mirrors the image content service: base-class entity
 * operations plus an insert handed to the repository.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Shared;
public class WareImageService : GenericEntityService<WareImage, IWareImageRepository>, IWareImageService
{
    public WareImageService(IWareImageRepository repository) : base(repository)
    {
    }

    public WareImage AddWithIdentity(WareImage entity)
    {
        // The caller gets its own instance back, not a new one.
        _repository.AddWithIdentity(entity);
        return entity;
    }
}
