/*
 * Runs a TCP server that a VPOS terminal connects to, and drives a card payment over it. The
 * constructor checks the IP is local and sets up logging; WaitForPos binds the listener and starts
 * accepting; AcceptCallback keeps the connection in the static handler and ReadCallback routes
 * each received block by State. A 0x89 card message creates the Transaction and raises CardSwiped,
 * then SendAmount sends a 0x91 frame and moves State to Msg0x92, and the 0x92 reply fills the
 * Transaction and raises PosResultReceived. Sockets are static, so all instances share one
 * connection.
 */
#define DEBUG

using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Linq;
using System.Configuration;
using Telbebex.Pc2Pos.Infrastructure;
using Infrastructure;
using System.Diagnostics;
    
namespace Telbebex.Pc2Pos
{
	public class PosClientLAN : IPCPOS
	{
	
		/// <summary>
		/// Endpoint built from ServerIPAddress and ListenPort each time StartListening creates a
		/// new listener.
		/// </summary>
		IPEndPoint localEndPoint = null;
		/// <summary>
		/// Signalled by AcceptCallback on every accepted connection.
		/// </summary>
		private static ManualResetEvent allDone = new ManualResetEvent(false);
		/// <summary>
		/// Socket of the most recently accepted VPOS connection; static, so shared by every
		/// instance, and every send (ACK, NAK, 0x91) goes to it. ReadCallback and SendCallback
		/// overwrite it with the socket they handled.
		/// </summary>
		static Socket handler = null;
		/// <summary>
		/// Listening socket shared across instances; ReceiveMessageEOT closes it and sets it to
		/// null, and StartListening recreates it when it is null or unbound.
		/// </summary>
		static Socket listener = null;
		//-------------------------------------------------------        
		private static readonly string _InitialConfigValue =
@"<?xml version=""1.0""?>  <configuration>    <configSections>      <section name=""log4net"" type=""log4net.Config.Log4NetConfigurationSectionHandler, log4net"" />    </configSections>    <appSettings>      <add key=""MinimumAmount"" value=""1000"" />      <add key=""AuthorizationId"" value=""000001""/>    </appSettings>    <log4net>      <appender name=""DebugAppender"" type=""log4net.Appender.RollingFileAppender"">        <file value=""Log [TELBEBEX (PC to POS)]\Debug.log"" />        <appendToFile value=""true"" />        <rollingStyle value=""Date""/>        <maximumFileSize value=""40000KB"" />       <maxSizeRollBackups value=""2"" />        <staticLogFileName value=""true""/>       <encoding value=""utf-8""/>        <layout type=""log4net.Layout.PatternLayout"">          <conversionPattern value=""[%date]%newline%message%newline%newline"" />        </layout>      </appender>      <logger name=""DebugLogger"">        <level value=""DEBUG"" />        <appender-ref ref=""DebugAppender"" />      </logger>      <appender name=""TxnAppender"" type=""log4net.Appender.RollingFileAppender"">        <file value=""Log [TELBEBEX (PC to POS)]\Txn.log"" />        <appendToFile value=""true"" />        <rollingStyle value=""Date""/>        <maximumFileSize value=""40000KB"" />        <maxSizeRollBackups value=""2"" />        <staticLogFileName value=""true""/>        <encoding value=""utf-8""/>        <layout type=""log4net.Layout.PatternLayout"">          <conversionPattern value=""[%date] %newline%message%newline%newline"" />        </layout>      </appender>      <logger name=""TxnLogger"">        <level value=""DEBUG"" />        <appender-ref ref=""TxnAppender"" />      </logger>      <appender name=""ErrorAppender"" type=""log4net.Appender.RollingFileAppender"">        <file value=""Log [TELBEBEX (PC to POS)]\Error.log"" />        <lockingModel type=""log4net.Appender.FileAppender+MinimalLock"" />        <appendToFile value=""true"" />        <encoding value=""utf-8"" />        <maxSizeRollBackups value=""0"" />        <maximumFileSize value=""800KB"" />        <rollingStyle value=""Size"" />        <staticLogFileName value=""true"" />        <layout type=""log4net.Layout.PatternLayout"">          <conversionPattern value=""[%date]  %newline%message%newline"" />        </layout>      </appender>      <logger name=""ErrorLogger"">        <level value=""DEBUG"" />       <appender-ref ref=""ErrorAppender"" />      </logger>    </log4net>  </configuration> ";

		/// <summary>
		/// Relative path, so it resolves against the current working directory; InitializeClient
		/// writes the default text above there when the file is missing and loads log4net from it,
		/// and ReceiveMessage0x89 passes it to Common.GetAuthorizationId. The default text defines
		/// MinimumAmount and AuthorizationId settings and the three rolling file loggers LogHelper
		/// uses.
		/// </summary>
		private static readonly string _ConfigPathValue = "Telbebex.Pc2Pos.config";
		//---------------------------------------------------------
		private static bool _ContinueWaiting = true;
		///<summary>
		///  In default MinimumAmout is 1000 (If value is less than this, transaction will be rejected)
		///</summary>
		private static int _MinimumAmount;
		/// <summary>
		/// Passed with the config path to Common.GetAuthorizationId when a card is swiped; only its
		/// initial value is set in this class.
		/// </summary>
		private static int _AuthorizationId = 0;
		///<summary>
		///  Transaction specific values
		///</summary>
		TransactionParameters _Transaction = null;
		
