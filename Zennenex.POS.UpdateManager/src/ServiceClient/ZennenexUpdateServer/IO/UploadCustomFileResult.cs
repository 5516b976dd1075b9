/*
 * Reply to an upload; FileName is placed into Consts.UploadedCustomFileUrl.
 */
namespace Zennenex.POS.UpdateManager.ServiceClient.ZennenexUpdateServer.IO
{
    public class UploadCustomFileResult
    {
        public string FileName { get; set; }
    }
}
