/*
 * Thin service for PayOffDetailCashier entities; it inherits all its operations from
 * GenericEntityService and only forwards the injected repository to the base constructor.
 */
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Data.Shared;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Business.Services
{
    public class PayOffDetailCashierService : GenericEntityService<PayOffDetailCashier, IPayOffDetailCashierRepository>, IPayOffDetailCashierService
    {
        public PayOffDetailCashierService(IPayOffDetailCashierRepository repository)
            : base(repository) { }
    }
}
