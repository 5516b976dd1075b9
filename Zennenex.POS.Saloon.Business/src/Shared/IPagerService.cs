using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Saloon.EntityModels;

namespace Zennenex.POS.Saloon.Business.Shared
{
    /// <summary>
    /// Service contract for Pager. It adds no members beyond the generic entity operations.
    /// </summary>
    public interface IPagerService : IEntityService<Pager>
    {
    }
}
