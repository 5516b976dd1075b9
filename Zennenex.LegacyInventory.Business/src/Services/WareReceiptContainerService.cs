/*
 * Entity service for WareReceiptContainer records with no members of its own; it only passes its
 * repository to the generic base constructor.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class WareReceiptContainerService : GenericEntityService<WareReceiptContainer, IWareReceiptContainerRepository>, IWareReceiptContainerService
    {
        public WareReceiptContainerService(IWareReceiptContainerRepository repository)
            : base(repository)
        {
        }
    }
}
