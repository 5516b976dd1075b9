/*
 * Exposes cost-facture container item entities as a service. Every operation comes from
 * GenericEntityService working over the injected repository, and ModuleInitializer binds the
 * shared interface to this class.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Data.Shared;
using Model = Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
     internal class CostFactureContainerItemService : GenericEntityService<Model.CostFactureContainerItem, ICostFactureContainerItemRepository>, Shared.ICostFactureContainerItemService
    {
        public CostFactureContainerItemService(ICostFactureContainerItemRepository repository)
            : base(repository)
        {
        }
    }
}
