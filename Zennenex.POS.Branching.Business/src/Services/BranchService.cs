/*
 * Serves branch entities through the generic entity service, handing it the injected branch
 * repository; no branch-specific behavior is added.
 */
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.POS.Branching.Business.Shared;
using Zennenex.POS.Branching.Data.Shared;
using Zennenex.POS.Model.Branching.EntityModels;

namespace Zennenex.POS.Branching.Business.Services
{
    public class BranchService : GenericEntityService<Branch, IBranchRepository>, IBranchService
    {
        public BranchService(IBranchRepository repository) : base(repository) { }
    }
}
