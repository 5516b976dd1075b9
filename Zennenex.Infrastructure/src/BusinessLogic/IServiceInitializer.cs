/*
 * Initialize runs three abstract steps in a fixed order (services, then mappers, then entity
 * names), each after the previous finishes.
 */
namespace Zennenex.Infrastructure.BusinessLogic
{
    public abstract class IServiceInitializer
    {
        protected abstract void InitializeServices();
        protected abstract void InitializeMappers();
        protected abstract void InitializeEntityNames();

        public void Initialize()
        {
            InitializeServices();
            InitializeMappers();
            InitializeEntityNames();
        }
    }
}
