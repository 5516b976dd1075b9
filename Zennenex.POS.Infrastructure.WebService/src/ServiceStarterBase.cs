using System;
using System.Linq;
using System.ServiceModel;

namespace Zennenex.POS.Infrastructure.WebService
{
    /// <summary>
    /// Provides a complete infrastructure for hosting WCF services.
    /// </summary>
    public abstract class ServiceStarterBase
    {
        /// <summary>
        /// Inherit this event to parse messages received from <c>ServiceStarterBase</c>.
        /// </summary>
        public event EventHandler<ServiceMessageEventArgs> MessageReceived;
        /// <summary>
        /// Gets or sets the <c>WindowsServiceStatusService</c> object hosted in this service.
        /// </summary>
        public WindowsServiceStatusService StatusService { get; set; }
        /// <summary>
        /// Gets or sets the <c>ServiceHost</c> object of the Status service.
        /// </summary>
        /// <value>The status service host.</value>
        public ServiceHost StatusServiceHost { get; set; }
        /// <summary>
        /// Initializes a new instance of the <c>ServiceStarterBase</c> class.
        /// </summary>
        public ServiceStarterBase()
        {
            // The status service is created here, not in Start, so its Status object exists and
            // can be written to before any host is opened.
            StatusService = new WindowsServiceStatusService();
        }
        /// <summary>
        /// Starts hosting the Status service.
        /// </summary>
        public virtual void Start()
        {
            try
            {
                // WCF requires a service instance passed to ServiceHost to be single-instance;
                // WindowsServiceStatusService declares InstanceContextMode.Single for this reason.
                StatusServiceHost = new ServiceHost(StatusService);
                this.StatusServiceHost.Open();
                StatusService.Status.IsStatusServiceStartedSuccessfully = true;
                // The error message is cleared on success, so a restart that succeeds does not
                // leave the text from an earlier failure.
                StatusService.Status.StatusServiceErrorMessage = "";
                this.OnMessageReceived(ServiceMessageEventArgs.GetNewMessage(
                    "Status Service hosted successfully",
                    "Status Service hosted successfully."));
            }
            catch (Exception exc)
            {
                // Failures are caught and reported rather than thrown, so the caller's Start
                // continues and the main service and processor still get their turn.
                string title = "********* Unhandled Exception on Hosting Status Service *********";
                string message = string.Format("{0}{1}{2}{3}",
                    exc.Message, Environment.NewLine, Environment.NewLine, exc.ToString());
                StatusService.Status.IsStatusServiceStartedSuccessfully = false;
                StatusService.Status.StatusServiceErrorMessage = exc.ToString();
                // Error code 2 is used for every start failure in these classes.
                this.OnMessageReceived(ServiceMessageEventArgs.GetNewError(2, title, message));
            }
        }
        /// <summary>
        /// Stops hosting the Status service.
        /// </summary>
        public virtual void Stop()
        {
            // Nothing is hosted if Start was never called, because StatusServiceHost is only assigned in
            // Start.
            if (StatusServiceHost == null) return;
            if (StatusServiceHost.State == CommunicationState.Faulted) StatusServiceHost.Abort();
            else StatusServiceHost.Close();
        }
        /// <summary>
        /// Invokes the <c>MessageReceived</c> event.
        /// </summary>
        /// <param name="eventArgs">Object containing event data.</param>
        protected void OnMessageReceived(ServiceMessageEventArgs eventArgs)
        {
            // A handler is only invoked when one is subscribed; with no listeners, messages are
            // dropped silently.
            if (MessageReceived != null) MessageReceived(this, eventArgs);
        }
    }
}
