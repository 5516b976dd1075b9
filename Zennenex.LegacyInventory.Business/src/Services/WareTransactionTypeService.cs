/*
 * Gives access to ware transaction types through GenericEntityService alone. It adds no members,
 * so all behaviour comes from the base class and its repository.
 */
using Zennenex.LegacyInventory.Business.Shared;
using Zennenex.LegacyInventory.Data.Shared;
using Zennenex.POS.Model.LegacyInventory.EntityModels;
using Zennenex.Infrastructure.BusinessLogic;

namespace Zennenex.LegacyInventory.Business.Services
{
    internal class WareTransactionTypeService :
        GenericEntityService<WareTransactionType, IWareTransactionTypeRepository>,
        IWareTransactionTypeService
    {
        public WareTransactionTypeService(IWareTransactionTypeRepository repository)
            : base(repository) { }
    }
}
