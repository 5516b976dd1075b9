/*
 * Contract with two parameterless setup calls: Initialize and CreateContext.
 */
namespace Zennenex.Infrastructure.Data
{
    public interface IRepositoryInitializer
    {
        void Initialize();

        void CreateContext();
    }
}
