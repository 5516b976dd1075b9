/*
 * Service for QrNotification entities, typed against IQrCodeNotificationRepository; it adds
 * nothing to GenericEntityService beyond passing that repository to the base constructor.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class QrCodeNotificationService : GenericEntityService<QrNotification, IQrCodeNotificationRepository>, IQrCodeNotificationService
    {
        public QrCodeNotificationService(IQrCodeNotificationRepository repository) : base(repository) { }


    }
}
