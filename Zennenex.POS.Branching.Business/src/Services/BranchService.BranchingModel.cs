/*
 * Gives Branch entities their service by reusing the generic entity service over the branch
 * repository.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Branching.Data.Shared;
using Zennenex.POS.Branching.Business.Shared;
using Zennenex.POS.Branching.Model;

namespace Zennenex.POS.Branching.Business.Services
{
    class BranchService : GenericEntityService<Branch, IBranchRepository>, IBranchService
    {
        /// <summary>
        /// The repository is passed unchanged to the base service; this class adds no members of
        /// its own.
        /// </summary>
        public BranchService(IBranchRepository repository)
            : base(repository)
        {

        }
    }
}
