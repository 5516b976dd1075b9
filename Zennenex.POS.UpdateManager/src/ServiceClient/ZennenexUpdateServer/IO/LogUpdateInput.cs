/*
 * Body for CreateUpdateLog; the constructor creates UpdateLog so callers can set its fields
 * directly.
 */
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;

namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.IO
{
    public class LogUpdateInput
    {
        public LogUpdateInput()
        {
            UpdateLog = new UpdateLog();
        }
        public UpdateLog UpdateLog { get; set; }
    }
}
