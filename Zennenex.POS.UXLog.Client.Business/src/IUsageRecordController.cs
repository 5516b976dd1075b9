/*
 * Builds and sends one usage record; UsageRecordController implements it.
 */
namespace Zennenex.POS.UXLog.Client.Business
{
    public interface IUsageRecordController
    {
        void Send();
    }
}
