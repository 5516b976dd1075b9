using Ninject;
using Xunit;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Data;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Data.Repository.Base;
using Zennenex.POS.Data.Repository.Security;
using Zennenex.Utility;

namespace Core.Tests
{
    public class DataLayerInitializerTests
    {
        [Fact]
        public void Initialize_binds_the_unit_of_work_over_a_context_on_the_configured_database()
        {
            // Set before Initialize so the bound context picks it up. The last assertion checks
            // that it arrived.
            ConnectionUtility.ConnectionString = "Data Source=localhost;Initial Catalog=LORVIRO;Integrated Security=True";
            new DataLayerInitializer().Initialize();

            using (var unitOfWork = DIContainer.Current.Kernel.Get<IUnitOfWork>())
            {
                // The container must hand out the concrete types, with repositories wired to the
                // unit of work.
                Assert.IsType<UnitOfWork>(unitOfWork);
                Assert.IsType<UserRepository>(unitOfWork.User);
            }
            using (var context = DIContainer.Current.Kernel.Get<ZennenexDbContext>())
                Assert.Contains("Initial Catalog=LORVIRO", context.Database.Connection.ConnectionString);
        }
    }
}
