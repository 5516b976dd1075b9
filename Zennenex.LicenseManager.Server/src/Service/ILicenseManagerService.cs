/*
 * Declares the WCF service contract whose operations read identifiers and keys, set the activation
 * key, report status and check a client message.
 */
using Zennenex.LicenseManager.Server.Model;
using System.ServiceModel;

namespace Zennenex.LicenseManager.Server.Service
{
    [ServiceContract]
    internal interface ILicenseManagerService
    {
        [OperationContract]
        Response GetCustomerId();

        [OperationContract]
        Response GetLockId();

        [OperationContract]
        Response GetDeviceId();

        [OperationContract]
        Response GetRegistrationKey();

        [OperationContract]
        Response GetActivationKey();

        [OperationContract]
        Response SetActivationKey(string activationKey);

        /// <summary>
        /// Returns a bare Status rather than the Response wrapper every other operation uses.
        /// </summary>
        [OperationContract]
        Status GetStatus();

        [OperationContract]
        Response IsClientValid(string message);
    }
}
