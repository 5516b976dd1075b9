using System;

namespace Telbebex.Pc2Pos.Infrastructure
{
	/// <summary>
	/// Transaction specific data
	/// </summary>
	public class TransactionParameters
	{
		public DateTime CreatedDateTime { get; private set; }
		public String TransactionUniqueId { get; private set; }
		/// <summary>
		/// One instance per swiped card. AuthorizationId is fixed here and cannot change, because
		/// SendAmount rejects any id that differs from it.
		/// </summary>
		public TransactionParameters(String authorizationId)
		{
			// Local time. ReceiveMessage0x92 formats it into TxnDate.
			CreatedDateTime = DateTime.Now;
			AuthorizationId = authorizationId;
			// A fresh GUID per transaction that ties together the log lines of one exchange.
			TransactionUniqueId = Guid.NewGuid().ToString();
		}
		/// <summary>
		/// Requested Amount 
		/// </summary>
		public String ReqAmount { get; set; }
		/// <summary>
		/// Paid Amount
		/// </summary>
		public String PaidAmount { get; set; }
		/// <summary>
		/// Terminal ID
		/// </summary>
		public String TerminalId { get; set; }
		/// <summary>
		/// PAN
		/// </summary>
		public String PAN { get; set; }
		/// <summary>
		/// Response Code
		/// </summary>
		public String ResponseCode { get; set; }
		/// <summary>
		/// Response Description
		/// </summary>
		public String ResponseDescription { get; set; }
		/// <summary>
		/// Trace Number
		/// </summary>
		public String TraceNumber { get; set; }
		/// <summary>
		/// Authorization Code
		/// </summary>
		public String AuthorizationCode { get; set; }              
		/// <summary>
		/// Authorization Id
		/// </summary>
		public String AuthorizationId { get; private set; }
		/// <summary>
		/// Serial Id (card identification number)
		/// </summary>
		public String SerialId { get; set; }
		/// <summary>
		/// Settlement Status 
		/// </summary>
		public String SettlementStatus { get; set; }
		///<summary>
		///  Transaction Date
		///<summary>
		public String TxnDate { get; set; }
	}
}
