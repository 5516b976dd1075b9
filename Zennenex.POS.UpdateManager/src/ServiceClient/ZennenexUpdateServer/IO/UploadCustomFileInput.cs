/*
 * Upload request: FileContents become one multipart part named FileName, while CustomerId and
 * CurrentVersion go into the query string.
 */
namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.IO
{
    public class UploadCustomFileInput
    {
        public byte[] FileContents { get; set; }
        public string FileName { get; set; }
        public string CustomerId { get; set; }
        public string CurrentVersion { get; set; }
    }
}
