using Ninject;

namespace Zennenex.Infrastructure.DependencyInjection
{
    /// <summary>
    /// Short form for resolving a bound service from the shared kernel.
    /// </summary>
    public static class Controller
    {
        public static T GetService<T>()
        {
            return DIContainer.Current.Kernel.Get<T>();
        }
    }
}
