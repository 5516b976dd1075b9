/*
 * WCF service contract with one operation that returns a WindowsServiceStatus.
 */
using System.ServiceModel;

namespace Zennenex.Infrastructure.WebService
{
    [ServiceContract]
    public interface IWindowsServiceStatusService
    {
        [OperationContract]
        WindowsServiceStatus GetStatus();
    }
}
