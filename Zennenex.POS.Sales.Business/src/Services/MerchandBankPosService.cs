/*
 * Exposes MerchandBankPos entities through the shared generic entity service, with no members of
 * its own; the repository goes straight to the base constructor.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class MerchandBankPosService : GenericEntityService<MerchandBankPos, IMerchandBankPosRepository>, IMerchandBankPosService
    {
        public MerchandBankPosService(IMerchandBankPosRepository repository) : base(repository) { }
    }
}
