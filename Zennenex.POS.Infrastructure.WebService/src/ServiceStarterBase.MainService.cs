using System;
using System.ServiceModel;

namespace Zennenex.POS.Infrastructure.WebService
{
    /// <summary>
    /// Provides a complete infrastructure for hosting the main WCF service of a Windows Service.
    /// </summary>
    /// <typeparam name="S">Type of main service being hosted e.g. Hosting a service of type <c>MyWService</c> 
    /// (which extends <c>MainServiceBase</c>) would be:<c>MyServiceStarter : ServiceStarterBase&lt;MyWService&gt;</c></typeparam>
    public abstract class ServiceStarterBase<S> : ServiceStarterBase
        where S : MainServiceBase
    {
        private S _mainService;

        /// <summary>
        /// Gets or sets the Main Service to be hosted.
        /// </summary>
        public S MainService
        {
            get { return _mainService; }
            set
            {
                // Every non-null assignment adds another handler and never removes the old one;
                // assigning the same instance twice makes each of its messages arrive twice.
                _mainService = value;
                if (_mainService != null)
                    _mainService.MessageReceived += new EventHandler<ServiceMessageEventArgs>(_mainService_MessageReceived);
            }
        }
        /// <summary>
        /// Gets or sets the <c>ServiceHost</c> object of the main service.
        /// </summary>
        /// <value>The main service host.</value>
        public ServiceHost MainServiceHost { get; set; }

        /// <summary>
        /// Starts hosting the Main service.
        /// </summary>
        public virtual new void Start()
        {
            // The status service is started first, so its Status object is hosted before the main
            // service's outcome is recorded in it.
            base.Start(); //Start the status service.
            // With no main service, the failure is recorded in the status and reported as an
            // error, and nothing is thrown.
            if (MainService != null)
            {
                try
                {
                    // The MainService instance is passed to ServiceHost, so WCF requires it to be
                    // marked single-instance.
                    MainServiceHost = new ServiceHost(MainService);
                    this.MainServiceHost.Open();
                    StatusService.Status.IsMainServiceStartedSuccessfully = true;
                    StatusService.Status.MainServiceErrorMessage = "";
                    this.OnMessageReceived(ServiceMessageEventArgs.GetNewMessage(
                        "Main Service hosted successfully",
                        "Main Service hosted successfully."));
                }
                catch (Exception exc)
                {
                    string title = "********* Unhandled Exception on Hosting Main Service *********";
                    string message = string.Format("{0}{1}{2}{3}",
                        exc.Message, Environment.NewLine, Environment.NewLine, exc.ToString());
                    StatusService.Status.IsMainServiceStartedSuccessfully = false;
                    StatusService.Status.MainServiceErrorMessage = exc.ToString();
                    this.OnMessageReceived(ServiceMessageEventArgs.GetNewError(2, title, message));
                }
            }
            else
            {
                StatusService.Status.IsMainServiceStartedSuccessfully = false;
                StatusService.Status.MainServiceErrorMessage = "The Main Service has not been set";
                this.OnMessageReceived(ServiceMessageEventArgs.GetNewError(
                    2,
                    "The Main Service has not been set",
                    "The Main Service has not been set"));
            }
        }
        /// <summary>
        /// Stops hosting the Main service and the Status service.
        /// </summary>
        public virtual new void Stop()
        {
            // The hidden methods are declared new, so only a caller using this type or a derived
            // type reaches this Stop and its chain of base calls.
            base.Stop();
            // A host that was never created is skipped, and a faulted host is aborted rather than closed.
            if (MainServiceHost != null)
            {
                if (this.MainServiceHost.State == CommunicationState.Faulted)
                    this.MainServiceHost.Abort();
                else
                    this.MainServiceHost.Close();
            }

        }
        /// <summary>
        /// Messages from the main service are forwarded to this starter's own listeners, with this
        /// starter as the sender.
        /// </summary>
        void _mainService_MessageReceived(object sender, ServiceMessageEventArgs e)
        {
            this.OnMessageReceived(e);
        }
    }
}
