/*
 * Request body for the update check; the constructor creates AppUsageLorviro so callers can fill
 * its properties without a null check.
 */
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;
namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.IO
{
    public class CheckForUpdateInput
    {
        public CheckForUpdateInput()
        {
            AppUsageLorviro = new AppUsageLorviro();
        }
        public AppUsageLorviro AppUsageLorviro { get; set; }
    }
}
