using Zennenex.Infrastructure.Data;
using Zennenex.POS.BusinessLogic.Console.Grouping.Repository.IRepository;
using Zennenex.POS.Model.Grouping.EntityModels;

namespace Zennenex.POS.BusinessLogic.Console.Grouping.Repository
{
    /// <summary>
    /// Generic repository for GroupDetail over GroupingContext; it adds nothing to the inherited
    /// members.
    /// </summary>
    public class GroupDetailRepository : GenericEntityRepository<GroupDetail, GroupingContext>, IGroupDetailRepository
    {

    }
}
