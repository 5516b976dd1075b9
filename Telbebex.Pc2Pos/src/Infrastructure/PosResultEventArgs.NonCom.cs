/*
 * Result data for PosResultReceived: the success flag, the client's Transaction, and a readable
 * multi-line summary built once in the constructor.
 */
using System;

namespace Telbebex.Pc2Pos.Infrastructure
{
    public class PosResultEventArgs: EventArgs
    {
        public bool Result;
        public string TrackingDetail;
        public TransactionParameters Transaction;
        public PosResultEventArgs(bool result, TransactionParameters tran)
        {
            this.Result = result;
            this.Transaction = tran;
            // The summary is fixed at construction, so later changes to the transaction do not
            // update it; a null tran throws in the lines below.
            string details = (result ? "Your payment is Done." : "Your payment failed.") + Environment.NewLine;
            details += "Authorization Id: " + Transaction.AuthorizationId + Environment.NewLine;
            details += "PAN: " + Transaction.PAN + Environment.NewLine;
            details += "Terminal: " + Transaction.TerminalId + Environment.NewLine;
            details += "SerialId: " + Transaction.SerialId + Environment.NewLine;
            details += "Description: " + Transaction.ResponseDescription + Environment.NewLine;
            TrackingDetail = details;
        }
    }
}
