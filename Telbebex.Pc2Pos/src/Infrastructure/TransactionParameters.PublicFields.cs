using System;

namespace Telbebex.Pc2Pos.Infrastructure
{
    /// <summary>
    /// Holds one transaction, from card swipe to result. A new instance is created on each valid
    /// swipe.
    /// </summary>
    public class TransactionParameters
    {
        public string TransactionUniqueId;
        public DateTime CreatedDateTime;

        /// <summary>
        /// Gets or sets the authorization code assigned by acquirer.
        /// </summary>
        public string AuthorizationId;

        /// <summary>
        /// Gets or sets primary account number.
        /// </summary>
        public string PAN;

        /// <summary>
        /// Gets or sets the amount requested in POS after swiping card.
        /// </summary>
        public string ReqAmount;

        /// <summary>
        /// Gets or sets the amount really paied by card holder in POS.
        /// </summary>
        public string PaidAmount;

        /// <summary>
        /// Gets or sets Serial Identifier of POS device. this value is 12 character length.
        /// </summary>
        public string SerialId;

        /// <summary>
        /// Gets or sets Terminal Identifier code assigned to POS device. this value is between 1 and 8 character length.
        /// </summary>
        public string TerminalId;

        /// <summary>
        /// Gets or sets the response code assigned by POS device.
        /// </summary>
        public string ResponseCode;

        /// <summary>
        /// Gets or sets the response description assigned by POS device.
        /// </summary>
        public string ResponseDescription;

        /// <summary>
        /// Gets or sets the trace number assigned by POS device.
        /// </summary>
        public string TraceNumber;

        /// <summary>
        /// Gets or sets the date of transaction.
        /// </summary>
        public string TxnDate;

        /// <summary>
        /// Each instance gets a new GUID and the local creation time. The authorization id is
        /// expected as six padded digits.
        /// </summary>
        public TransactionParameters(string authorizationId)
        {
            TransactionUniqueId = System.Guid.NewGuid().ToString();
            CreatedDateTime = DateTime.Now;
            AuthorizationId = authorizationId;
        }


    }
}
