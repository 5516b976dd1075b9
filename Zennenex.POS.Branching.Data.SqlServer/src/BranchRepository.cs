/*
 * Branch repository over BranchingContext, published as IBranchRepository; it adds no members, so
 * all data access is inherited from GenericEntityRepository.
 */
using Zennenex.POS.Model.Branching.EntityModels;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.Branching.Data.Shared;

namespace Zennenex.POS.Branching.Data.SqlServer
{
    public class BranchRepository : GenericEntityRepository<Branch, BranchingContext>, IBranchRepository
    {
        public BranchRepository()
        {
        }
    }
}
