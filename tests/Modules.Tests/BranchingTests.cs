using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Branching.Business.Services;
using Zennenex.POS.Branching.Business.Shared;
using Zennenex.POS.Branching.Data.Shared;
using Zennenex.POS.Branching.Data.SqlServer;

namespace Modules.Tests
{
    public class BranchingTests
    {
        [Fact]
        public void StartBindsTheBranchServiceOverTheBranchRepository()
        {
            // Start only makes sure the static constructor of Modules has run, so every test sees
            // the same bindings whichever test runs first.
            Modules.Start();

            Assert.IsType<BranchService>(Controller.GetService<IBranchService>());
            Assert.IsType<BranchRepository>(Controller.GetService<IBranchRepository>());
            // The context must pick up the connection string that Modules bound before any
            // initializer ran.
            using (var context = new BranchingContext())
                Assert.Contains("Data Source=localhost", context.Database.Connection.ConnectionString);
        }
    }
}
