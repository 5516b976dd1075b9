/*
 * Thin wrappers over ServiceController that check, read the status of, start and stop a Windows
 * service by name. Each call creates a new controller.
 */
using System.ServiceProcess;

namespace Zennenex.Utility
{
    public class WindowsServiceUtility
    {
        #region Properties / Constants

        #endregion

        #region Setters / Getters

        #endregion

        #region Private Client Methods

        #endregion

        #region Public Client Methods

        public static bool IsServiceExists(string serviceName)
        {
            // Constructing the controller queries nothing. Reading DisplayName does, and it throws
            // when no service has that name. The catch turns that, and any other exception, into
            // false.
            ServiceController sc = new ServiceController(serviceName);
            try
            {
                var status = sc.DisplayName;
                return true;
            }
            catch
            {
                return false;
            }
        }

        public static ServiceControllerStatus GetServiceStatus(string serviceName)
        {
            ServiceController sc = new ServiceController(serviceName);
            // Throws when the service does not exist, so IsServiceExists can be called first.
            return sc.Status;
        }

        public static void StartService(string serviceName)
        {
            ServiceController sc = new ServiceController(serviceName);
            // Returns once the start request is sent, without waiting for the Running state.
            // Throws if the service cannot be started, for example when it is already running.
            sc.Start();
        }

        public static void StopService(string serviceName)
        {
            ServiceController sc = new ServiceController(serviceName);
            // Like StartService, this returns without waiting for the Stopped state.
            sc.Stop();
        }

        #endregion
    }
}
