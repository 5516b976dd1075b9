using System.ServiceModel;

namespace Zennenex.POS.Infrastructure.WebService
{
    /// <summary>
    /// Provides signature for WCF that exposes the status of this service.
    /// </summary>
    [ServiceContract]
    public interface IWindowsServiceStatusService
    {
        /// <summary>
        /// Gets the status of the windows service.
        /// </summary>
        /// <returns></returns>
        [OperationContract]
        WindowsServiceStatus GetStatus();
    }
}
