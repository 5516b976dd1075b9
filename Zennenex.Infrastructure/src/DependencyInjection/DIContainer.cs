using Ninject;

namespace Zennenex.Infrastructure.DependencyInjection
{
    /// <summary>
    /// The one kernel shared by every module: initializers bind their repositories and services
    /// into it, and callers resolve them from it.
    /// </summary>
    public class DIContainer
    {
        public static DIContainer Current { get; } = new DIContainer();

        public IKernel Kernel { get; } = new StandardKernel();
    }
}
