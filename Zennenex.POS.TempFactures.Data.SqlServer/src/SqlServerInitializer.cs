/*
 * Binds the three temp-facture repository interfaces to their SQL Server classes in the DI kernel,
 * and can run one query to bring up the data context. CreateContext resolves the description
 * repository that Initialize binds.
 */
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.Infrastructure.Data;
using Zennenex.POS.TempFactures.Data.Shared;
using Zennenex.POS.TempFactures.Data.SqlServer;

namespace Zennenex.POS.TempFactures.Data.SqlServer
{
    public class SqlServerInitializer : IRepositoryInitializer
    {
        public void CreateContext()
        {
            var repository = Controller.GetService<ITempFactureContainerDescriptionRepository>();
            // The result is discarded; the lookup only makes the repository run a query through
            // its context.
            repository.GetSingle(a => a.Id == 1);
        }

        public void Initialize()
        {
            DIContainer.Current.Kernel.Bind<ITempFactureContainerDescriptionRepository>().To<TempFactureContainerDescriptionRepository>();
            DIContainer.Current.Kernel.Bind<ITempFactureContainerRepository>().To<TempFactureContainerRepository>();
            DIContainer.Current.Kernel.Bind<ITempFactureRepository>().To<TempFactureRepository>();
        }
    }
}
