/*
 * Provides generic entity operations for return-purchase containers over their repository. It adds
 * nothing beyond the base class and is used by ReturnPurchaseFactureService to sync and load
 * containers.
 */
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.LegacyInventory.Data.Shared;

namespace Zennenex.LegacyInventory.Business.Services
{
    class ReturnPurchaseFactureContainerService : GenericEntityService<ReturnPurchaseFactureContainer,
        IReturnPurchaseFactureContainerRepository>, IReturnPurchaseFactureContainerService
	{
        public ReturnPurchaseFactureContainerService(
            IReturnPurchaseFactureContainerRepository repository)
            : base(repository)
        {
        }
    }
}
