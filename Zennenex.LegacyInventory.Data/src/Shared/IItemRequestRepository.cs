/*
 * ItemRequest repository that adds a new serial number call, which takes a flag saying whether the
 * request comes from the call center.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.Shared
{
    public interface IItemRequestRepository : IEntityRepository<ItemRequest>
    {
        int GetNewSerialNumber(bool isRequestedFromCallCenter);
    }
}
