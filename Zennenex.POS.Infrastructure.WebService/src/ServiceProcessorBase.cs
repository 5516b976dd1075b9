using System;
using System.Linq;
using System.ServiceModel;

namespace Zennenex.POS.Infrastructure.WebService
{
    /// <summary>
    /// Provides the basic ServiceProcessor.
    /// </summary>
    public class ServiceProcessorBase
    {
        /// <summary>
        /// Is inherit this Event to parse messages recieved from <c>ServiceProcessorBase</c>
        /// </summary>
        public virtual event EventHandler<ServiceMessageEventArgs> MessageReceived;
        /// <summary>
        /// Is it running or not 
        /// </summary>
        protected bool _isRunning = false;
        /// <summary>
        /// Start processing.
        /// </summary>
        public virtual void Start()
        {
            // The base only sets the flag. Overrides that do real work should throw on failure,
            // because the starter retries Start until it returns normally.
            _isRunning = true;
        }
        /// <summary>
        /// Stop processing.
        /// </summary>
        public virtual void Stop()
        {
            // Stop only clears the flag here. The starter calls it only when Processor is
            // non-null, after both hosts are closed.
            _isRunning = false;
        }
        /// <summary>
        /// Invokes the <c>MessageReceived</c> event.
        /// </summary>
        /// <param name="eventArgs">Object containing event data.</param>
        protected void OnMessageReceived(ServiceMessageEventArgs eventArgs)
        {
            // Messages raised here reach the starter only after it has been assigned as the
            // Processor.
            if (MessageReceived != null) MessageReceived(this, eventArgs);
        }
    }
}
