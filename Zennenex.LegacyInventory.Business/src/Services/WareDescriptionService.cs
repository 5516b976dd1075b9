/*
 * Entity service for WareDescription records with no members of its own; its repository is passed
 * unchanged to the generic base constructor.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class WareDescriptionService : GenericEntityService<WareDescription, IWareDescriptionRepository>, IWareDescriptionService
    {
        public WareDescriptionService(IWareDescriptionRepository repository)
            : base(repository)
        {
        }
    }
}
