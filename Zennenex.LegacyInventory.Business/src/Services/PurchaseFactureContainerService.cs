/*
 * Exposes purchase facture container entities through the generic entity service; it adds no
 * behaviour of its own to what the base class does over the injected repository.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    class PurchaseFactureContainerService : GenericEntityService<PurchaseFactureContainer, IPurchaseFactureContainerRepository>, IPurchaseFactureContainerService
    {
        public PurchaseFactureContainerService(IPurchaseFactureContainerRepository repository)
            : base(repository)
        {

        }
    }
}
