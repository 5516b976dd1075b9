/*
 * Service for MenuContainer entities that adds nothing to GenericEntityService. All of its
 * behaviour comes from the base class and its repository.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.Data;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class MenuContainerService : GenericEntityService<MenuContainer, IMenuContainerRepository>, IMenuContainerService
    {
        public MenuContainerService(IMenuContainerRepository repository)
            : base(repository)
        {

        }
    }
}
