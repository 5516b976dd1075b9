/*
 * Holds an error code and its description as COM-visible event arguments, sourcing events through
 * IErrorReceivedEventArgsEvent. The constructor fills both properties unchecked, so null or empty
 * strings pass through as given, and both stay settable afterwards.
 */
namespace Telbebex.Pc2Pos.Infrastructure
{
    #region Using

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    #endregion

    [Guid("C029A4A8-FAC4-4822-B08F-BF594C25E622")]
    [ComSourceInterfaces(typeof(IErrorReceivedEventArgsEvent))]
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    public class ErrorReceivedEventArgs : EventArgs, IErrorReceivedEventArgs
    {
        private string _ErrorCode;
        private string _ErrorDescription;


        public string ErrorCode
        {
            get { return _ErrorCode; }
            set { _ErrorCode = value; }
        }

        public string ErrorDescription
        {
            get { return _ErrorDescription; }
            set { _ErrorDescription = value; }
        }


        public ErrorReceivedEventArgs(string errorCode, string errorDescription)
        {
            ErrorCode = errorCode;
            ErrorDescription = errorDescription;
        }
    }
}
