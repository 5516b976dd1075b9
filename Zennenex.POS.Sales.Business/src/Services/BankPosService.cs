/*
 * Exposes BankPos records through the generic entity service and adds no members of its own, so
 * all behaviour comes from the base class working over the injected IBankPosRepository.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.DTO;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class BankPosService : GenericEntityService<BankPos, IBankPosRepository>, IBankPosService
    {
        public BankPosService(IBankPosRepository repository)
            : base(repository)
        {
        }
    }
}
