using System;
using System.ServiceModel;

namespace Zennenex.POS.Infrastructure.WebService
{
    /// <summary>
    /// Provides infrstructure for main windows server.
    /// </summary>
    public class MainServiceBase
    {
        /// <summary>
        /// Recieve message.
        /// </summary>
        public virtual event EventHandler<ServiceMessageEventArgs> MessageReceived;
        /// <summary>
        /// For recieving message.
        /// </summary>
        /// <param name="eventArgs"></param>
        protected void OnMessageReceived(ServiceMessageEventArgs eventArgs)
        {
            // The event is raised only if a starter or another listener has subscribed through the
            // MainService setter.
            if (MessageReceived != null) MessageReceived(this, eventArgs);
        }
    }
}
