/*
 * Service for PayOffInfoCashier entities, a bare subclass of GenericEntityService whose
 * constructor only forwards the injected repository to the base.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class PayOffInfoCashierService : GenericEntityService<PayOffInfoCashier, IPayOffInfoCashierRepository>, IPayOffInfoCashierService
    {
        public PayOffInfoCashierService(IPayOffInfoCashierRepository repository)
            : base(repository) { }
    }
}
