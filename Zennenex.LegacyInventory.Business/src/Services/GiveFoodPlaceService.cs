/*
 * Gives GiveFoodPlace records the generic entity operations through their repository; the class
 * declares only a constructor that passes the repository to the base service.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class GiveFoodPlaceService : GenericEntityService<GiveFoodPlace, IGiveFoodPlaceRepository>, IGiveFoodPlaceService
    {
        public GiveFoodPlaceService(IGiveFoodPlaceRepository repository)
            : base(repository)
        {
        }
    }
}
