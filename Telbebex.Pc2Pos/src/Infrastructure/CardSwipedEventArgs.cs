/*
 * Carries the data of one card swipe, namely card number, terminal id and authorization id, as
 * COM-visible event arguments whose events are sourced through ICardSwipedEventArgsEvent. The
 * constructor fills all three properties, which stay plain read/write wrappers over private
 * fields.
 */
namespace Telbebex.Pc2Pos.Infrastructure
{
    #region Using
    
    using System;
    using System.Diagnostics;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Threading;
    
    #endregion

    [Guid("4EC5E2DB-C3BC-48CA-A728-49E9C6C13A22")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof (ICardSwipedEventArgsEvent))]
    [ComVisible(true)]
    public class CardSwipedEventArgs : EventArgs, ICardSwipedEventArgs
    {
        private string _CardNumber;
        private string _TerminalId;
        private string _AuthorizationId;

        public string CardNumber
        {
            get { return _CardNumber; }
            set { _CardNumber = value; }
        }

        public string TerminalId
        {
            get { return _TerminalId; }
            set { _TerminalId = value; }
        }

        public string AuthorizationId
        {
            get { return _AuthorizationId; }
            set { _AuthorizationId = value; }
        }

        public CardSwipedEventArgs(string cardNumber, string terminalId, string merchantId, string authorizationId)
        {
            CardNumber = cardNumber;
            TerminalId = terminalId;
            AuthorizationId = authorizationId;
            // Writes the creating thread's managed id through Debug.WriteLine, a call that is
            // compiled only into builds defining DEBUG.
            Debug.WriteLine("ThreadID CardSwipedEventArgs:" + Thread.CurrentThread.ManagedThreadId);
        }
    }
}
