/*
 * Event data for ErrorReceived: a response code and its localized description, stored through
 * EventArgsBase.
 */
namespace Telbebex.Pc2Pos.Infrastructure
{
    public class ErrorReceivedEventArgs : EventArgsBase
    {
        public ErrorReceivedEventArgs(string responseCode, string responseDescription)
        {
            ResponseCode = responseCode;
            ResponseDescription = responseDescription;
        }
    }
}
