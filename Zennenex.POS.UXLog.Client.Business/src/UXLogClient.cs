/*
 * Sends one usage record to the log server over basic HTTP, creating a new service client for each
 * call.
 */
using System.ServiceModel;
using Zennenex.POS.UXLog.Client.Business.WebServiceClients.ZennenexUXLogServer;
using Zennenex.POS.Model.UXLog.EntityModels;

namespace Zennenex.POS.UXLog.Client.Business
{
    public class UXLogClient : IUXLogClient
    {
        public void SaveUsageRecord(UsageRecord record)
        {
            // Port and path are fixed; the host is the address that UXLogController resolved into
            // Settings.
            var endpoint = string.Format("http://{0}:9000/UXLog/UXLogService", Settings.ServerIPAddress);

            BasicHttpBinding binding = new BasicHttpBinding();
            // int.MaxValue, so reply size is not limited.
            binding.MaxReceivedMessageSize = int.MaxValue;
            UXLogServiceClient client = new UXLogServiceClient(binding, new EndpointAddress(endpoint));
            // If the call throws, Close is skipped and the exception reaches the caller.
            client.Open();
            client.SaveUsageRecord(record);
            client.Close();
        }
    }
}
