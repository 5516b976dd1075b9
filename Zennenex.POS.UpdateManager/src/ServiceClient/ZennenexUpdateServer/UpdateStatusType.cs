/*
 * Results of an update check. Every value above zero means an update exists, each with a different
 * kind of blocker.
 */
namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer
{
    public enum UpdateStatusType : int
    {
        LatestVersion = 0,
        UpdateAvailable = 1,
        UpdateAvailableWithBlockingServices = 2,
        UpdateAvailableWithBlockingFiles = 3,
        UpdateAvailableWithBlockingMessage = 4
    }
}
