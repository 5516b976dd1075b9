/*
 * Service for TempOrder entities on GenericEntityService that adds a delete by id and a count by
 * service type, both forwarded unchanged to the base's _repository, which does the actual work.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class TempOrderService : GenericEntityService<TempOrder, ITempOrderRepository>, ITempOrderService
    {
        public TempOrderService(ITempOrderRepository repository) : base(repository) { }

        public void DeleteTempOrder(int id)
        {
            _repository.DeleteTempOrder(id);
        }

        public int GetCount(int serviceType)
        {
            return _repository.GetCount(serviceType);
        }
    }
}
