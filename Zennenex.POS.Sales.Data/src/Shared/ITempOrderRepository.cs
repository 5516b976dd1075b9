/*
 * Data-access contract for TempOrder entities. It adds delete by id and a count filtered by an
 * integer serviceType.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Data.Shared
{
    public interface ITempOrderRepository : IEntityRepository<TempOrder>
    {
        void DeleteTempOrder(int id);
        int GetCount(int serviceType);
    }
}
