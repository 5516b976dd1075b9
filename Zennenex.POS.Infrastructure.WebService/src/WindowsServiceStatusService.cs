using System;
using System.Linq;
using System.ServiceModel;

namespace Zennenex.POS.Infrastructure.WebService
{
    /// <summary>
    /// Represents the status of this service.
    /// </summary>
    public class WindowsServiceStatus
    {
        /// <summary>
        /// Gets or sets a value indicating whether [configuration loaded successfully].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [configuration loaded successfully]; otherwise, <c>false</c>.
        /// </value>
        public bool IsConfigurationLoadedSuccessfully { get; set; }
        /// <summary>
        /// Gets or sets the configuration error message.
        /// </summary>
        /// <value>The configuration error message.</value>
        public string ConfigurationErrorMessage { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [status service started successfully].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [status service started successfully]; otherwise, <c>false</c>.
        /// </value>
        public bool IsStatusServiceStartedSuccessfully { get; set; }
        /// <summary>
        /// Gets or sets the status service error message.
        /// </summary>
        /// <value>The status service error message.</value>
        public string StatusServiceErrorMessage { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [main service started successfully].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [main service started successfully]; otherwise, <c>false</c>.
        /// </value>
        public bool IsMainServiceStartedSuccessfully { get; set; }
        /// <summary>
        /// Gets or sets the main service error message.
        /// </summary>
        /// <value>The main service error message.</value>
        public string MainServiceErrorMessage { get; set; }
        /// <summary>
        /// Gets or sets a value indicating whether [processor started successfully].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [processor started successfully]; otherwise, <c>false</c>.
        /// </value>
        public bool IsProcessorStartedSuccessfully { get; set; }
        /// <summary>
        /// Gets or sets the processor error message.
        /// </summary>
        /// <value>The processor error message.</value>
        public string ProcessorErrorMessage { get; set; }
    }
    /// <summary>
    /// Provides the windows service status service.
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single)]
    public class WindowsServiceStatusService : IWindowsServiceStatusService
    {
        /// <summary>
        /// Gets or sets the status of the service.
        /// </summary>
        /// <value>The status.</value>
        public WindowsServiceStatus Status { get; set; }
        /// <summary>
        /// Initializes a new instance of the <c>WindowsServiceStatusService</c> class.
        /// </summary>
        public WindowsServiceStatusService()
        {
            // Status is created once and then changed in place by the starter, so GetStatus always
            // returns the live object.
            Status = new WindowsServiceStatus();
        }
        /// <summary>
        /// Gets the status of the windows service.
        /// </summary>
        /// <returns></returns>
        public WindowsServiceStatus GetStatus()
        {
            // The same instance that the starter changes is returned. WCF serializes it per call,
            // so a client sees the flags as they were at that moment.
            return Status;
        }
    }
}
