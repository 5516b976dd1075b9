/*
 * Exposes cost-facture container ware entities as a service. Every operation comes from
 * GenericEntityService working over the injected repository, and ModuleInitializer binds the
 * shared interface to this class.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Data.Shared;
using Model = Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
     internal class CostFactureContainerWareService : GenericEntityService<Model.CostFactureContainerWare, ICostFactureContainerWareRepository>, Shared.ICostFactureContainerWareService
    {
        public CostFactureContainerWareService(ICostFactureContainerWareRepository repository)
            : base(repository)
        {
        }
    }
}