		/// <summary>
		/// Null until the first valid 0x89 message, then replaced on each swipe; SendAmount and
		/// ReceiveMessage0x92 dereference it, so they need a swipe first.
		/// </summary>
		private TransactionParameters Transaction
		{
			get { return _Transaction; }
			set { _Transaction = value; }
		}
		///<summary>
		///  For determining unshared/shared transaction
		///</summary>
		private static AccountType _AccountType;
		
		#region Properties

		/// <summary>
		/// Protocol step ReadCallback uses to route multi-byte blocks: Msg0x89 waits for a card,
		/// Msg0x91 waits for SendAmount, Msg0x92 waits for the result, MsgEOT means the result has
		/// arrived.
		/// </summary>
		private MessageState State { get; set; }
				
		/// <summary>Customer can specify ip of VPOS for Server mode
		/// <summary>
		public string ServerIPAddress { get; set; }
		/// <summary>Customer can specify port for listening incoming connection with VPOS Server
		/// <summary>
		public int ListenPort { get; set; }
		/// <summary>Customer can specify language of messages in the return object
		/// <summary>
		public ClientLanguage Language { get; set; }
		#endregion

		#region Events
		///<summary>
		///  Event called on "CardSwiped" event (on message 0x89)
		///</summary>
		public event CardSwipedDelegate CardSwiped = null;
		///<summary>
		///  Event called on "ErrorReceived" event
		///</summary> 
		public event ErrorReceivedDelegate ErrorReceived = null;
		///<summary>
		///  Event called on "PosResultReceived" event (on message 0x92)
		///</summary> 
		public event PosResultReceivedDelegate PosResultReceived = null;

		#endregion

