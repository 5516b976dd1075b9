/*
 * Error part of a server reply; the proxy turns Message and Details into an
 * UpdateManagerException.
 */
namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.IO
{
    public class ServiceError
    {
        public int Code { get; set; }
        public string Message { get; set; }
        public string Details { get; set; }
    }
}
