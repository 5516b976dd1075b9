/*
 * Event data carrying a message string with an online interface id; both stay settable after
 * construction.
 */
using System;

namespace Zennenex.POS.Online.Core
{
    public class MessageReceivedEventArgs : EventArgs
    {
        public MessageReceivedEventArgs(int onlineInterfaceId, string message)
        {
            OnlineInterfaceId = onlineInterfaceId;
            Message = message;
        }

        public int OnlineInterfaceId { get; set; }
        public string Message { get; set; }

    }
}
