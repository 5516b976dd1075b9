/*
 * Registers the SQL Server repository class for each call-center repository interface in the
 * DIContainer kernel, and offers a method that reaches the database once through the event type
 * repository.
 */
namespace Zennenex.POS.CallCenter.Data.SqlServer
{
    using Zennenex.Infrastructure.Data;
    using Zennenex.Infrastructure.DependencyInjection;
    using Zennenex.POS.CallCenter.Data.Shared;

    public class SqlServerInitializer : IRepositoryInitializer
    {
        /// <summary>
        /// Resolves the event type repository through Controller and runs one GetSingle query for
        /// Id 1, discarding the result. Its effects are building the context and running that
        /// query. It relies on the ICallCenterEventTypeRepository binding that Initialize creates.
        /// </summary>
        public void CreateContext()
        {
            ICallCenterEventTypeRepository Repository = Controller.GetService<ICallCenterEventTypeRepository>();
            Repository.GetSingle(a => a.Id == 1);
        }

        /// <summary>
        /// Binds each of the eleven interfaces to its internal implementation, so callers reach
        /// these classes only through the interfaces. Run this before anything resolves them.
        /// </summary>
        public void Initialize()
        {
            Zennenex.Infrastructure.DependencyInjection.DIContainer.Current.Kernel.Bind<ICallCenterEventTypeRepository>().To<CallCenterEventTypeRepository>();
            Zennenex.Infrastructure.DependencyInjection.DIContainer.Current.Kernel.Bind<ICallCenterFactureContainerDescriptionRepository>().To<CallCenterFactureContainerDescriptionRepository>();
            Zennenex.Infrastructure.DependencyInjection.DIContainer.Current.Kernel.Bind<ICallCenterFactureContainerRepository>().To<CallCenterFactureContainerRepository>();
            Zennenex.Infrastructure.DependencyInjection.DIContainer.Current.Kernel.Bind<ICallCenterFactureLogRepository>().To<CallCenterFactureLogRepository>();
            Zennenex.Infrastructure.DependencyInjection.DIContainer.Current.Kernel.Bind<ICallCenterFactureRepository>().To<CallCenterFactureRepository>();
            Zennenex.Infrastructure.DependencyInjection.DIContainer.Current.Kernel.Bind<ICallCenterFactureStatusRepository>().To<CallCenterFactureStatusRepository>();
            Zennenex.Infrastructure.DependencyInjection.DIContainer.Current.Kernel.Bind<ICallCenterIncomingMessageRepository>().To<CallCenterIncomingMessageRepository>();
            Zennenex.Infrastructure.DependencyInjection.DIContainer.Current.Kernel.Bind<ICallCenterMessageRepository>().To<CallCenterMessageRepository>();
            Zennenex.Infrastructure.DependencyInjection.DIContainer.Current.Kernel.Bind<ICallCenterMessageTypeRepository>().To<CallCenterMessageTypeRepository>();
            Zennenex.Infrastructure.DependencyInjection.DIContainer.Current.Kernel.Bind<ICallCenterPendingTypeRepository>().To<CallCenterPendingTypeRepository>();
            Zennenex.Infrastructure.DependencyInjection.DIContainer.Current.Kernel.Bind<ICallCenterRejectReasonRepository>().To<CallCenterRejectReasonRepository>();
        }
    }
}
