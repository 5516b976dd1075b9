/*
 * Service for SMSGroup entities, taken from the SMS model namespace, that adds nothing to
 * GenericEntityService except handing the repository to its constructor.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;
using Zennenex.POS.Sales.Business.Shared;
using Zennenex.POS.Sales.Data.Shared;
using Zennenex.POS.Model.SMS.EntityModels;

namespace Zennenex.POS.Sales.Business.Services
{
    public class SMSGroupService : GenericEntityService<SMSGroup, ISMSGroupRepository>, ISMSGroupService
    {
        public SMSGroupService(ISMSGroupRepository repository) : base(repository)
        {
        }
    }
}
