/*
 * Service for the SMS entity, named through Model.SMS.EntityModels, with all operations inherited
 * from GenericEntityService.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;

namespace Zennenex.POS.Sales.Business.Services
{
    public class SMSService : GenericEntityService<Model.SMS.EntityModels.SMS, ISMSRepository>, ISMSService
    {
        public SMSService(ISMSRepository repository) : base(repository)
        {
        }
    }
}