		/// <summary>
		/// Throws unless IP equals, as text, one of the addresses the local host name resolves to;
		/// the port is not checked here.
		/// </summary>
		public PosClientLAN(int port, String IP)
		{
			IPHostEntry ipHostInfo = System.Net.Dns.Resolve(Dns.GetHostName()); // Name of local machine
			bool ipFound = false;
			ipHostInfo.AddressList.ToList().ForEach(x => {
				if (x.ToString() == IP)
				{
					ipFound = true;
				}
			});
			if (!ipFound)
			{
				LogHelper.ErrorLog.ErrorFormat("Method : PosClientLAN . Error occured. message: \"{0}\"", "IP is wrong.");
				throw new Exception(String.Format("IP is wrong"));
			}
				// Reached only for a local IP; stores port and IP, sets up log4net and reads the
				// minimum amount.
				InitializeClient(port, IP);
		}
		#region Public Methods
		///<summary>
		///  Opens the listen port and waits till VPOS connection is established. Then it returns "true"
		///  <para>
		///		returns true when connection is established.
		///	 </para>
		///  <para>
		///		returns false when any uncontrolable problem occurs
		///	 </para>
		///<summary>
		///<remarks>
		///  <para>
		///		You can also specify Port and ServerIP then VPOS will also try to establish a connection to you.
		///		( You need to wait till "CardSwiped" event is called to send "SendAmount" method )
		///	 </para>
		///</remarks>
		public bool WaitForPos()
		{
			LogHelper.DebugLog.InfoFormat("Method : WaitForPos called.");
		
		// Throws instead of returning false when port or IP is missing; only errors after this
		// point turn into false.
		if (ListenPort == 0 || String.IsNullOrEmpty(ServerIPAddress))
			{
				LogHelper.ErrorLog.ErrorFormat("Method : WaitForPos . Error occured. message: \"{0}\"", "There is no Port specified.");
				throw new Exception(String.Format("There is no ListenPort/ServerIPAddress specified."));
			}
			try
			{ State = MessageState.Msg0x89;
				_ContinueWaiting = true;
				// StartListening reuses an already bound listener, so repeated calls keep the same
				// socket unless ServerIPAddress changed.
				StartListening();
				// ContinueListening and the BeginAccept below each queue an accept on the
				// listener, so two accepts are pending and each one that completes goes to
				// AcceptCallback.
				ContinueListening();
			listener.BeginAccept(
				new AsyncCallback(AcceptCallback),
				listener);
				// True means only that accepting was queued; the connection itself arrives later
				// on a thread-pool callback.
				return true;
			}
			catch (Exception ex)
			{
				LogHelper.ErrorLog.ErrorFormat("Method : WaitForPos Error occured.");
				return false;
			}
			
		}
		///<summary>
		///  This method will send an amount to VPOS and VPOS will try to process this amount.
		///  When VPOS gets transaction result "PosResultReceived" event will be rised.
		///  <para>
		///	  returns false when any uncontrolable problem occurs
		///  </para>
		///  <para>
		///	  returns true when VPOS accepts the amount
		///  </para>
		///</summary>
		///<remarks>
		///	 If you want to process shared transaction you can call SendAmount method with 
		///	 stated amount and each share with commas.
		///	     e.g: amount = "100000,50000,50000"
		///	 In that case first value is amount, others are shares 
		///	 and shares sum value should be equal to amount.
		///</remarks>
		public bool SendAmount(string amount, string authorizationId)
		{
			// Transaction is dereferenced outside the try, so a call before any CardSwiped event
			// (Transaction null) throws to the caller instead of returning false.
			LogHelper.DebugLog.InfoFormat("Method : SendAmount Before Call -  Txn Guid: \"{0}\",{1}amount: \"{2}\",{3}authorizationId : \"{4}\""
				,Transaction.TransactionUniqueId, Environment.NewLine
				, amount, Environment.NewLine
				, authorizationId);
			try
			{
				// Short ids are left-padded to six chars, e.g. "7" becomes "000007", matching how
				// ReceiveMessage0x89 pads the id it stores.
				authorizationId = authorizationId.PadLeft(6, '0');

				// Only the id issued with the current swipe is accepted.
				if (authorizationId != Transaction.AuthorizationId)
				{
					// ErrorReceived is invoked without a null check; with no subscriber the
					// exception goes to the catch below and the method still returns false.
					ErrorReceived(this,
						new ErrorReceivedEventArgs("01",
							Common.GetResponseMessage(Language, "01", _MinimumAmount)
						)
					);
					LogHelper.TxnLog.ErrorFormat("Method : SendAmount (ErrorReceived)- amount: \"{0}\",{1}authorizationId : \"{2}\",{3}Transaction.AuthorizationId : \"{4}\",{5}ResponseCode : \"{6}\",{7}ResponseMsg : \"{8}\""
							,amount, Environment.NewLine
							,authorizationId, Environment.NewLine
							,Transaction.AuthorizationId, Environment.NewLine
							, "01", Environment.NewLine, Common.GetResponseMessage(Language, "01", _MinimumAmount));
					return false;
				}
				// The id check runs first, so a null amount with a wrong id reports code 01, not
				// 02.
				if (String.IsNullOrEmpty(amount))
				{
					ErrorReceived(this,
						new ErrorReceivedEventArgs("02",
							Common.GetResponseMessage(Language, "02", _MinimumAmount)
						)
					);
					LogHelper.TxnLog.ErrorFormat("Method : SendAmount amount is null");
					return false;
				}
				// One value means a plain payment; with commas the last entry is the total and the
				// earlier ones are its parts.
				if (amount.Split(',').Length == 1)
					_AccountType = AccountType.Single;
				else
					_AccountType = AccountType.Share;
				
				// Stored before sending; ReceiveMessage0x92 compares the paid amount with its last
				// comma entry.
				Transaction.ReqAmount = amount;
				// Send errors are logged inside SendMessage0x91 and not raised, so the state
				// change and true result below follow even when the write failed.
				SendMessage0x91(amount, authorizationId);

				// From here an ACK from the terminal is taken as acknowledging the 0x91 frame and
				// the next data block as the 0x92 result.
				State = MessageState.Msg0x92;
				LogHelper.TxnLog.InfoFormat("Method : SendAmount . Amount \"{0}\" Sent", amount);
				LogHelper.DebugLog.InfoFormat("Method : SendAmount After Call - amount: \"{0}\" - authorizationId : \"{1}\" - ReqAmount : \"{2}\"", amount, authorizationId, Transaction.ReqAmount);
				return true;
			}
			catch (Exception e)
			{
				 LogHelper.ErrorLog.ErrorFormat("Error occured in \"SendAmount\" method (catch).  Txn Guid: \"{0}\",{1}message: \"{2}\""
				 , Transaction.TransactionUniqueId, Environment.NewLine, e.InnerException);
				return false;
			}
		}
		///<summary>
		/// This method will do the same thing with one previous "SendAmount" method
		///</summary>
		///<remarks>
		///  Please check other overload of SendAmount method
		///</remarks>
		public bool SendAmount(List<string> amount, string authorizationId)
		{
			// A null list passes null on, which the string overload reports as code 02 once the id
			// check passes.
			string amountWithShares = amount == null ? null : string.Join(",", amount.ToArray());
			if (amount != null && amount.Count > 1)
			{
				try
				{
					int sum = 0;
					// Sums every entry including the last, so half the sum equals the last entry
					// when the earlier ones add up to it: [50000,50000,100000] sums to 200000,
					// half is 100000, which matches. Integer division drops any remainder.
					amount.ForEach(x =>
					{
							sum += int.Parse(x);
					});
					if (sum/2 != int.Parse(amount[amount.Count - 1]))
					{
						// Shows a Windows Forms message box rather than raising ErrorReceived.
						System.Windows.Forms.MessageBox.Show("Sum value is wrong");
						return false;
					}
				}
				catch (Exception ex)
				{
					// Reached when int.Parse rejects an entry, such as empty text or a value
					// outside the int range.
					LogHelper.ErrorLog.InfoFormat("Method : SendAmount, amount: \"{0}\" Exception :  \"{1}\"",amountWithShares, ex.InnerException); 
					System.Windows.Forms.MessageBox.Show("Wrong Values for amounts");
					return false;
				}
			}
			// Single-element lists skip the sum check and are sent as one amount.
			return SendAmount(amountWithShares, authorizationId);
		}

		#endregion
		#region Private Methods
		private void InitializeClient(int port, String IP)
		{
			ListenPort = port;
			ServerIPAddress = IP;
			//-------------------------------------------------------        
			if (!log4net.LogManager.GetRepository().Configured)
			{
				// Runs only when log4net has no configuration yet, so an existing setup is left
				// alone; a missing file is created from the default text.
				var configPath = new FileInfo(_ConfigPathValue);
				if (!configPath.Exists )
	            {
		            using (StreamWriter sw = new StreamWriter(_ConfigPathValue, false, Encoding.UTF8))
		            {
			            sw.Write(_InitialConfigValue);

		            }
	            }
				// Checked again after the write; a missing file here raises FileLoadException out
				// of the constructor.
				if (!File.Exists(_ConfigPathValue))
					throw new FileLoadException(string.Format("The configuration file {0} does not exist", configPath));
				log4net.Config.XmlConfigurator.Configure(configPath);
			}

			//-------------------------------------------------------        
			_MinimumAmount = 1000;
			int result;
			// The default of 1000 is kept when the MinimumAmount app setting is absent or not an
			// integer; the value is only passed on to Common.GetResponseMessage.
			if (ConfigurationManager.AppSettings["MinimumAmount"] != null && int.TryParse(ConfigurationManager.AppSettings["MinimumAmount"], out result))
				_MinimumAmount = result;
		}
		private void ReceiveMessage0x89(byte[] msg)
		{
			// Handles a block received while State is Msg0x89.
			LogHelper.TxnLog.InfoFormat("Message0x89 Received");
		LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x89 Before Call - msg: \"{0}\""
			, Utility.hexString(msg));
		bool ValidateResult = false;
			String pan = String.Empty;
		String terminalId = String.Empty;

