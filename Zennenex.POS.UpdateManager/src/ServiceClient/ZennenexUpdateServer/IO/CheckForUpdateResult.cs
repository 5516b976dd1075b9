/*
 * Response of the update check; every member comes from VersionInfo.
 */
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;

namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.IO
{
    public class CheckForUpdateResult : VersionInfo
    {
    }
}
