/*
 * Starts usage logging; UXLogController runs it on a background thread.
 */
namespace Zennenex.POS.UXLog.Client.Business
{
    public interface IUXLogController
    {
        void Start();
    }
}
