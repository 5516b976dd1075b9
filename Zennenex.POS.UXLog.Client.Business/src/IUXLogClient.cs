/*
 * Sends one usage record to the log server; UXLogClient implements it.
 */
using System.ServiceModel;

using Zennenex.POS.Model.UXLog.EntityModels;
namespace Zennenex.POS.UXLog.Client.Business
{
    public interface IUXLogClient
    {
        void SaveUsageRecord(UsageRecord record);
    }
}