		// Invalid blocks get a NAK and change nothing.
		ValidateResult = Common.ValidateMessage(MessageState.Msg0x89, msg);
		LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x89 ValidateMessage: \"{0}\"", ValidateResult);
		if (ValidateResult)
			{
			pan = Common.GetPAN(MessageState.Msg0x89, msg);
				terminalId = Common.GetTerminalID(MessageState.Msg0x89, msg);

			LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x89 pan size: \"{0}\"", pan.Length);
			// PANs shorter than 16 chars get a NAK and leave State at Msg0x89, so the terminal can
			// send the card again.
			if (pan.Length >= 16)
				{

					SendMsg(MessageState.MsgAck);

					// State moves on before CardSwiped is raised, so a handler may call SendAmount
					// from inside the event. The new transaction's id is the value from
					// Common.GetAuthorizationId padded to six chars, e.g. 42 becomes "000042";
					// SendAmount must be given the same id.
					State = MessageState.Msg0x91;

					// Create the Transaction
					Transaction = new TransactionParameters(Common.GetAuthorizationId(_ConfigPathValue, _AuthorizationId).ToString().PadLeft(6, '0')) { PAN = pan, TerminalId = terminalId };

					// Without a subscriber the transaction still exists and State is Msg0x91, but
					// nothing prompts a SendAmount call.
					if (CardSwiped != null)
					{
						LogHelper.TxnLog.InfoFormat("Card Swiped, Txn Guid: \"{0}\",{1}PAN: \"{2}\",{3}AuthorizationId: \"{4}\", TerminalID: \"{5}\"."
						, Transaction.TransactionUniqueId, Environment.NewLine
						, Utility.GetMasked(pan), Environment.NewLine
						, Transaction.AuthorizationId, Environment.NewLine
						, Transaction.TerminalId);

						Debug.WriteLine("ThreadID 89 1: " + Thread.CurrentThread.ManagedThreadId);

						// The event carries the raw PAN; only the log entry above is masked.
						CardSwiped(this, new CardSwipedEventArgs(pan, terminalId, String.Empty, Transaction.AuthorizationId));
					}
				}
				else
				{
				LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x89 Card Swiped, PAN is lower than 16 digits.{0} RawMsg: \"{1}\""
						, Environment.NewLine, Utility.hexString(msg));
					SendMsg(MessageState.MsgNak);
				}
			}
			else
			{
			LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x89 Card Swiped, Validate Result: false.{0} RawMsg: \"{1}\""
						, Environment.NewLine, Utility.hexString(msg));
				SendMsg(MessageState.MsgNak);
			}
		}
		private void SendMessage0x91(string amount, string authorizationId)
		{
			LogHelper.DebugLog.InfoFormat("Method : SendMessage0x91 Before Call - Txn Guid: \"{0}\",{1}amount: \"{2}\" ,{3}authorizationId : \"{4}\""
				, Transaction.TransactionUniqueId, Environment.NewLine
				, amount, Environment.NewLine
				, authorizationId);
			// Eight-byte amount slots; any slot without a value stays all zero in the frame.
			byte[] amount1 = new byte[8];
			byte[] amount2 = new byte[8];
			byte[] amount3 = new byte[8];
			byte[] amount4 = new byte[8];
			byte[] amount5 = new byte[8];
			byte[] amount6 = new byte[8];
			byte[] amount7 = new byte[8];
			byte[] amount8 = new byte[8];
			byte[] amount9 = new byte[8];
			byte[] amount10 = new byte[8];
			byte[] totalAmount = new byte[8];
			string[] amounts = amount.Split(',');
			byte[] message;
			byte[] messageTobeProcess;
			// Single-amount frame of 44 bytes: 0 STX, 1-2 the BCD of "39" (0x00 0x39), 3 message
			// id 0x91, 4-7 fixed header bytes, 8-15 the amount as 16-digit BCD, 16-31 zero, 35-40
			// the six ASCII id chars, 42 ETX and 43 the LRC. E.g. "1000" fills 8-15 with 00 00 00
			// 00 00 00 10 00.
			if (amounts.Count() == 1)
			{
				amount1 = Utility.StringToBCD(amount, true, 8);
				amount10 = new byte[8];
				byte[] localTraceNumb = new byte[8];
				byte[] authID = Encoding.ASCII.GetBytes(authorizationId);
				byte[] subField1 = Utility.StringToBCD("39", true, 2);
				message = new byte[44];
				messageTobeProcess = new byte[message.Length - 2];
				message[0 /*56, 1*/] = 2;//STX
				Array.Copy(subField1, 0, message, 1, 2);//56,2
				message[3 /*56,4*/] = 0x91;
				message[4 /*56,5*/] = 0x00;
				message[5] = 0x03;//Subfield Count
				message[6] = 0x04;//Subfield Length
				message[7] = 0x02;//Subfield ID
				Array.Copy(amount1, 0, message, 8, 8);//BCD Formatted Amount
				Array.Copy(amount10, 0, message, 16, 8);//BCD Formatted Amount
				Array.Copy(localTraceNumb, 0, message, 24, 8);//Local Trace Number
				// Copies exactly six bytes, so the id must have at least six chars; SendAmount
				// pads it to six.
				Array.Copy(authID, 0, message, 35, 6);//Authorization ID
				message[41 /*56,42*/] = 0; //Struck
				message[42 /*56,43*/] = 0x03; //ETX
				// The LRC covers bytes 1 to 42, from after STX through ETX.
				Array.Copy(message, 1, messageTobeProcess, 0, message.Length - 2);
				message[43 /*56,44*/] = Utility.GetLRC(messageTobeProcess);
			}
			else
			{
				// Shared frame: the last comma entry is the total and goes to bytes 8-15; the
				// entries before it are parts copied in order to ten 8-byte slots at 42-121, so
				// "50000,50000,100000" fills slots 1 and 2 and leaves 3-10 zero. Parts beyond the
				// tenth are not sent.
				amount1 = Utility.StringToBCD(amounts[0], true, 8);
				totalAmount = Utility.StringToBCD(amounts[amounts.Length - 1], true, 8);
				List<String> tmpTransactions = new List<string>(amounts);
				// Dropping the total leaves only the parts in amounts.
				tmpTransactions.RemoveAt(amounts.Length - 1);
				amounts = tmpTransactions.ToArray();
				if (amounts.Length > 1)
					amount2 = Utility.StringToBCD(amounts[1], true, 8);
				if (amounts.Length > 2)
					amount3 = Utility.StringToBCD(amounts[2], true, 8);
				if (amounts.Length > 3)
					amount4 = Utility.StringToBCD(amounts[3], true, 8);
				if (amounts.Length > 4)
					amount5 = Utility.StringToBCD(amounts[4], true, 8);
				if (amounts.Length > 5)
					amount6 = Utility.StringToBCD(amounts[5], true, 8);
				if (amounts.Length > 6)
					amount7 = Utility.StringToBCD(amounts[6], true, 8);
				if (amounts.Length > 7)
					amount8 = Utility.StringToBCD(amounts[7], true, 8);
				if (amounts.Length > 8)
					amount9 = Utility.StringToBCD(amounts[8], true, 8);
				if (amounts.Length > 9)
					amount10 = Utility.StringToBCD(amounts[9], true, 8);

				byte[] emptyAmount = new byte[8];
				byte[] localTraceNumb = new byte[8];
				byte[] authID = Encoding.ASCII.GetBytes(authorizationId);
				byte[] subField1 = Utility.StringToBCD("39", true, 2);
				// 124 bytes: the 44-byte layout up to byte 41, the parts at 42-121, ETX at 122 and
				// the LRC at 123.
				message = new byte[124];
				messageTobeProcess = new byte[message.Length - 2];
				message[0 /*56, 1*/] = 2;//STX
				Array.Copy(subField1, 0, message, 1, 2);//56,2
				message[3 /*56,4*/] = 0x91;
				message[4 /*56,5*/] = 0x00;
				message[5 /*56,6*/] = 0x03;//Subfield Count
				message[6 /*56,7*/] = 0x04;//Subfield Length
				message[7 /*56,8*/] = 0x02;//Subfield ID
				Array.Copy(totalAmount, 0, message, 8, 8);//Total Amount
				Array.Copy(emptyAmount, 0, message, 16, 8);//Empty Amount
				Array.Copy(localTraceNumb, 0, message, 24, 8);//Local Trace Number
				Array.Copy(authID, 0, message, 35, 6);//Authorization ID
				message[41] = 0; //Struck
				Array.Copy(amount1, 0, message, 42, 8); // Amount 1 of Total
				Array.Copy(amount2, 0, message, 50, 8); // Amount 2 of Total
				Array.Copy(amount3, 0, message, 58, 8); // Amount 3 of Total
				Array.Copy(amount4, 0, message, 66, 8); // Amount 4 of Total
				Array.Copy(amount5, 0, message, 74, 8); // Amount 5 of Total
				Array.Copy(amount6, 0, message, 82, 8); // Amount 6 of Total
				Array.Copy(amount7, 0, message, 90, 8); // Amount 7 of Total
				Array.Copy(amount8, 0, message, 98, 8); // Amount 8 of Total
				Array.Copy(amount9, 0, message, 106, 8); // Amount 9 of Total
				Array.Copy(amount10, 0, message, 114, 8); // Amount 10 of Total
				message[122] = 0x03; //ETX
				// The LRC covers bytes 1 to 122, STX excluded, ETX included.
				Array.Copy(message, 1, messageTobeProcess, 0, message.Length - 2);
				message[123] = Utility.GetLRC(messageTobeProcess);
			}

			try
			{
				// BeginSend returns once the write is queued; completion runs in SendCallback,
				// which also calls StartListening.
				Send(handler, message);
				LogHelper.DebugLog.InfoFormat("Method : SendMessage0x91 After Call - TxtGuid: \"{0}\", {1}AuthId: \"{2}\", {3}message: \"{4}\""
					, Transaction.TransactionUniqueId, Environment.NewLine
					, Transaction.AuthorizationId, Environment.NewLine
					,Utility.hexString(message));
				LogHelper.TxnLog.InfoFormat("Message0x91 Sent.Txn Guid: \"{0}\",{1}amount: \"{2}\"", Transaction.TransactionUniqueId, Environment.NewLine, amount);
			}
			catch (Exception e)
			{
				 LogHelper.ErrorLog.ErrorFormat("Method : SendMessage0x91 : Error occured in Writing port. Txn Guid: \"{0}\",{1}message: \"{2}\"",Transaction.TransactionUniqueId,Environment.NewLine, e.InnerException);
			}

		}
		/// <summary>
		/// Handles a block received while State is Msg0x92, the terminal's reply to the 0x91 frame.
		/// </summary>
		private void ReceiveMessage0x92(byte[] msg)
		{
			LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x92 Before Call - msg: \"{0}\"", Utility.hexString(msg));
		bool ValidateResult = false;
			String pan = String.Empty;
			String responceCode = String.Empty;
			String responceMsg = String.Empty;
			String traceNumber = String.Empty;
			String serialId = String.Empty;
			String amountOut = String.Empty;
			String terminalId = String.Empty;
			bool responceValue = false;

			ValidateResult = Common.ValidateMessage(MessageState.Msg0x92, msg);
		LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x92 . ValidateMessage : \"{0}\"", ValidateResult);
			if (ValidateResult)
			{
				pan = Common.GetPAN(MessageState.Msg0x92, msg);
		LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x92 . pan Size : \"{0}\"", pan.Length);

				traceNumber = Common.GetTraceNumber(msg);
				amountOut = Common.GetAuthAmount(msg);
				terminalId = Common.GetTerminalID(msg);
				serialId = Common.GetSerialId(msg);

				// Needs Transaction.ReqAmount, set by SendAmount; its last comma entry is the
				// total for a shared payment or the sole amount otherwise.
				String[] amounts = Transaction.ReqAmount.Split(',');
				// A reported amount that differs as text from the requested one replaces the
				// terminal's code with "92"; an empty reported amount keeps the terminal's code.
				// The comparison is exact, so leading zeros or other format differences count as a
				// mismatch.
				if (!String.IsNullOrEmpty(amountOut) && !string.Equals(amountOut, amounts[amounts.Length - 1]))
					responceCode = "92";
				else
					responceCode = Common.GetResponseCode(msg);
				responceMsg = Common.GetResponseMessage(Language, responceCode, _MinimumAmount);
				// As with 0x89, a PAN under 16 chars gets a NAK and leaves State and Transaction
				// unchanged, so the terminal may resend.
				if (pan.Length >= 16)
				{
					SendMsg(MessageState.MsgAck);
					// MsgEOT marks the result as received, so a following EOT byte does not raise
					// error 98.
					State = MessageState.MsgEOT;
					Transaction.PaidAmount = amountOut;
					Transaction.PAN = pan;
					Transaction.ResponseCode = responceCode;
					Transaction.ResponseDescription = responceMsg;
					Transaction.TraceNumber = traceNumber;
					Transaction.SerialId = serialId;
					Transaction.TerminalId = terminalId;
					// TxnDate is the time the transaction was created at the swipe, not the time
					// of this reply.
					Transaction.TxnDate = Transaction.CreatedDateTime.ToString("yyyy/MM/dd hh:mm:ss");
					Int32 intResponse;
					// Success only when the code parses as the number zero, e.g. "00"; "92" or
					// non-numeric codes give false.
					if (Int32.TryParse(responceCode, out intResponse))
						responceValue = (intResponse == 0);

					LogHelper.DebugLog.InfoFormat("ReceiveMessage0x92 After Call, Txn Guid: \"{0}\",{1}PAN: \"{2}\",{3}AuthorizationId: \"{4}\"{5}RawData: \"{6}\"", Transaction.TransactionUniqueId, Environment.NewLine, Utility.GetMasked(pan), Environment.NewLine,
						Transaction.AuthorizationId, Environment.NewLine, Utility.hexString(msg));

					// Raised before the transaction log entry, and it receives the same
					// Transaction object this class keeps.
					if (PosResultReceived != null)
						PosResultReceived(this, new PosResultEventArgs(responceValue, Transaction));
					LogHelper.TxnLog.InfoFormat("Message0x92 Received. Txn Guid: \"{0}\",{1}message : \"{2}\",{3}PaidAmount: \"{4}\",{5}PAN: \"{6}\",{7}ResponseCode: \"{8}\",{9}ResponseMsg: \"{10}\",{11}TraceNumber: \"{12}\",{13}SerialId: \"{14}\",{15}TerminalId: \"{16}\""
						, Transaction.TransactionUniqueId, Environment.NewLine
						, Utility.hexString(msg), Environment.NewLine
						, Transaction.PaidAmount, Environment.NewLine
						, Utility.GetMasked(pan), Environment.NewLine
						, responceCode, Environment.NewLine
						, responceMsg, Environment.NewLine
						, Transaction.TraceNumber, Environment.NewLine
						, Transaction.SerialId, Environment.NewLine
						, Transaction.TerminalId);
				}
				else
				{
					SendMsg(MessageState.MsgNak);
					LogHelper.DebugLog.InfoFormat("Message0x92 MsgNak.  Txn Guid: \"{0}\",{1}pan Size problem : \"{2}\"", Transaction.TransactionUniqueId, Environment.NewLine, pan.Length);
				}
			}
			else
			{
				SendMsg(MessageState.MsgNak);
				LogHelper.DebugLog.InfoFormat("Message0x92 MsgNak.  Txn Guid: \"{0}\",{1}Unvalid Msg problem : \"{2}\"", Transaction.TransactionUniqueId, Environment.NewLine, Utility.hexString(msg));
			}
		}
		/// <summary>
		/// Closes only the listening socket; the accepted handler connection stays open. Errors
		/// from Close are ignored.
		/// </summary>
		private void ReceiveMessageEOT()
		{
			try
			{
				if (listener != null)
				{
					listener.Close();
					listener = null;
				}
			}
			catch (Exception ex)
			{
			}
		}
		/// <summary>
		/// Sends one control byte: NAK 0x15, EOT 0x04, ACK 0x06, and 0x00 for any other state.
		/// Failures are logged, not raised.
		/// </summary>
		private void SendMsg(MessageState messageState)
		{
			byte[] message = null;
			switch (messageState)
			{
				case MessageState.MsgNak:
					message = new byte[1] { 0x15 };
					break;
				case MessageState.MsgEOT:
					message = new byte[1] { 0x04 };
					break;
				case MessageState.MsgAck:
					message = new byte[1] { 0x06 };
					break;
				default:
					message = new byte[1] { 0x00 };
					break;
			}
			try
			{
				Send(handler, message);
				LogHelper.DebugLog.InfoFormat("Method : SendMsg After Call - msg: \"{0}\"", Utility.hexString(message));
			}
			catch (Exception e)
			{
				 LogHelper.ErrorLog.ErrorFormat("Method : SendMsg : Error occured.  msg: \"{0}\",{1}, message: \"{2}\"", Utility.hexString(message), Environment.NewLine, e.InnerException);
			}

		}
		///<summary>
		///  Method to establish server and wait for VPOS connection.
		///  Reference: "http://msdn.microsoft.com/tr-tr/library/5w7b7x5f(v=vs.110).aspx"
		///<summary>
		public void StartListening()
		{
		byte[] bytes = new Byte[1024];
			try {
               	// A listener bound to an address other than ServerIPAddress is closed so that a
               	// new one is bound below; the address is the endpoint text before the first ':',
               	// which fits IPv4.
               	if(listener != null && listener.LocalEndPoint != null && listener.LocalEndPoint.ToString().Split(':')[0].ToString() != ServerIPAddress)
               	{
               		ReceiveMessageEOT();
               	}
            }
			catch(Exception ex)
			{
				LogHelper.ErrorLog.ErrorFormat(String.Format("Method : StartListenings Error occured Different IP : {0}", ex.InnerException));
			}
			// A bound listener is reused as it is; otherwise a new IPv4 TCP socket is bound and
			// set to listen with a backlog of 100.
			if (listener == null || !listener.IsBound)
			{
				IPAddress ipAddress = IPAddress.Parse(ServerIPAddress);
				localEndPoint = new IPEndPoint(ipAddress, ListenPort);
				listener = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				try
				{
					// Bind or listen errors, such as a port already in use, are only logged; the
					// new listener stays assigned but unbound, so the BeginAccept in WaitForPos
					// then fails and it returns false.
					listener.Bind(localEndPoint);
					listener.Listen(100);
					LogHelper.TxnLog.InfoFormat("Listener Started");
				}
				catch (Exception e)
				{
					LogHelper.ErrorLog.ErrorFormat(String.Format("Method : StartListenings Error occured : {0}", e.InnerException));
				}
			}
		}

		/// <summary>
		/// Queues one accept on the current listener; listener must be non-null here.
		/// </summary>
		private void ContinueListening()
		{
			listener.BeginAccept(
						new AsyncCallback(AcceptCallback),
						listener);
			LogHelper.TxnLog.InfoFormat("Waiting for callback");
		}
		///<summary>
		///  Method to accept VPOS connection with server. 
		///<summary>
		public void AcceptCallback(IAsyncResult ar)
		{
			try
			{
				LogHelper.TxnLog.InfoFormat("CallBack accepted.");
				
				// Signalled before EndAccept, so it is set even when the accept then fails.
				allDone.Set();
				
				// This local shadows the static field and is the socket the accept was started on.
				Socket listener = (Socket)ar.AsyncState;
				// The new connection replaces any previous handler, so later sends go to the
				// newest terminal connection.
				handler = listener.EndAccept(ar);

				StateObject state = new StateObject();
				state.workSocket = handler;
				// Starts the receive loop; ReadCallback queues the next receive after each block.
				handler.BeginReceive(state.buffer, 0, 1024, SocketFlags.None,
					new AsyncCallback(ReadCallback), state);
				
			}
			catch (Exception e)
			{
				LogHelper.ErrorLog.ErrorFormat("Method : AcceptCallback : Error occured .Exception: \"{0}\"", e.InnerException);
				// StartListening only rebinds when needed and does not queue a new accept.
				StartListening();
			}
		}
		///<summary>
		///  Method to read data from stream.
		///  The result of data is coming to this method according to the message type
		///<summary>
		public void ReadCallback(IAsyncResult ar)
		{
			int dataLength = 0;
			StateObject myStateObject = null;

			LogHelper.TxnLog.InfoFormat("ReadCallback Started");
			try
			{
				myStateObject = (StateObject)ar.AsyncState;
				handler = myStateObject.workSocket;
				// EndReceive returns the byte count; 0 means the terminal closed the connection.
				dataLength = handler.EndReceive(ar);
			}
			catch (Exception e)
			{
				// Receive errors raise code 96 to subscribers and end the loop: no new receive is
				// queued for this connection.
				if (ErrorReceived != null)
				{
					ErrorReceived(this,
						new ErrorReceivedEventArgs("96",
							Common.GetResponseMessage(Language, "96", _MinimumAmount)
						)
					);
					if (Transaction != null)
						LogHelper.TxnLog.InfoFormat("Method : DataReceivedHandler(ErrorReceived). handler Error. TxtGuid: \"{0}\", AuthId: \"{1}\",  ResponseCode: \"{2}\",  ResponseMsg: \"{3}\""
							, Transaction.TransactionUniqueId, Transaction.AuthorizationId
							, "96", Common.GetResponseMessage(Language, "96", _MinimumAmount));
				}
				return;
			}
			// On a closed connection a new accept is queued so the terminal can reconnect; the
			// closed socket is not read again.
			if (dataLength == 0)
				ContinueListening();
			else
			{	
			try
			{
				// Logs the whole 1024-byte buffer, so bytes beyond dataLength are left over from
				// earlier reads.
				LogHelper.DebugLog.InfoFormat("Method : DataReceivedHandler.{0}RawMsg: \"{1}\""
					, Environment.NewLine, Utility.hexString(myStateObject.buffer));
				// The next receive is queued before this block is processed, except when the block
				// starts with EOT, which ends the exchange.
				if (myStateObject.buffer[0] != (byte)MessageState.MsgEOT)
					handler.BeginReceive(myStateObject.buffer, 0, 1024, SocketFlags.None,
						new AsyncCallback(ReadCallback), myStateObject);

				// Only the bytes actually received are copied into a fresh array for the message
				// handlers.
				byte[] message = new byte[dataLength];
				Array.Copy(myStateObject.buffer, message, dataLength);
				// One-byte blocks are control characters from the terminal.
				if (dataLength == 1)
				{
					switch ((MessageState)message[0])
					{
						case MessageState.MsgAck:
							// An ACK after SendAmount acknowledges the 0x91 frame and needs no
							// reply.
							if (this.State == MessageState.Msg0x92)
							{
								if (Transaction != null)
									LogHelper.TxnLog.InfoFormat("Message91 Ack Received. TxtGuid: \"{0}\",{1}AuthId: \"{2}\"", Transaction.TransactionUniqueId,
										Environment.NewLine, Transaction.AuthorizationId);
								return;
							}
							else break;
						// NAK, and an ACK in any other state, leave this switch and reach the
						// State dispatch below with the one-byte block.
						case MessageState.MsgNak:
							break;
						case MessageState.MsgEOT:
							// EOT closes the listener; if no 0x92 result had been accepted yet,
							// subscribers get error 98.
							ReceiveMessageEOT();
							if (this.State != MessageState.MsgEOT)
								if (ErrorReceived != null)
								{
									ErrorReceived(this,
										new ErrorReceivedEventArgs("98",
											Common.GetResponseMessage(Language, "98", _MinimumAmount)
										)
									);
									if (Transaction != null)
										LogHelper.TxnLog.InfoFormat("DataReceived(MessageState.MsgEOT , State: Msg0x91) , Txn Guid: \"{0}\",{1}Response Code: \"{2}\",{3}ResponseMsg: \"{4}\""
																, Transaction.TransactionUniqueId, Environment.NewLine
																, "98", Environment.NewLine
																, Common.GetResponseMessage(Language, "98", _MinimumAmount));
								}
							return;
						// Any other single byte is ignored.
						default:
							return;
					}
				}
				// Multi-byte blocks are routed by State; in Msg0x91 the data is dropped while
				// waiting for SendAmount, and MsgEOT matches no case.
				switch (this.State)
				{
					case MessageState.Msg0x89:
						ReceiveMessage0x89(message);
						break;
					case MessageState.Msg0x91:
						break;
					case MessageState.Msg0x92:
						ReceiveMessage0x92(message);
						break;
				}
				_ContinueWaiting = false;
			}
			catch (Exception e)
			{
				// Any exception from the handlers, including code run by event subscribers, is
				// reported as code 96.
				if (ErrorReceived != null)
				{
					ErrorReceived(this,
						new ErrorReceivedEventArgs("96", 
							Common.GetResponseMessage(Language, "96", _MinimumAmount)
							)
						);
					if (Transaction != null)
						LogHelper.TxnLog.InfoFormat("Method : DataReceivedHandler(ErrorReceived). TxtGuid: \"{0}\", AuthId: \"{1}\",  ResponseCode: \"{2}\",  ResponseMsg: \"{3}\""
						, Transaction.TransactionUniqueId, Transaction.AuthorizationId
						, "96"
						, Common.GetResponseMessage(Language, "96", _MinimumAmount));
				}
			}
			}
		}
		///<summary>
		///  Method to send data through stream.
		///<summary>
		private void Send(Socket handler, String data)
		{
			// Sends ASCII text and, unlike the byte overload, closes the listening socket right
			// after starting the send.
			LogHelper.TxnLog.InfoFormat("Send Data Started");
			byte[] byteData = Encoding.ASCII.GetBytes(data);
			handler.BeginSend(byteData, 0, byteData.Length, SocketFlags.None, new AsyncCallback(SendCallback), handler);
			listener.Close();
		}
		private void Send(Socket handler, byte[] byteData)
		{
			// Returns before the bytes are written; an exception thrown while queuing, such as for
			// a null handler, reaches the caller.
			handler.BeginSend(byteData, 0, byteData.Length, SocketFlags.None, new AsyncCallback(SendCallback), handler);
		}
		///<summary>
		///  Method to manage the result of sending stream operation.
		///<summary>
		private void SendCallback(IAsyncResult ar)
		{
			LogHelper.TxnLog.InfoFormat("SendCallback Started");
			try
			{
				// Stores the socket the send used back into handler.
				handler = (Socket)ar.AsyncState;
				// EndSend surfaces any write error, which is only logged.
				Int32 bytesSent = handler.EndSend(ar);
				
					// After each completed send a listener is ensured again, recreating it if EOT
					// handling had closed it.
					StartListening();

			}
			catch (Exception e)
			{
				 LogHelper.ErrorLog.ErrorFormat("Method : SendCallback : Error occured. Exception: \"{0}\"", e.InnerException);
			}
		}
		#endregion
	}
}
