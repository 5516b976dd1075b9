/*
 * Supplies a connection string through a single parameterless method call.
 */
namespace Zennenex.Infrastructure.Data
{
    public interface IConnectionStringProvider
    {
        string GetConnectionString();
    }
}
