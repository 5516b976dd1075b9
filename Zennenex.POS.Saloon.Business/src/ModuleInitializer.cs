using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;
using Zennenex.POS.Saloon.Business.Services;
using Zennenex.POS.Saloon.Business.Shared;

namespace Zennenex.POS.Saloon.Business
{
    /// <summary>
    /// Binds the saloon services; IGarconService is served by Zennenex.POS's Console.Saloon.GarconService.
    /// </summary>
    public class ModuleInitializer : IServiceInitializer
    {
        protected override void InitializeServices()
        {
            DIContainer.Current.Kernel.Bind<ITableService>().To<TableService>();
            DIContainer.Current.Kernel.Bind<ITableCategoryService>().To<TableCategoryService>();
            DIContainer.Current.Kernel.Bind<IPagerService>().To<PagerService>();
        }

        protected override void InitializeMappers()
        {
        }

        protected override void InitializeEntityNames()
        {
        }
    }
}
