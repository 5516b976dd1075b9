using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Zennenex.Accounting.Business.Shared
{
    /// <summary>
    /// No members of its own; ModuleInitializer binds it to OutGoingCheckService.
    /// </summary>
    public interface IOutGoingCheckService : IEntityService<OutGoingCheck>
    {
    }
}
