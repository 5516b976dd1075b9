/*
 * Extends the generic entity service for TempOrder with deletion by integer id and a count taken
 * per service type.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Business.Shared
{
    public interface ITempOrderService : IEntityService<Zennenex.POS.Model.Sales.EntityModels.TempOrder>
    {
        void DeleteTempOrder(int id);
        int GetCount(int serviceType);
    }
}
