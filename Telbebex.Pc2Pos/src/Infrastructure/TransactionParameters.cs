/*
 * Mutable holder for one transaction's values, all kept as strings, alongside an identity Guid and
 * a creation timestamp. The public constructor chains to the private parameterless one, so every
 * instance gets a fresh Guid and the local creation time before its authorization id is set.
 * Fields other than those three start null until a caller sets them. PosResultEventArgs later
 * copies most of the string fields into the result it reports.
 */
namespace Telbebex.Pc2Pos.Infrastructure
{
    #region Using
    
    using System;
    using System.Diagnostics.CodeAnalysis;

    #endregion

    public class TransactionParameters
    {
        #region Fields

        private string _AuthorizationId;
        private string _ResponseCode;
        private string _ResponseDescription;
        private string _ReqAmount;
        private string _PaidAmount;
        private string _TraceNumber;
        private string _SerialId;
        private string _TxnDate;
        private string _PAN;
        private string _TerminalId;
        /// <summary>
        /// A new random Guid is assigned at construction; the public setter still allows it to be
        /// replaced later.
        /// </summary>
        private Guid _TransactionUniqueId;
        /// <summary>
        /// Taken from DateTime.Now, so it is local time, not UTC.
        /// </summary>
        private DateTime _CreatedDateTime;

        #endregion

        #region Properties

        /// <summary>
        /// شماره سفارش
        /// </summary>
        public string AuthorizationId
        {
            get { return _AuthorizationId; }
            set { _AuthorizationId = value; }
        }

        /// <summary>
        /// کد پاسخ
        /// </summary>
        public string ResponseCode
        {
            get { return _ResponseCode; }
            set { _ResponseCode = value; }
        }

        /// <summary>
        /// شرح پاسخ
        /// </summary>
        public string ResponseDescription
        {
            get { return _ResponseDescription; }
            set { _ResponseDescription = value; }
        }

        /// <summary>
        /// مبلغ درخواست
        /// </summary>
        public string ReqAmount
        {
            get { return _ReqAmount; }
            set { _ReqAmount = value; }
        }

        /// <summary>
        /// مبلغ پرداخت
        /// </summary>
        public string PaidAmount
        {

            get { return _PaidAmount; }
            set { _PaidAmount = value; }
        }

        /// <summary>
        /// شماره پیگیری
        /// </summary>
        public string TraceNumber
        {
            get { return _TraceNumber; }
            set { _TraceNumber = value; }
        }

        /// <summary>
        /// شماره ترمینال
        /// </summary>
        public string SerialId
        {
            get { return _SerialId; }
            set { _SerialId = value; }
        }

        /// <summary>
        /// تاریخ تراکنش
        /// </summary>
        public string TxnDate
        {
            get { return _TxnDate; }
            set { _TxnDate = value; }
        }

        /// <summary>
        /// شماره کارت
        /// </summary>
        public string PAN
        {
            get { return _PAN; }
            set { _PAN = value; }
        }

        /// <summary>
        /// شماره ترمینال
        /// </summary>
        public string TerminalId
        {
            get { return _TerminalId; }
            set { _TerminalId = value; }
        }



        public Guid TransactionUniqueId
        {
            get { return _TransactionUniqueId; }
            set { _TransactionUniqueId = value; }
        }

        public DateTime CreatedDateTime
        {
            get { return _CreatedDateTime; }
            set { _CreatedDateTime = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Private so that no caller can skip the public constructor and still obtain an instance;
        /// it assigns the id and timestamp shared by every instance.
        /// </summary>
        private TransactionParameters()
        {
            TransactionUniqueId = Guid.NewGuid();
            CreatedDateTime = DateTime.Now;
        }

        /// <summary>
        /// The authorization id is stored as given, null included, with no format check.
        /// </summary>
        public TransactionParameters(string authorizationId): this()
        {
            AuthorizationId = authorizationId;
        }

        #endregion

    }
}
