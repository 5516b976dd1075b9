using Zennenex.Infrastructure.Data;
using Zennenex.POS.Model.Grouping.EntityModels;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Repository.IRepository
{
    /// <summary>
    /// Repository contract for group details: the generic entity members only.
    /// </summary>
    public interface IGroupDetailRepository : IEntityRepository<GroupDetail>
    {
    }
}
