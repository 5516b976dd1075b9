using System;
using System.ServiceModel;
using System.Threading;

namespace Zennenex.POS.Infrastructure.WebService
{
    /// <summary>
    /// Provides a complete infrastructure for hosting the main WCF service of a Windows Service.
    /// </summary>
    /// <typeparam name="S">Type of main service being hosted e.g. Hosting a service of type <c>MyWService</c> 
    /// (which extends <c>MainServiceBase</c>) would be:<c>MyServiceStarter : ServiceStarterBase&lt;MyWService&gt;</c></typeparam>
    /// <typeparam name="P">Type of the Processor e.g. Hosting a service of type <c>MyWService</c> along with 
    /// a Processor of type <c>MyWServiceProcessor</c> (which extends <c>ServiceProcessorBase</c>) would be:<c>MyServiceStarter : ServiceStarterBase&lt;MyWService, MyWServiceProcessor&gt;</c></typeparam>
    public abstract class ServiceStarterBase<S, P> : ServiceStarterBase<S>
        where S : MainServiceBase
        where P : ServiceProcessorBase
    {
        private P _processor;
        /// <summary>
        /// Gets or sets the Processor to be invoked after starting the services.
        /// </summary>
        public P Processor
        {
            get { return _processor; }
            set
            {
                _processor = value;
                // As with MainService, each assignment adds another forwarding handler without
                // removing the previous one.
                if (_processor != null)
                    _processor.MessageReceived
                        +=new EventHandler<ServiceMessageEventArgs>(_processor_MessageReceived);
            }
        }

        /// <summary>
        /// Starts hosting the Main service and executing the <c>Processor</c>.
        /// </summary>
        public virtual new void Start()
        {
            // The processor starts only after the status and main hosts have been attempted, even
            // if either of those failed.
            base.Start(); //Start the status service and the main service.
            if (Processor != null)
            {
                bool started = false;
                // This blocks the calling thread until Processor.Start succeeds, with no limit on
                // attempts. A processor that always fails keeps Start from returning.
                while (!started)
                {
                    try
                    {
                        Processor.Start();
                        started = true;
                        // The success flag is set after Processor.Start returns, so while retries
                        // continue, the status shows the last failure.
                        StatusService.Status.IsProcessorStartedSuccessfully = true;
                        StatusService.Status.ProcessorErrorMessage = "";
                        this.OnMessageReceived(
                            ServiceMessageEventArgs.GetNewMessage(
                            "The Processor started successfully",
                            "The Processor started successfully."));
                    }
                    catch (Exception exc)
                    {
                        string title = "********* Unhandled Exception on Starting Processor *********";
                        string message = string.Format("{0}{1}{2}{3}",
                            exc.Message, Environment.NewLine, Environment.NewLine, exc.ToString());
                        StatusService.Status.IsProcessorStartedSuccessfully = false;
                        StatusService.Status.ProcessorErrorMessage = exc.ToString();
                        this.OnMessageReceived(ServiceMessageEventArgs.GetNewError(2, title, message));
                        // A failure is reported once per attempt, so listeners receive one error
                        // about every 5 seconds until a start succeeds.
                        Thread.Sleep(5000);
                    }
                }
            }
            else
            {
                StatusService.Status.IsProcessorStartedSuccessfully = false;
                StatusService.Status.ProcessorErrorMessage = "The Processor has not been set.";
                this.OnMessageReceived(ServiceMessageEventArgs.GetNewError(
                    2,
                    "The Processor has not been set",
                    "The Processor has not been set."));
            }
        }
        /// <summary>
        /// Stops hosting the Main service and the Status service. Stops the <c>Processor</c> and exits the service.
        /// </summary>
        public virtual new void Stop()
        {
            // The order is: status host, then main host, then processor. The processor can still
            // be running after the hosts have closed.
            base.Stop(); //Stop the main Service and the Status Service.
            if (Processor != null)
                Processor.Stop();
        }
        /// <summary>
        /// Messages from the processor are passed on to this starter's listeners.
        /// </summary>
        void _processor_MessageReceived(object sender, ServiceMessageEventArgs e)
        {
            this.OnMessageReceived(e);
        }
    }
}
