using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Sales.EntityModels;

namespace Zennenex.POS.Sales.Business.Shared
{
    /// <summary>
    /// Declares no members of its own; OnlineOrderDetail operations come only from IEntityService.
    /// </summary>
    public interface IOnlineOrderDetailService : IEntityService<OnlineOrderDetail>
    {
    }
}
