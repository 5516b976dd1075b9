/*
 * JSON body the proxy posts to CreateFileUpdateRequest: the customer, the custom file type, the
 * file's URL and the version range.
 */
using Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model;

namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.IO
{
    public class CreateFileUpdateRequestInput
    {
        public string OfflineCustomerId { get; set; }
        public CustomFileTypes CustomFileType { get; set; }
        public string FileUrl { get; set; }
        public string FromVersion { get; set; }
        public string ToVersion { get; set; }
    }
}
