/*
 * Drives one card payment with a POS device over a serial port, as a small state machine held in
 * State. WaitForPos opens the port. Port_DataReceived passes each burst of bytes to
 * DataReceivedHandler, which handles single control bytes directly and routes full frames by State
 * to ReceiveMessage0x89 or ReceiveMessage0x92. A valid card frame is acknowledged, a new
 * Transaction with a fresh authorization id is created and CardSwiped fires. The host must then
 * call SendAmount with that id, which sends the amount frame and moves State to Msg0x92. The
 * result frame fills Transaction, is acknowledged and raises PosResultReceived, while closed
 * ports, cancellations and read failures raise ErrorReceived with a response code.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.IO.Ports;
using System.Diagnostics;
using log4net;
using log4net.Config;
using log4net.Appender;
using log4net.Layout;
using Infrastructure;
using System.Windows.Forms;
using System.Linq;
using System.Configuration;
using Telbebex.Pc2Pos.Infrastructure;
using System.Text;

namespace Telbebex.Pc2Pos
{
    /// <summary>
    /// PC To POS Peripheral Integration Interface for TELBEBEX, 
    /// a software developed based on TELBEBEX standards
    /// </summary>
    /// <example>
    /// <code>
    /// using System;
    /// using Telbebex.Pc2Pos;
    /// 
    /// class TestClient
    /// {
    ///     static void Main(string[] args)
    ///     {
    ///         PosClient client = new PosClient("COM1" , Telbebex.Pc2Pos.Infrastructure.ClientLanguage.Persian);
    ///         client.ErrorReceived += new ErrorReceivedDelegate(client_ErrorReceived);
    ///         client.CardSwiped+=new CardSwipedDelegate(client_CardSwiped);
    ///         client.PosResultReceived += new PosResultReceivedDelegate(client_PosResultReceived);
    ///         client.WaitForPos();
    ///     }
    /// 
    ///     static void client_PosResultReceived(object sender, PosResultEventArgs e)
    ///     {
    ///         if (e.Result)
    ///         {
    ///             Console.WriteLine("Payment Result : Successful");
    ///             Console.WriteLine("TrackingDetails : " + e.TrackingDetail);
    ///             Console.WriteLine("AuthorizationId : " + e.Transaction.AuthorizationId);
    ///             Console.WriteLine("PAN : " + e.Transaction.PAN);
    ///             Console.WriteLine("TerminalId : " + e.Transaction.TerminalId);
    ///             Console.WriteLine("PaidAmount : " + e.Transaction.PaidAmount);
    ///             Console.WriteLine("ResponseCode : " + e.Transaction.ResponseCode);
    ///             Console.WriteLine("ResponseDescription : " + e.Transaction.ResponseDescription);
    ///         }
    ///         else
    ///             Console.WriteLine("Payment Result : Failed");
    ///         Console.WriteLine("\r\nPress any key to continue...");
    ///         Console.ReadKey();
    ///     }
    /// 
    ///     static void client_CardSwiped(object sender, CardSwipedEventArgs e)
    ///     {
    ///         client.SendAmount("100000", e.AuthorizationId);
    ///     }
    /// 
    ///     static void client_ErrorReceived(object sender, ErrorReceivedEventArgs e)
    ///     {
    ///         Console.WriteLine(e.ResponseDescription);
    ///         Console.WriteLine("\r\nPress any key to continue...");
    ///         Console.ReadKey();
    ///     }
    /// }
    /// </code>
    /// </example>
    public class PosClient : IPCPOS, IDisposable
    {
        #region Fields
        /// <summary>
        /// Default contents that InitializeClient writes to Telbebex.Pc2Pos.config when that file
        /// is absent. It defines the three log4net loggers and seeds MinimumAmount 1000 and
        /// AuthorizationId 000001.
        /// </summary>
        private static readonly String _InitialConfigValue = "<?xml version=\"1.0\"?>" +
                          "  <configuration>" +
                            "    <configSections>" +
                              "      <section name=\"log4net\" type=\"log4net.Config.Log4NetConfigurationSectionHandler, log4net\" />" +
                            "    </configSections>" +
                            "    <appSettings>" +
                              "      <add key=\"MinimumAmount\" value=\"1000\" />" +
                              "      <add key=\"AuthorizationId\" value=\"000001\"/>" +
                            "    </appSettings>" +
                            "    <log4net>" +
                              "      <appender name=\"DebugAppender\" type=\"log4net.Appender.RollingFileAppender\">" +
                                "        <file value=\"Log [TELBEBEX (PC to POS)]\\Debug.log\" />" +
                                "        <appendToFile value=\"true\" />" +
                                "        <rollingStyle value=\"Date\"/>" +
                                "        <maximumFileSize value=\"40000KB\" />" +
                               "       <maxSizeRollBackups value=\"2\" />" +
                                "        <staticLogFileName value=\"true\"/>" +
                               "       <encoding value=\"utf-8\"/>" +
                                "        <layout type=\"log4net.Layout.PatternLayout\">" +
                                  "          <conversionPattern value=\"[%date]%newline%message%newline%newline\" />" +
                                "        </layout>" +
                              "      </appender>" +
                              "      <logger name=\"DebugLogger\">" +
                                "        <level value=\"DEBUG\" />" +
                                "        <appender-ref ref=\"DebugAppender\" />" +
                              "      </logger>" +
                              "      <appender name=\"TxnAppender\" type=\"log4net.Appender.RollingFileAppender\">" +
                                "        <file value=\"Log [TELBEBEX (PC to POS)]\\Txn.log\" />" +
                                "        <appendToFile value=\"true\" />" +
                                "        <rollingStyle value=\"Date\"/>" +
                                "        <maximumFileSize value=\"40000KB\" />" +
                                "        <maxSizeRollBackups value=\"2\" />" +
                                "        <staticLogFileName value=\"true\"/>" +
                                "        <encoding value=\"utf-8\"/>" +
                                "        <layout type=\"log4net.Layout.PatternLayout\">" +
                                  "          <conversionPattern value=\"[%date] %newline%message%newline%newline\" />" +
                                "        </layout>" +
                              "      </appender>" +
                              "      <logger name=\"TxnLogger\">" +
                                "        <level value=\"DEBUG\" />" +
                                "        <appender-ref ref=\"TxnAppender\" />" +
                              "      </logger>" +
                              "      <appender name=\"ErrorAppender\" type=\"log4net.Appender.RollingFileAppender\">" +
                                "        <file value=\"Log [TELBEBEX (PC to POS)]\\Error.log\" />" +
                                "        <lockingModel type=\"log4net.Appender.FileAppender+MinimalLock\" />" +
                                "        <appendToFile value=\"true\" />" +
                                "        <encoding value=\"utf-8\" />" +
                                "        <maxSizeRollBackups value=\"0\" />" +
                                "        <maximumFileSize value=\"800KB\" />" +
                                "        <rollingStyle value=\"Size\" />" +
                                "        <staticLogFileName value=\"true\" />" +
                                 "        <layout type=\"log4net.Layout.PatternLayout\">" +
                                  "          <conversionPattern value=\"[%date]  %newline%message%newline\" />" +
                                "        </layout>" +
                              "      </appender>" +
                              "      <logger name=\"ErrorLogger\">" +
                                "        <level value=\"DEBUG\" />" +
                                "       <appender-ref ref=\"ErrorAppender\" />" +
                              "      </logger>" +
                            "    </log4net>" +
                          "  </configuration> ";

        /// <summary>
        /// A relative path, so the file is looked up and created in the process's current
        /// directory; GetAuthorizationId rewrites this same file on every accepted swipe.
        /// </summary>
        private static readonly string _ConfigPathValue = "Telbebex.Pc2Pos.config";
        /// <summary>
        /// Static, so it is shared by every PosClient in the process; it is passed to
        /// GetAuthorizationId as the base from which the next id is counted.
        /// </summary>
        private static int _AuthorizationId;
        /// <summary>
        /// Static; it is reset by InitializeClient whenever an instance is constructed, so the
        /// value loaded by the last constructed client applies to all of them.
        /// </summary>
        private static int _MinimumAmount;
        /// <summary>
        /// Static; SendAmount sets it according to whether the amount string contains commas.
        /// </summary>
        private static AccountType _AccountType;
        private SerialPort _Port;
        private AutoResetEvent _WaitHandle;
        /// <summary>
        /// Holds the one payment in progress. ReceiveMessage0x89 replaces it on each valid card
        /// frame, SendAmount reads it, and ReceiveMessage0x92 fills in the result.
        /// </summary>
        private TransactionParameters _Transaction;
        private string _portName;
        private int port;
        private ClientLanguage lang;
        private MediaType _MediaType;

        #endregion

        #region Properties
        /// <summary>
        /// Sets the port name. e.g. COM1
        /// </summary>
        /// <exception cref="System.Exception">
        /// "Wrong COM port" while set specified port is wrong.
        /// </exception>
        public string PortName
        {
            get
            {
                // Throws NullReferenceException when no port has been prepared yet.
                return Port.PortName;
            }
            set
            {
                try
                {
                    // Compares port names case-insensitively with those present on the machine and
                    // passes on the upper-cased name, so "com3" opens COM3.
                    if (SerialPort.GetPortNames().Any(p => p.ToUpper() == value.ToUpper()))
                    {
                        PreparePort(value.ToUpper());
                    }
                    else
                    {
                        throw new Exception(string.Format("The \"{0}\" does not exist as COM port.", value));
                    }
                }
                catch (Exception ex)
                {
                    // Both the not-found case above and any failure inside PreparePort end here,
                    // so callers always see a plain Exception whose text starts with "Wrong COM
                    // port". A null value also lands here, through ToUpper.
                    throw new Exception(string.Format("Wrong COM port. Exception : \"{0}\" ", ex.InnerException));
                }
            }
        }

        /// <summary>
        /// Gets or sets the port of client.
        /// </summary>
        private SerialPort Port
        {
            get { return _Port; }
            set { _Port = value; }
        }

        /// <summary>
        /// Gets or sets the wait handle for client
        /// </summary>
        private AutoResetEvent WaitHandle
        {
            get { return _WaitHandle; }
            set { _WaitHandle = value; }
        }

        /// <summary>
        /// Gets or sets the transaction.
        /// </summary>
        private TransactionParameters Transaction
        {
            get { return _Transaction; }
            set { _Transaction = value; }
        }

        /// <summary>
        /// Get or sets the message status
        /// </summary>
        private MessageState State { get; set; }

        /// <summary>
        /// Get or sets the language of client
        /// </summary>
        public ClientLanguage Language { get; set; }

        #endregion
        #region Events
        /// <summary>
        /// Occurs when card data is read by POS device.
        /// </summary>
        public event CardSwipedDelegate CardSwiped;

        /// <summary>
        /// Occurs when an error received during transaction.
        /// </summary>
        public event ErrorReceivedDelegate ErrorReceived;

        /// <summary>
        /// Occurs when Transaction response received completely and Battery payment processed.
        /// </summary>
        public event PosResultReceivedDelegate PosResultReceived;
        #endregion

        #region Constructor
        /// <summary>
        /// Creates a new instance of PosClient class
        /// </summary>
        public PosClient()
        {
            // Sets up logging, loads MinimumAmount and creates the wait handle before any chained
            // constructor body runs.
            InitializeClient();
        }

        /// <summary>
        /// Creates a new instance of PosClient class with specified port name
        /// </summary>
        /// <param name="portName"></param>
        public PosClient(string portName)
            : this()
        {
            // An empty or null name leaves the client without a port, so WaitForPos throws until
            // PortName is set.
            if (!String.IsNullOrEmpty(portName))
                PrepareClient(portName);
        }

        /// <summary>
        /// Creates a new instance of PosClient class with specified port name
        /// and client language
        /// </summary>
        /// <param name="portName"></param>
        /// <param name="language"></param>
        public PosClient(string portName, ClientLanguage language)
            : this(portName)
        {
            // Runs after PrepareClient has set Persian, so this argument overrides that default.
            Language = language;
        }
        #endregion

        #region Methods


        /// <summary>
        /// Starts waiting for pos device (waits for pos device to start communication process)
        /// </summary>
        /// <returns></returns>
        /// <exception cref="System.IO.IOException">Throws when Port is not specified</exception>
        public bool WaitForPos()
        {

            LogHelper.DebugLog.InfoFormat("Method : WaitForPos called.");

        // A port exists only after a successful PortName assignment, made directly or through a
        // constructor.
        if (Port == null)
            {
               LogHelper.ErrorLog.ErrorFormat("Method : WaitForPos . Error occured. message: \"{0}\"" , "There is no Port specified for client." );
                throw new IOException(string.Format("There is no Port specified for client."));
            }

            try
            {
                // Opening a port that is already open throws, hence the check; calling WaitForPos
                // again keeps the port and only resets State.
                if (!Port.IsOpen)
                    Port.Open();
                // Resets the state machine so that the next multi-byte frame is parsed as a card
                // frame, even if a previous payment stopped midway.
                State = MessageState.Msg0x89;

                // True means only that the port is open; no data has been exchanged with the
                // device yet.
                return Port.IsOpen;
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog.ErrorFormat("Method : WaitForPos Error occured. message: Cannot Open \"{0}\" port. Exception: \"{1}\"", Port.PortName, ex.InnerException);
                // Open failures are logged and reported as false instead of being thrown.
                return false;
            }
        }

       /// <summary>
        /// Sends amount to the POS device.
        /// Amount parameter is in Rial
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="authorizationId"></param>
        /// <returns>Returns true if transaction is successfuly sent to pos device</returns>
        public bool SendAmount(string amount, string authorizationId)
        {
            // Precondition: a card frame must already have been handled, because Transaction is
            // created only in ReceiveMessage0x89 and is read here, before the try.
            LogHelper.DebugLog.InfoFormat("Method : SendAmount Before Call -  Txn Guid: \"{0}\",{1}amount: \"{2}\",{3}authorizationId : \"{4}\""
                    , Transaction.TransactionUniqueId, Environment.NewLine, amount, Environment.NewLine, authorizationId);

         try
            {
                // Pads the caller's id to six digits before comparing, so "42" matches a
                // transaction id of "000042".
                authorizationId = authorizationId.PadLeft(6, '0');
                // A mismatch raises ErrorReceived with code "01" and sends nothing to the device.
                if (authorizationId != Transaction.AuthorizationId)
                {
                    ErrorReceived(this, new ErrorReceivedEventArgs("01", Common.GetResponseMessage(Language, "01", _MinimumAmount)));
                    LogHelper.TxnLog.ErrorFormat("Method : SendAmount (ErrorReceived)- amount: \"{0}\",{1}authorizationId : \"{2}\",{3}Transaction.AuthorizationId : \"{4}\",{5}ResponseCode : \"{6}\",{7}ResponseMsg : \"{8}\""
                        ,amount ,Environment.NewLine ,authorizationId ,Environment.NewLine ,Transaction.AuthorizationId ,Environment.NewLine ,"01" ,Environment.NewLine ,Common.GetResponseMessage(Language, "01", _MinimumAmount) );
                    return false;
                }

                // An empty or null amount raises code "02". No other format check happens here;
                // the digits go straight to Utility.StringToBCD.
                if (string.IsNullOrEmpty(amount))
                {
                    ErrorReceived(this, new ErrorReceivedEventArgs("02", Common.GetResponseMessage(Language, "02", _MinimumAmount)));
                    LogHelper.TxnLog.ErrorFormat("Method : SendAmount amount is null");
                    return false;
                }

                // A single amount means Single; "20000,30000,50000" splits into three parts and
                // means Share.
                if (amount.Split(',').Length == 1)
                    _AccountType = AccountType.Single;
                else
                    _AccountType = AccountType.Share;

                // Stored before sending so that ReceiveMessage0x92 can compare the paid amount
                // with the last comma-separated part.
                Transaction.ReqAmount = amount;

                SendMessage0x91(amount, authorizationId);
                // Set only after the frame has been built and written, so the device's ACK and
                // then its result frame are routed to the result handling. If building the frame
                // throws, State stays at Msg0x91.
                State = MessageState.Msg0x92;

                LogHelper.TxnLog.InfoFormat("Method : SendAmount . Amount \"{0}\" Sent",amount);
                LogHelper.DebugLog.InfoFormat("Method : SendAmount After Call - amount: \"{0}\" - authorizationId : \"{1}\" - ReqAmount : \"{2}\""
                                                , amount, authorizationId , Transaction.ReqAmount);

                return true;
            }
            catch (Exception ex)
            {
                // Any exception raised while building the frame ends here.
                LogHelper.ErrorLog.ErrorFormat("Error occured in \"SendAmount\" method (catch).  Txn Guid: \"{0}\",{1}message: \"{2}\"" , Transaction.TransactionUniqueId , Environment.NewLine, ex.InnerException);
                return false;
            }
            
        }

        /// <summary>
        /// For Share payment purpose
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="authorizationId"></param>
        /// <returns></returns>
        public bool SendAmount(List<string> amount, string authorizationId)
        {
            // Joins the parts with commas so that the string overload sees the same format;
            // [20000, 30000, 50000] becomes "20000,30000,50000". A null list becomes null and ends
            // as code "02".
            var multiAmount = amount != null ? string.Join(",", amount.ToArray()) : null;

            // Only lists with two or more parts are checked; a single part goes straight through.
            if (amount != null && amount.Count > 1)
            {
                try
                {
                    int sum = 0;
                    amount.ForEach(x => sum += Int32.Parse(x));

                    // The last entry must be the total of the others. For example, 20000 + 30000 +
                    // 50000 = 100000, and 100000 / 2 = 50000, which equals the last entry.
                    if (sum / 2 != Int32.Parse(amount[amount.Count - 1]))
                    {
                        // Shows a message box instead of raising ErrorReceived, and nothing is
                        // sent to the device.
                        MessageBox.Show("Sum value is wrong");
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.ErrorLog.InfoFormat("Method : SendAmount, amount: \"{0}\" Exception :  \"{1}\"", multiAmount , ex.InnerException);
                    // Non-numeric or out-of-range parts make Int32.Parse throw; the failure is
                    // logged and shown in a message box.
                    MessageBox.Show("Wrong Values for amounts");
                    return false;
                }

            }
            return SendAmount(multiAmount, authorizationId);
        }

        /// <summary>
        /// Configures logging, reads the minimum amount and creates the wait handle.
        /// </summary>
        private void InitializeClient()
        {
            // Runs once per process: after log4net's repository is configured, later instances
            // skip the file work entirely.
            if (!LogManager.GetRepository().Configured)
            {
                FileInfo configFile = new FileInfo(_ConfigPathValue);
                // Writes the default content only when the file is missing, so edits to an
                // existing file are kept.
                if (!configFile.Exists)
                {
                    using (StreamWriter writer = new StreamWriter(_ConfigPathValue, false, Encoding.UTF8))
                    {
                        writer.Write(_InitialConfigValue);
                    }
                }

                // Guards against the write above not producing the file; the resulting
                // FileLoadException escapes the constructor.
                if (!File.Exists(_ConfigPathValue))
                    throw new FileLoadException(string.Format("The configuration file {0} does not exist", configFile));

                // Loads the log4net section from the file written or found above.
                XmlConfigurator.Configure(configFile);
            }

            // Starts from 1000 and keeps it when the key is absent or not an integer.
            // ConfigurationManager reads the host application's own configuration, which is a
            // separate source from Telbebex.Pc2Pos.config.
            _MinimumAmount = 1000;
            int minimumAmount;
            if (ConfigurationManager.AppSettings["MinimumAmount"] != null
                && int.TryParse(ConfigurationManager.AppSettings["MinimumAmount"], out minimumAmount))
                _MinimumAmount = minimumAmount;

            // Created only once per instance, unsignalled.
            if (WaitHandle == null)
                WaitHandle = new AutoResetEvent(false);
        }

        /// <summary>
        /// Sets the port and the default language of client.
        /// </summary>
        /// <param name="portName"></param>
        private void PrepareClient(string portName)
        {
            // Assigns through the property so the name is validated and the port built; an invalid
            // name throws out of the constructor.
            PortName = portName;
            // Persian is the default; the two-argument constructor replaces it afterwards.
            Language = ClientLanguage.Persian;
        }

        /// <summary>
        /// Creates and configures the serial port of client.
        /// </summary>
        /// <param name="portName"></param>
        private void PreparePort(string portName)
        {
            // Closes and disposes any existing port before replacing it, so changing PortName
            // releases the previous COM port.
            if (Port != null)
            {
                if (Port.IsOpen)
                    Port.Close();
                Port.Dispose();
                Port = null;
                GC.Collect();
            }

            // Configures the link at 19200 baud, no parity and one stop bit, with the SerialPort
            // defaults for data bits and handshake.
            Port = new SerialPort();
            Port.PortName = portName;
            Port.BaudRate = 19200;
            // A threshold of 1 raises DataReceived as soon as one byte arrives;
            // DataReceivedHandler then waits 300 ms to collect the rest of the frame.
            Port.ReceivedBytesThreshold = 1;
            Port.Parity = Parity.None;
            Port.StopBits = StopBits.One;
            // Reads and writes give up after 3 seconds with a TimeoutException, which the write
            // paths catch and log.
            Port.ReadTimeout = 3000;
            Port.WriteTimeout = 3000;
            // DTR and RTS are asserted while the port is open.
            Port.DtrEnable = true;
            Port.RtsEnable = true;
            Port.Disposed += new EventHandler(Port_Disposed);
            // Each prepared port routes its received bytes to DataReceivedHandler.
            Port.DataReceived += new SerialDataReceivedEventHandler(Port_DataReceived);

            LogHelper.DebugLog.ErrorFormat("Method : PreparePort After call - Port: \"{0}\" - BaudRate : \"{1}\"", Port.PortName, Port.BaudRate);
        }

        /// <summary>
        /// Handles the card data message sent by pos device.
        /// </summary>
        /// <param name="msg"></param>
        private void ReceiveMessage0x89(byte[] msg)
        {
            LogHelper.TxnLog.InfoFormat("Message0x89 Received");
            LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x89 Before Call - msg: \"{0}\"", Utility.hexString(msg));

            // An invalid frame is answered with NAK and State stays Msg0x89, so the device's next
            // frame is again parsed as a card frame.
            bool isValid = Common.ValidateMessage(MessageState.Msg0x89, msg);
            LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x89 ValidateMessage: \"{0}\"", isValid);

            if (!isValid)
            {
                LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x89 Card Swiped, Validate Result: false.{0} RawMsg: \"{1}\"", Environment.NewLine, Utility.hexString(msg));
                SendMsg(MessageState.MsgNak);
                return;
            }

            string pan = Common.GetPAN(MessageState.Msg0x89, msg);
            string terminalId = Common.GetTerminalID(MessageState.Msg0x89, msg);
            LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x89 pan size: \"{0}\"", pan.Length);

            // A PAN shorter than 16 characters is refused with NAK without creating a transaction;
            // this includes the empty string GetPAN returns on failure.
            if (pan.Length < 16)
            {
                LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x89 Card Swiped, PAN is lower than 16 digits.{0} RawMsg: \"{1}\"", Environment.NewLine, Utility.hexString(msg));
                SendMsg(MessageState.MsgNak);
                return;
            }

            // ACK is sent and State set to Msg0x91 before CardSwiped is raised, so further
            // multi-byte frames are ignored until SendAmount moves the state on.
            SendMsg(MessageState.MsgAck);
            State = MessageState.Msg0x91;
            // Each accepted swipe gets a new transaction and uses up a new authorization id, which
            // GetAuthorizationId persists to the config file; a returned 7 becomes "000007". The
            // previous transaction object is replaced.
            Transaction = new TransactionParameters(Common.GetAuthorizationId(_ConfigPathValue, _AuthorizationId).ToString().PadLeft(6, '0'))
            {
                PAN = pan,
                TerminalId = terminalId
            };

            // Without a CardSwiped subscriber the transaction still exists, but no caller receives
            // its authorization id.
            if (CardSwiped != null)
            {
                LogHelper.TxnLog.InfoFormat("Card Swiped, Txn Guid: \"{0}\",{1}PAN: \"{2}\",{3}AuthorizationId: \"{4}\", TerminalID: \"{6}\".",
                    Transaction.TransactionUniqueId, Environment.NewLine, Utility.GetMasked(pan), Environment.NewLine,
                    Transaction.AuthorizationId, Environment.NewLine, Transaction.TerminalId);
                Debug.WriteLine("ThreadID 89 1: " + Thread.CurrentThread.ManagedThreadId);
                // SerialId is empty because the card frame is not parsed for it.
                CardSwiped(this, new CardSwipedEventArgs(pan, terminalId, string.Empty, Transaction.AuthorizationId));
            }
        }

        /// <summary>
        /// Sends the amount message to pos device.
        /// For share payment the last amount is the total and the others are the share amounts.
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="authorizationId"></param>
        private void SendMessage0x91(string amount, string authorizationId)
        {
            LogHelper.DebugLog.InfoFormat("Method : SendMessage0x91 Before Call - Txn Guid: \"{0}\",{1}amount: \"{2}\" ,{3}authorizationId : \"{4}\"",
                Transaction.TransactionUniqueId, Environment.NewLine, amount, Environment.NewLine, authorizationId);

            // The last comma-separated part is always the total; any earlier parts are share
            // amounts.
            string[] amounts = amount.Split(',');
            bool isShare = amounts.Length > 1;

            // A single amount uses a 44-byte frame; shares use a 124-byte frame.
            byte[] message = new byte[isShare ? 124 : 44];
            // Byte 0 is 0x02, bytes 1–2 come from Utility.StringToBCD("39", true, 2), byte 3 is
            // the 0x91 type and bytes 4–7 are fixed values.
            message[0] = 0x02;
            Array.Copy(Utility.StringToBCD("39", true, 2), 0, message, 1, 2);
            message[3] = 0x91;
            message[4] = 0x00;
            message[5] = 0x03;
            message[6] = 0x04;
            message[7] = 0x02;
            // The six-character authorization id goes to bytes 35–40. Array.Copy throws if the id
            // has fewer than six characters, and only the first six are sent if it has more.
            Array.Copy(Encoding.ASCII.GetBytes(authorizationId), 0, message, 35, 6);

            if (!isShare)
            {
                // Single amount: the 8 bytes from Utility.StringToBCD go to bytes 8–15, and 0x03
                // goes to byte 42; bytes 16–34 and 41 stay zero.
                Array.Copy(Utility.StringToBCD(amount, true, 8), 0, message, 8, 8);
                message[42] = 0x03;
            }
            else
            {
                // Shares: the total goes to bytes 8–15, and share i takes bytes 42 + 8i to 49 +
                // 8i. At most 10 shares fit before the 0x03 at byte 122; any further parts are not
                // sent.
                Array.Copy(Utility.StringToBCD(amounts[amounts.Length - 1], true, 8), 0, message, 8, 8);
                for (int i = 0; i < amounts.Length - 1 && i < 10; i++)
                    Array.Copy(Utility.StringToBCD(amounts[i], true, 8), 0, message, 42 + i * 8, 8);
                message[122] = 0x03;
            }

            // The LRC covers bytes 1 through Length-2, that is, everything after the leading 0x02
            // up to and including the 0x03. For a 44-byte frame that is bytes 1–42, and the result
            // goes into byte 43.
            byte[] lrcData = new byte[message.Length - 2];
            Array.Copy(message, 1, lrcData, 0, lrcData.Length);
            message[message.Length - 1] = Utility.GetLRC(lrcData);

            try
            {
                // Write failures, including the 3-second timeout, are logged and not rethrown.
                Port.Write(message, 0, message.Length);
                LogHelper.DebugLog.InfoFormat("Method : SendMessage0x91 After Call - TxtGuid: \"{0}\", {1}AuthId: \"{2}\", {3}message: \"{4}\"",
                    Transaction.TransactionUniqueId, Environment.NewLine, Transaction.AuthorizationId, Environment.NewLine, Utility.hexString(message));
                LogHelper.TxnLog.InfoFormat("Message0x91 Sent.Txn Guid: \"{0}\",{1}amount: \"{2}\"", Transaction.TransactionUniqueId, Environment.NewLine, amount);
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog.ErrorFormat("Method : SendMessage0x91 : Error occured in Writing port. Txn Guid: \"{0}\",{1}message: \"{2}\"", Transaction.TransactionUniqueId, Environment.NewLine, ex.InnerException);
            }
        }

        /// <summary>
        /// Handles the transaction result message sent by pos device.
        /// </summary>
        /// <param name="msg"></param>
        private void ReceiveMessage0x92(byte[] msg)
        {
            LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x92 Before Call - msg: \"{0}\"", Utility.hexString(msg));

            // An invalid frame gets NAK and State stays Msg0x92, so a resent frame is handled here
            // again.
            bool isValid = Common.ValidateMessage(MessageState.Msg0x92, msg);
            LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x92 . ValidateMessage : \"{0}\"", isValid);

            if (!isValid)
            {
                SendMsg(MessageState.MsgNak);
                LogHelper.DebugLog.InfoFormat("Message0x92 MsgNak.  Txn Guid: \"{0}\",{1}Unvalid Msg problem : \"{2}\"", Transaction.TransactionUniqueId, Environment.NewLine, Utility.hexString(msg));
                return;
            }

            string pan = Common.GetPAN(MessageState.Msg0x92, msg);
            LogHelper.DebugLog.InfoFormat("Method : ReceiveMessage0x92 . pan Size : \"{0}\"", pan.Length);
            string traceNumber = Common.GetTraceNumber(msg);
            string paidAmount = Common.GetAuthAmount(msg);
            string terminalId = Common.GetTerminalID(msg);
            string serialId = Common.GetSerialId(msg);

            // Relies on Transaction.ReqAmount having been set by SendAmount; its last
            // comma-separated part is the requested total.
            string[] reqAmounts = Transaction.ReqAmount.Split(',');
            string responseCode;
            // If the paid amount is present and differs as text from the requested total, code
            // "92" replaces the device's code. With a requested "50000", a paid "50000" keeps the
            // device code, while a paid "45000" yields "92".
            if (!string.IsNullOrEmpty(paidAmount) && paidAmount != reqAmounts[reqAmounts.Length - 1])
                responseCode = "92";
            else
                responseCode = Common.GetResponseCode(msg);
            string responseMessage = Common.GetResponseMessage(Language, responseCode, _MinimumAmount);

            // The PAN check comes after the response has been worked out, but a short PAN still
            // ends with NAK, no transaction update and no result event.
            if (pan.Length < 16)
            {
                SendMsg(MessageState.MsgNak);
                LogHelper.DebugLog.InfoFormat("Message0x92 MsgNak.  Txn Guid: \"{0}\",{1}pan Size problem : \"{2}\"", Transaction.TransactionUniqueId, Environment.NewLine, pan.Length);
                return;
            }

            // State becomes MsgEOT before the result event, so DataReceivedHandler does not report
            // the device's closing EOT byte as a cancel.
            SendMsg(MessageState.MsgAck);
            State = MessageState.MsgEOT;

            Transaction.PaidAmount = paidAmount;
            Transaction.PAN = pan;
            Transaction.ResponseCode = responseCode;
            Transaction.ResponseDescription = responseMessage;
            Transaction.TraceNumber = traceNumber;
            Transaction.SerialId = serialId;
            Transaction.TerminalId = terminalId;
            // Uses the time the transaction was created at the swipe, not the arrival time of this
            // frame; "hh" gives the hour on a 12-hour clock.
            Transaction.TxnDate = Transaction.CreatedDateTime.ToString("yyyy/MM/dd hh:mm:ss");

            bool result = false;
            int code;
            // Only a numeric code equal to zero counts as success. "00" gives true, "05" and "92"
            // give false, and letter codes such as "Q6" fail to parse and give false.
            if (int.TryParse(responseCode, out code))
                result = code == 0;

            LogHelper.DebugLog.InfoFormat("ReceiveMessage0x92 After Call, Txn Guid: \"{0}\",{1}PAN: \"{2}\",{3}AuthorizationId: \"{4}\"{5}RawData: \"{6}\"",
                Transaction.TransactionUniqueId, Environment.NewLine, Utility.GetMasked(pan), Environment.NewLine,
                Transaction.AuthorizationId, Environment.NewLine, Utility.hexString(msg));

            if (PosResultReceived != null)
                PosResultReceived(this, new PosResultEventArgs(result, Transaction));

            LogHelper.TxnLog.InfoFormat("Message0x92 Received. Txn Guid: \"{0}\",{1}message : \"{2}\",{3}PaidAmount: \"{4}\",{5}PAN: \"{6}\",{7}ResponseCode: \"{8}\",{9}ResponseMsg: \"{10}\",{11}TraceNumber: \"{12}\",{13}SerialId: \"{14}\",{15}TerminalId: \"{16}\"",
                Transaction.TransactionUniqueId, Environment.NewLine,
                Utility.hexString(msg), Environment.NewLine,
                Transaction.PaidAmount, Environment.NewLine,
                Utility.GetMasked(pan), Environment.NewLine,
                responseCode, Environment.NewLine,
                responseMessage, Environment.NewLine,
                Transaction.TraceNumber, Environment.NewLine,
                Transaction.SerialId, Environment.NewLine,
                Transaction.TerminalId);
        }

        /// <summary>
        /// Sends a single control byte (ACK, EOT or NAK) to pos device.
        /// </summary>
        /// <param name="messageState"></param>
        private void SendMsg(MessageState messageState)
        {
            byte[] msg;
            // Maps the three control states to their single bytes; any other state sends one zero
            // byte.
            switch (messageState)
            {
                case MessageState.MsgAck:
                    msg = new byte[] { 0x06 };
                    break;
                case MessageState.MsgEOT:
                    msg = new byte[] { 0x04 };
                    break;
                case MessageState.MsgNak:
                    msg = new byte[] { 0x15 };
                    break;
                default:
                    msg = new byte[1];
                    break;
            }

            try
            {
                // Failures are logged and not rethrown; callers change State whether or not the
                // byte was sent.
                Port.Write(msg, 0, msg.Length);
                LogHelper.DebugLog.InfoFormat("Method : SendMsg After Call - msg: \"{0}\"", Utility.hexString(msg));
            }
            catch (Exception ex)
            {
                LogHelper.ErrorLog.ErrorFormat("Method : SendMsg : Error occured.  msg: \"{0}\",{1}, message: \"{2}\"", Utility.hexString(msg), Environment.NewLine, ex.InnerException);
            }
        }

        /// <summary>
        /// Runs on the thread SerialPort uses to raise DataReceived, so CardSwiped,
        /// PosResultReceived and ErrorReceived raised from the handler run on that thread too.
        /// </summary>
        private void Port_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            DataReceivedHandler();
        }

        /// <summary>
        /// Reads the received data from port and processes it according to the current state.
        /// </summary>
        public void DataReceivedHandler()
        {
            int bytesRead = 0;
            // Reads at most 500 bytes per call; if more are waiting, Port.Read rejects the count
            // and the catch reports code "96".
            byte[] buffer = new byte[500];
            Debug.WriteLine("ThreadID1: " + Thread.CurrentThread.ManagedThreadId);
            // Waits 300 ms so the rest of a frame can arrive after the first byte triggers the
            // event. A frame still arriving after that is read in two pieces, neither of which
            // passes the fixed-length checks.
            Thread.Sleep(300);

            try
            {
                // Reads only what is already buffered; an empty read is routed by State like any
                // other frame and fails validation there.
                if (Port.IsOpen)
                    bytesRead = Port.Read(buffer, 0, Port.BytesToRead);
                else
                {
                    // A closed port is reported as code "96", and only when ErrorReceived has a
                    // subscriber.
                    if (ErrorReceived != null)
                    {
                        ErrorReceived(this, new ErrorReceivedEventArgs("96", Common.GetResponseMessage(Language, "96", _MinimumAmount)));
                        if (Transaction != null)
                            LogHelper.TxnLog.InfoFormat("Method : DataReceivedHandler(ErrorReceived). TxtGuid: \"{0}\", AuthId: \"{1}\",  ResponseCode: \"{2}\",  ResponseMsg: \"{3}\"",
                                Transaction.TransactionUniqueId, Transaction.AuthorizationId, "96", Common.GetResponseMessage(Language, "96", _MinimumAmount));
                    }
                    return;
                }

                byte[] msg = new byte[bytesRead];
                Array.Copy(buffer, msg, bytesRead);
                LogHelper.DebugLog.InfoFormat("Method : DataReceivedHandler.{0}RawMsg: \"{1}\"", Environment.NewLine, Utility.hexString(msg));

                // A single byte is treated as a control byte.
                if (msg.Length == 1)
                {
                    switch ((MessageState)msg[0])
                    {
                        case MessageState.MsgAck:
                            // ACK during Msg0x92 confirms the amount frame and is only logged.
                            if (State == MessageState.Msg0x92)
                            {
                                if (Transaction != null)
                                    LogHelper.TxnLog.InfoFormat("Message91 Ack Received. TxtGuid: \"{0}\",{1}AuthId: \"{2}\"", Transaction.TransactionUniqueId, Environment.NewLine, Transaction.AuthorizationId);
                                return;
                            }
                            // ACK in any other state, and every NAK, fall through to the state
                            // switch. In Msg0x89 or Msg0x92 the one byte goes to the frame
                            // handler, fails validation and is answered with NAK; in other states
                            // nothing happens.
                            break;
                        case MessageState.MsgNak:
                            break;
                        case MessageState.MsgEOT:
                            // EOT before the result has been handled is reported as code "98".
                            // After a result, State is MsgEOT and EOT is ignored.
                            if (State != MessageState.MsgEOT && ErrorReceived != null)
                            {
                                ErrorReceived(this, new ErrorReceivedEventArgs("98", Common.GetResponseMessage(Language, "98", _MinimumAmount)));
                                if (Transaction != null)
                                    LogHelper.TxnLog.InfoFormat("DataReceived(MessageState.MsgEOT , State: Msg0x91) , Txn Guid: \"{0}\",{1}Response Code: \"{2}\",{3}ResponseMsg: \"{4}\"",
                                        Transaction.TransactionUniqueId, Environment.NewLine, "98", Environment.NewLine, Common.GetResponseMessage(Language, "98", _MinimumAmount));
                            }
                            return;
                        // Other single bytes are ignored.
                        default:
                            return;
                    }
                }

                // Multi-byte data in Msg0x91 or MsgEOT is dropped; only the card and result states
                // parse frames.
                switch (State)
                {
                    case MessageState.Msg0x89:
                        ReceiveMessage0x89(msg);
                        break;
                    case MessageState.Msg0x92:
                        ReceiveMessage0x92(msg);
                        break;
                }
            }
            catch (Exception)
            {
                // Any exception from reading, from the handlers or from the host's own CardSwiped
                // or PosResultReceived handlers is reported here as code "96".
                if (ErrorReceived != null)
                {
                    ErrorReceived(this, new ErrorReceivedEventArgs("96", Common.GetResponseMessage(Language, "96", _MinimumAmount)));
                    if (Transaction != null)
                        LogHelper.TxnLog.InfoFormat("Method : DataReceivedHandler(ErrorReceived). TxtGuid: \"{0}\", AuthId: \"{1}\",  ResponseCode: \"{2}\",  ResponseMsg: \"{3}\"",
                            Transaction.TransactionUniqueId, Transaction.AuthorizationId, "96", Common.GetResponseMessage(Language, "96", _MinimumAmount));
                }
            }
        }

        /// <summary>
        /// Subscribed in PreparePort; it takes no action.
        /// </summary>
        private void Port_Disposed(object sender, EventArgs e)
        {
        }

        #endregion

        #region IDisposable Members

        public void Dispose()
        {
            // Needs a prepared port; a client built without a port name has none to close.
            if (Port.IsOpen) Port.Close();
            Port.Dispose();
        }

        #endregion
    }
}
