/*
 * Initialize binds IBranchRepository to BranchRepository in the DI kernel; CreateContext resolves
 * the repository through Controller and runs one lookup of the Branch with Id 1, discarding the
 * result.
 */
using Zennenex.Infrastructure.Data;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Branching.Data.Shared;

namespace Zennenex.POS.Branching.Data.SqlServer
{
    public class SqlServerInitializer : IRepositoryInitializer
    {

        public void CreateContext()
        {
            Controller.GetService<IBranchRepository>().GetSingle(a=>a.Id == 1);
        }


        public void Initialize()
        {
            DIContainer.Current.Kernel.Bind<IBranchRepository>().To<BranchRepository>();
        }
    }

}
