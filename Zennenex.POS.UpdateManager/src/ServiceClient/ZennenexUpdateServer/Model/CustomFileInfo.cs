/*
 * Status of one required custom file: its type, whether a request was sent and processed, and its
 * URL.
 */
namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.Model
{
    public class CustomFileInfo
    {
        public CustomFileTypes FileType { get; set; }
        public bool IsRequestSent { get; set; }
        public bool IsRequestProcessed { get; set; }
        public string FileUrl { get; set; }
    }
}
