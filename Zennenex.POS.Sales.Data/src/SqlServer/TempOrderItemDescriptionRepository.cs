/*
 * Satisfies ITempOrderItemDescriptionRepository through the generic entity repository over
 * SalesContext, with no extra members.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class TempOrderItemDescriptionRepository : GenericEntityRepository<TempOrderItemDescription, SalesContext>, ITempOrderItemDescriptionRepository
    {
    }
}
