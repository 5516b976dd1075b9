/*
 * Extends the generic TempOrder repository with a delete and a count. Each passes its argument to
 * the SalesContext method of the same name inside a using block, which disposes the context
 * afterwards.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class TempOrderRepository : GenericEntityRepository<TempOrder, SalesContext>, ITempOrderRepository
    {
        public void DeleteTempOrder(int id)
        {
            using (SalesContext context = Context)
            {
                context.DeleteTempOrder(id);
            }
        }

        /// <summary>
        /// serviceType goes unchanged to the context's GetCount, and that integer is returned
        /// directly.
        /// </summary>
        public int GetCount(int serviceType)
        {
            using (SalesContext context = Context)
            {
                return context.GetCount(serviceType);
            }
        }
    }
}
