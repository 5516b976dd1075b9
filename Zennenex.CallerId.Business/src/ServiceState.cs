/*
 * Service status values with fixed numeric codes, where Running is zero.
 */
namespace Zennenex.CallerId.Business
{
    public enum ServiceState
    {
        Running = 0,
        NotRunning = 1,
        NotInstalled = 2,
        NotResponding = 3
    }
}
