/*
 * Registers this module's interface-to-implementation bindings with the shared dependency
 * container, so constructors such as GarnonoSyncProxy's receive their services by injection.
 * IConfigService is the only binding given an explicit lifetime.
 */
using Garnono.Core.Interfaces;
using Garnono.DataTier.DataService.Garnono;
using Garnono.DataTier.DataService.Zennenex;
using Zennenex.Infrastructure.BusinessLogic;
using Zennenex.Infrastructure.DependencyInjection;

namespace Garnono.Business
{
    public class ModuleInitializer : IServiceInitializer
    {
        protected override void InitializeServices()
        {
            // Bindings without a scope take the container's default lifetime, so each resolution
            // may produce a new proxy or service.
            DIContainer.Current.Kernel.Bind<IGarnonoSyncProxy>().To<GarnonoSyncProxy>();
            DIContainer.Current.Kernel.Bind<IZennenexService>().To<ZennenexService>();
            DIContainer.Current.Kernel.Bind<IGarnonoService>().To<GarnonoService>();
            //Map 
            DIContainer.Current.Kernel.Bind<ICyvetixAccountMaperRepository>().To<CyvetixAccountMaperRepository>();
            DIContainer.Current.Kernel.Bind<ICyvetixYearsRepository>().To<CyvetixYearsRepository>();
            DIContainer.Current.Kernel.Bind<ICyvetixDocumentRepository>().To<CyvetixDocumentRepository>();
            DIContainer.Current.Kernel.Bind<ICyvetixDocumetDetailRepository>().To<CyvetixDocumentDetailRepository>();
            DIContainer.Current.Kernel.Bind<IFactureSetSyncRepository>().To<SetSyncFactureRepository>();
            //Database Service
            DIContainer.Current.Kernel.Bind<ICyvetixDocumetAndDocumetDetailService>().To<CyvetixDocumentAndDocumetDetailsService>();
            DIContainer.Current.Kernel.Bind<IZennenexAccountMaperService>().To<ZennenexAccountMaperService>();
            DIContainer.Current.Kernel.Bind<ICyvetixYearsService>().To<CyvetixYearsService>();
            // The facade's constructor needs the years service and the account mapper service,
            // which are bound just above.
            DIContainer.Current.Kernel.Bind<IZennenexAccountMapperfacade>().To<ZennenexAccountMapperfacade>();
            // A singleton, so the proxy and GarnonoService share one set of settings, one current
            // branch and one fiscal period. Without singleton scope, a period chosen in one would
            // be invisible to the other.
            DIContainer.Current.Kernel.Bind<IConfigService>().To<ConfigService>().InSingletonScope();
        }

        /// <summary>
        /// Left empty because this module registers no mappers.
        /// </summary>
        protected override void InitializeMappers()
        {
        }

        /// <summary>
        /// Left empty because this module registers no entity names.
        /// </summary>
        protected override void InitializeEntityNames()
        {
        }
    }
}
