/*
 * Binds QrNotification entities to SalesContext through the generic repository under the
 * QrCodeNotification repository interface, adding nothing.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Data.SqlServer
{
    public class QrCodeNotificationRepository : GenericEntityRepository<QrNotification, SalesContext>, IQrCodeNotificationRepository
    {
    }
}
