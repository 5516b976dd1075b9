using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.SMS.EntityModels;

namespace Zennenex.POS.Sales.Business.Shared
{
    /// <summary>
    /// Declares no members; SMSGroup comes from the SMS model namespace, not from Sales.
    /// </summary>
    public interface ISMSGroupService : IEntityService<SMSGroup>
    {
    }
}
