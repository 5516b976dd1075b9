using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Accounting.EntityModels;

namespace Zennenex.Accounting.Data.Shared
{
    /// <summary>
    /// No members beyond IEntityRepository; OutGoingCheckService receives it through its
    /// constructor.
    /// </summary>
    public interface IOutGoingCheckRepository : IEntityRepository<OutGoingCheck>
    {
    }
}
