using System;

namespace Zennenex.POS.Infrastructure.WebService
{
    /// <summary>
    /// Provides data for all messages sent to this service.
    /// </summary>
    public class ServiceMessageEventArgs : EventArgs
    {
        /// <summary>
        /// Gets or sets the error number associated with this message.
        /// </summary>
        public int ErrorCode { get; set; }
        /// <summary>
        /// Gets or sets the title of the message to be displayed.
        /// </summary>
        public string Title { get; set; }
        /// <summary>
        /// Gets or sets body of the message to be dispayed.
        /// </summary>
        public string Message { get; set; }
        /// <summary>
        /// Gets or sets the type of this message.
        /// </summary>
        /// <value>The type: <c>Error</c> or <c>Message</c>.</value>
        public ServiceStarterMessageType MessageType { get; set; }
        /// <summary>
        /// Initializes a new instance of the <c>ServiceMessageEventArgs</c> class.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="messageType">Type of the message.</param>
        /// <param name="title">The title of the message.</param>
        /// <param name="message">The body of the message.</param>
        public ServiceMessageEventArgs(int errorCode, ServiceStarterMessageType messageType, string title, string message)
        {
            // This constructor sets all four properties as given and does not check for null or
            // empty title and message.
            ErrorCode = errorCode;
            MessageType = messageType;
            Title = title;
            Message = message;
        }
        /// <summary>
        /// Gets a new service message of type <c>Error</c>.
        /// </summary>
        /// <param name="errorCode">The error code.</param>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static ServiceMessageEventArgs GetNewError(int errorCode, string title, string message)
        {
            // Error messages carry the caller's code; every caller in these classes passes 2.
            return new ServiceMessageEventArgs(errorCode, ServiceStarterMessageType.Error, title, message);
        }
        /// <summary>
        /// Gets a new service message of type <c>Message</c>.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="message">The message.</param>
        /// <returns></returns>
        public static ServiceMessageEventArgs GetNewMessage(string title, string message)
        {
            // Informational messages always have ErrorCode 0, so only Error-type messages carry a
            // non-zero code.
            return new ServiceMessageEventArgs(0, ServiceStarterMessageType.Message, title, message);
        }
    }
}
