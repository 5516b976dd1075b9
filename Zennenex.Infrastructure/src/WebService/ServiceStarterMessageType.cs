/*
 * Distinguishes errors from ordinary messages; Error is zero, so it is the default.
 */
namespace Zennenex.Infrastructure.WebService
{
    public enum ServiceStarterMessageType
    {
        Error,
        Message
    }
}
