/*
 * Satisfies ISMSRepository through the generic entity repository over SalesContext, adding
 * nothing.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.SMS.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class SMSRepository : GenericEntityRepository<SMS, SalesContext>, ISMSRepository
    {

    }
}
