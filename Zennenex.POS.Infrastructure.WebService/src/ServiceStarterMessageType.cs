namespace Zennenex.POS.Infrastructure.WebService
{
    /// <summary>
    /// Provides two types of messages to be sent to the outside world being informed about what is going on in type
    /// of messages.
    /// </summary>
    public enum ServiceStarterMessageType
    {
        /// <summary>
        /// Error happened.
        /// </summary>
        Error,
        /// <summary>
        /// An informational message.
        /// </summary>
        Message
    }
}
