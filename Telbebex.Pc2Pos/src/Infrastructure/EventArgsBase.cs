/*
 * Base event data holding a response code and a description as plain settable strings;
 * ErrorReceivedEventArgs fills both in its constructor.
 */
using System;

namespace Telbebex.Pc2Pos.Infrastructure
{
    public  class EventArgsBase : EventArgs
    {
        public string ResponseCode
        {
            get { return responseCode; }
            set { responseCode = value; }
        }
        public string ResponseDescription
        {
            get { return responseDescription; }
            set { responseDescription = value; }
        }
        private string responseCode;
        private string responseDescription;
    }
}
