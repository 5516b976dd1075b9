/*
 * Repository for GiveFoodPlace entities over LegacyInventoryContext; every operation is inherited.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Data.SqlServer
{
    public class GiveFoodPlaceRepository : GenericEntityRepository<GiveFoodPlace, LegacyInventoryContext>, IGiveFoodPlaceRepository
    {
    }
}
