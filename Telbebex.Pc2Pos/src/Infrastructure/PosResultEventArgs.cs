/*
 * Reports a finished POS transaction to COM clients: a success flag plus string fields copied from
 * a TransactionParameters. The constructor copies each value once, so later changes to that
 * TransactionParameters don't reach an existing instance. Each property can still be overwritten
 * on its own afterwards.
 */
namespace Telbebex.Pc2Pos.Infrastructure
{
    #region Using

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;

    #endregion

    /// <summary>
    /// Event handler class.
    /// </summary>
    [Guid("1EEB0F09-3640-4C56-820B-3C2546A40022")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces(typeof(IPosResultEventArgsEvent))]
    [ComVisible(true)]
    public class PosResultEventArgs : EventArgs, IPosResultEventArgs
    {
        #region Fields

        private bool _IsSuccessful;
        private string _AuthorizationId;
        private string _ResponseCode;
        private string _ResponseDescription;
        private string _PaidAmount;
        private string _TraceNumber;
        private string _SerialId;
        private string _TxnDate;
        private string _ReturnPAN;
        private string _TerminalID;

        #endregion

        #region Properties

        public bool IsSuccessful
        {
            get { return _IsSuccessful; }
            set { _IsSuccessful = value; }
        }

        public string AuthorizationId
        {
            get { return _AuthorizationId; }
            set { _AuthorizationId = value; }
        }

        public string ResponseCode
        {
            get { return _ResponseCode; }
            set { _ResponseCode = value; }
        }

        public string ResponseDescription
        {
            get { return _ResponseDescription; }
            set { _ResponseDescription = value; }
        }

        public string PaidAmount
        {
            get { return _PaidAmount; }
            set { _PaidAmount = value; }
        }

        public string TraceNumber
        {
            get { return _TraceNumber; }
            set { _TraceNumber = value; }
        }

        public string SerialId
        {
            get { return _SerialId; }
            set { _SerialId = value; }
        }

        public string TxnDate
        {
            get { return _TxnDate; }
            set { _TxnDate = value; }
        }

        public string ReturnPAN
        {
            get { return _ReturnPAN; }
            set { _ReturnPAN = value; }
        }

        public string TerminalID
        {
            get { return _TerminalID; }
            set { _TerminalID = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// txnParameters must not be null; the first read from it would throw
        /// NullReferenceException. isSuccessful is stored as given and is not derived from the
        /// response code.
        /// </summary>
        public PosResultEventArgs(bool isSuccessful, TransactionParameters txnParameters)
        {
            IsSuccessful = isSuccessful;
            AuthorizationId = txnParameters.AuthorizationId;
            ResponseCode = txnParameters.ResponseCode;
            ResponseDescription = txnParameters.ResponseDescription;
            PaidAmount = txnParameters.PaidAmount;
            TraceNumber = txnParameters.TraceNumber;
            TxnDate = txnParameters.TxnDate;
            // Two fields are renamed as they are copied: PAN becomes ReturnPAN and TerminalId
            // becomes TerminalID.
            ReturnPAN = txnParameters.PAN;
            TerminalID = txnParameters.TerminalId;
            // ReqAmount, TransactionUniqueId and CreatedDateTime are not carried over into the
            // event arguments.
            SerialId = txnParameters.SerialId;
        }

        #endregion
    }
}
