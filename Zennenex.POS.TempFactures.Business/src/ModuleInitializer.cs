/*
 * Binds each temp facture service interface to its implementation in the DI container kernel, so
 * the module's services are resolved through their interfaces; mapper and entity name setup are
 * left empty.
 */
namespace Zennenex.POS.TempFactures.Business
{
    using Data.Shared;
    using Infrastructure.BusinessLogic;
    using Infrastructure.DependencyInjection;
    using Services;
    using Shared;

    /// <summary>
    /// Registers the services of this module
    /// </summary>
    public class ModuleInitializer : IServiceInitializer
    {
        protected override void InitializeServices()
        {
            DIContainer.Current.Kernel.Bind<ITempFactureContainerDescriptionService>().To<TempFactureContainerDescriptionService>();
            DIContainer.Current.Kernel.Bind<ITempFactureContainerService>().To<TempFactureContainerService>();

            // The implementations are internal, so other assemblies can reach them only through
            // these interface bindings.
            DIContainer.Current.Kernel.Bind<ITempFactureService>().To<TempFactureService>();
        }

        protected override void InitializeMappers()
        {
        }

        protected override void InitializeEntityNames()
        {
        }
    }
}
