/*
 * Contract for ware image services: generic entity operations plus an insert that returns the
 * entity.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Shared;
public interface IWareImageService : IEntityService<WareImage>
{
    WareImage AddWithIdentity(WareImage entity);
}
