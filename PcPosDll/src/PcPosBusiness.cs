/*
 * Drives a card terminal over LAN or a serial port by filling a shared PcPosCommand and running
 * one exchange at a time. Property setters and the Set methods stage request fields in the
 * command's SaleDetailes. Each operation follows the same steps: check and set a busy flag, create
 * a new cancellation source, choose message type, processing code and callback, connect, send the
 * request, reset the bitmap, then clear the flag. Sync methods clear the command's callbacks and
 * return the result, while async methods run inside Job.Run and report through events. A
 * background card-reading loop coordinates with async sales through static flags and an
 * AutoResetEvent shared by every instance, and failures are written to the console and to a log
 * file under roaming AppData.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Resources;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Microsoft.Win32.SafeHandles;
using PcPos.Properties;

namespace PcPosDll
{
    /// <summary>
    /// Dispose must be called to stop the card-info loop and release the command and stream. Every
    /// public operation on one instance works on the same command object, so its request fields and
    /// callbacks carry over from one call to the next unless that call overwrites them.
    /// </summary>
    public class PcPosBusiness : IDisposable
    {
        /// <summary>
        /// Each operation replaces this with a new source before it connects, so
        /// AbortPcPosOperation cancels only the most recent exchange. It stays null until the first
        /// operation runs, and Dispose disposes whichever source is current.
        /// </summary>
        private JobCancellationTokenSource _cancelTransaction;
        /// <summary>
        /// Loaded once, for the culture that is current when the class is first used. Every
        /// validation message thrown by the setters and Set methods is looked up here by key, and a
        /// later culture change does not reload it.
        /// </summary>
        private static readonly ResourceSet ResourceSet = Resources.ResourceManager.GetResourceSet(CultureInfo.CurrentCulture, true, true);
        /// <summary>
        /// Holds the connection settings, the staged request fields and the callback slots. Every
        /// property and operation in this class reads or writes it, so all operations of one
        /// instance share a single set of request fields.
        /// </summary>
        private readonly PcPosCommand _posCommand;
        /// <summary>
        /// Every transaction and log operation sets this to true before connecting and clears it on
        /// every exit path, including exceptions. The Set methods refuse to change fields while it
        /// is true, and card-info reads report status 6 instead of starting.
        /// </summary>
        private bool _isInProgress;
        /// <summary>
        /// Passed unchanged to ConnectToPos by every operation, and null until PcPosRetryTimeOut is
        /// set.
        /// </summary>
        private int[] _connectionTimeOut;
        /// <summary>
        /// Response timeouts in milliseconds, used by the async operations, the card-info reads and
        /// the log requests, and summed by StarGettingCardInfo to size its wait. The sync
        /// transaction methods use a fixed array instead. Null until PcPosResponseTimeout is set.
        /// </summary>
        private int[] _responseTimeOut;
        /// <summary>
        /// Full path of the log file. Every catch block appends to it through File.AppendText,
        /// which creates the file on first use.
        /// </summary>
        private readonly string _logPath;
        public static string PcPosDllVersion
        {
            // Reads the version of the assembly that contains this class on every call, formatted
            // as four dot-separated numbers.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }
        /// <summary>
        /// The async sale, card-info and log operations store the stream of a successful connection
        /// here; the sync transaction methods leave it unchanged. Dispose disposes whatever stream
        /// it holds.
        /// </summary>
        public Stream ConnectionStream { get; set; }

        private static bool CheckIpValid(string pIp)
        {
            // Null and empty strings are rejected before parsing. Any other text is valid exactly
            // when IPAddress.TryParse accepts it, so IPv6 text passes as well. The parsed address
            // is discarded and only the text is kept.
            return !string.IsNullOrEmpty(pIp) && IPAddress.TryParse(pIp, out var addr);
        }

        /// <summary>
        /// Counts the entries that parse as an int and are not zero; non-numeric or out-of-range
        /// text is skipped rather than counted. For the entries "0", "5", "x", "-2" the result is
        /// 2, because "-2" parses and is not zero.
        /// </summary>
        private int NonZeroValue(IEnumerable<string> multiMerchantValue)
        {
            var nonZeroSlave = 0;

            foreach (var i in multiMerchantValue)
            {
                if (int.TryParse(i, out var value))
                {
                    if (value != 0)
                    {
                        nonZeroSlave++;
                    }
                }
            }

            return nonZeroSlave;
        }

        /// <summary>
        /// Log entries are appended to Belrotor\PcPos\Log\PcPosDllLog.Dat under the user's roaming
        /// AppData, and the folder is created if it is missing. The message version starts at "000"
        /// until a serial number is set.
        /// </summary>
        public PcPosBusiness()
        {
            // Publishes roaming AppData as this AppDomain's DataDirectory value, so any path that
            // uses the DataDirectory token resolves there.
            AppDomain.CurrentDomain.SetData("DataDirectory", Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
            // The log file sits at a fixed relative folder under roaming AppData. The "\..\"
            // suffix used below makes Directory.Exists and CreateDirectory work on that folder
            // rather than on the file name.
            _logPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\Sadad\PcPos\Log\PcPosDllLog.Dat";
            if (!Directory.Exists(_logPath + @"\..\"))
            {
                Directory.CreateDirectory(_logPath + @"\..\");
            }
            // The command starts on the plain frame version. PcPosSerialNo switches it to the
            // encrypted version once a non-empty serial number is given.
            _posCommand = new PcPosCommand { PcPosMessageVersion = FrameVersion.Sadad };
        }

        #region IDisposable

        /// <summary>
        /// StopGettingCardInfo ends the card-info loop and itself calls AbortPcPosOperation, and a
        /// second abort follows. Cancellation is therefore requested before the token source, the
        /// command and the connection stream are disposed, in that order.
        /// </summary>
        public void Dispose()
        {
            StopGettingCardInfo();
            AbortPcPosOperation();
            // Null-conditional calls let Dispose run even when no operation ever created a source
            // or stored a stream.
            _cancelTransaction?.Dispose();
            _posCommand?.Dispose();
            ConnectionStream?.Dispose();
        }

        #endregion

        #region Public

        #region Callbacks

        /// <summary>
        /// Raised here with status 6 when a sale is refused because another operation is busy, and
        /// with status 5 when an async sale or an async log request throws. The async sale and
        /// card-info paths also hand it to the command, which can then raise the terminal's real
        /// result.
        /// </summary>
        public event EventHandler<PosResult> OnSaleResult;

        /// <summary>
        /// Raised here with status 6 or 5 in the busy and exception paths of
        /// AsyncBillPaymentTransaction, and handed to the command as that operation's result
        /// callback.
        /// </summary>
        public event EventHandler<PosResult> OnBillPaymentResult;

        /// <summary>
        /// Serves the processing code "240000" operations in the same way: raised here for busy and
        /// exception, and handed to the command for the real result.
        /// </summary>
        public event EventHandler<PosResult> OnInquiriedIdentifiedSaleResult;

        /// <summary>
        /// Serves the processing code "270000" operations in the same way as the other result
        /// events.
        /// </summary>
        public event EventHandler<PosResult> OnOrganizationInquiriedIdentifiedSaleResult;

        /// <summary>
        /// StarGettingCardInfo requires a subscriber. The command receives it for card-read
        /// results, and AsyncCardInfo raises it directly when busy or when an exception occurs.
        /// </summary>
        public event EventHandler<PosCardInfoResult> OnCardInfoResult;

        /// <summary>
        /// Only AsyncLastTransactions hands this to the command, and it also raises it directly
        /// with status 6 when busy. The sync log request clears the command's slot, so it raises
        /// nothing there.
        /// </summary>
        public event EventHandler<PosLogsResult> OnLogResult;

        #endregion

        #region Properties

        public virtual string PcPosPsP { get; set; }

        public virtual string PcPosIp
        {
            get { return _posCommand.Ip; }
            set
            {
                // The address is validated before it is assigned, so an invalid address throws and
                // leaves the previous Ip in place.
                if (!CheckIpValid(value))
                {
                    throw new PcPosBadInputException(ResourceSet.GetString("InvalidIPException"));
                }

                _posCommand.Ip = value;
            }
        }

        /// <summary>
        /// The port is stored as given, without a range check. Only Lan mode uses it, when the
        /// endpoint is built.
        /// </summary>
        public virtual int PcPosPort
        {
            get { return _posCommand.Port; }

            set { _posCommand.Port = value; }
        }

        public virtual string PcPosSerialNo
        {
            get { return _posCommand.PosSerialNo; }

            set
            {
                try
                {
                    // Null and empty values take the else branch, which clears the serial number
                    // and falls back to the plain frame version.
                    if (!string.IsNullOrEmpty(value))
                    {
                        if (value.Length == 0)
                        {
                            _posCommand.PcPosMessageVersion = FrameVersion.Sadad;
                            _posCommand.P3500.PcPosMessageVersion = FrameVersion.Sadad;
                            _posCommand.PosSerialNo = "";
                        }
                        else
                        {
                            // The value is lowercased and padded with spaces to 16 characters, so
                            // "AB12" becomes "ab12" followed by 12 spaces. Longer values are kept
                            // whole because PadRight never truncates. The serial number is stored
                            // before the command and its P3500 part switch to the encrypted frame
                            // version.
                            _posCommand.PosSerialNo = value.ToLower().PadRight(16, ' ');
                            _posCommand.PcPosMessageVersion = FrameVersion.SadadEncryption;
                            _posCommand.P3500.PcPosMessageVersion = FrameVersion.SadadEncryption;
                        }
                    }
                    else
                    {
                        _posCommand.PcPosMessageVersion = FrameVersion.Sadad;
                        _posCommand.P3500.PcPosMessageVersion = FrameVersion.Sadad;
                        _posCommand.PosSerialNo = "";
                    }
                }
                catch (Exception ex)
                {
                    // Any failure resets both frame versions and the serial number to the plain
                    // state. The exception is logged and not rethrown, so this setter never fails
                    // to its caller.
                    _posCommand.PcPosMessageVersion = FrameVersion.Sadad;
                    _posCommand.P3500.PcPosMessageVersion = FrameVersion.Sadad;
                    _posCommand.PosSerialNo = "";
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }
            }

        }

        /// <summary>
        /// The array is returned and accepted by reference, so later changes the caller makes to
        /// its elements are seen by the next connection.
        /// </summary>
        public virtual int[] PcPosRetryTimeOut
        {
            get { return _connectionTimeOut; }

            set { _connectionTimeOut = value; }
        }

        public virtual int[] PcPosResponseTimeout
        {
            // The same array is read by the async operations and the card reads, and summed by
            // StarGettingCardInfo.
            get { return _responseTimeOut; }

            set { _responseTimeOut = value; }
        }

        public virtual string Pc2PosAmount
        {
            // Trailing NUL characters are stripped on read, so an amount held in a NUL-filled
            // buffer reads back as its digits only.
            get { return _posCommand.SaleDetailes.Amount.TrimEnd(new[] { '\0' }); }

            set
            {
                try
                {
                    // The checks run in this order: longer than 12 characters, empty, not
                    // parseable as a long, not positive. "000150" passes because it parses as 150,
                    // and it is stored unchanged with its leading zeros. "-5" and "0" fail as not
                    // positive, and "12a" fails the parse.
                    if ((value.Length > 12))
                    {
                        throw new PcPosBadInputException(ResourceSet.GetString("BigAmountException"));
                    }

                    if (string.IsNullOrEmpty(value))
                    {
                        throw new PcPosBadInputException(ResourceSet.GetString("EmptyAmountException"));
                    }

                    if (!long.TryParse(value, out var amount))
                    {
                        // This check throws InvalidCastException rather than
                        // PcPosBadInputException, so a caller that catches only the latter will
                        // not catch a non-numeric amount.
                        throw new InvalidCastException(ResourceSet.GetString("AmountCastException"));
                    }

                    if (amount <= 0)
                    {
                        throw new PcPosBadInputException(ResourceSet.GetString("SmallAmountException"));
                    }

                    // Only a value that passes every check reaches the command, so a rejected
                    // value leaves the previous amount in place.
                    _posCommand.SaleDetailes.Amount = value;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }

                    // Unlike the other Pc2Pos setters, this one rethrows after logging, so a bad
                    // amount reaches the caller.
                    throw;
                }
            }
        }

        public virtual string Pc2PosProccesingCode
        {
            get { return _posCommand.SaleDetailes.ProccessingCode; }

            set
            {
                try
                {
                    // This setter, like the Pc2Pos setters below it, passes the value to
                    // SaleDetailes without any check, and it logs any exception raised there
                    // without rethrowing it.
                    _posCommand.SaleDetailes.ProccessingCode = value;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }
            }
        }

        public virtual string Pc2PosInvoiceNumber
        {
            get { return _posCommand.SaleDetailes.InvoiceNumber; }

            set
            {
                try
                {
                    _posCommand.SaleDetailes.InvoiceNumber = value;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }
            }
        }

        public virtual string Pc2PosFunctionCode
        {
            get { return _posCommand.SaleDetailes.FunctionCode; }

            set
            {
                try
                {
                    _posCommand.SaleDetailes.FunctionCode = value;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }
            }
        }

        public virtual string Pc2PosType
        {
            get { return _posCommand.SaleDetailes.MessageType; }

            set
            {
                try
                {
                    _posCommand.SaleDetailes.MessageType = value;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }
            }
        }

        public virtual string Pc2PosField1
        {
            get { return _posCommand.SaleDetailes.Opt1; }

            set
            {
                try
                {
                    _posCommand.SaleDetailes.Opt1 = value;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }
            }
        }

        public virtual string Pc2PosField2
        {
            get { return _posCommand.SaleDetailes.Opt2; }

            set
            {
                try
                {
                    // Null is stored as an empty string, so after a set through this property the
                    // getter does not return null.
                    _posCommand.SaleDetailes.Opt2 = !string.IsNullOrEmpty(value) ? value : string.Empty;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }
            }
        }

        public virtual string Pc2PosField3
        {
            get { return _posCommand.SaleDetailes.Opt3; }

            set
            {
                try
                {
                    _posCommand.SaleDetailes.Opt3 = value;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }
            }
        }

        public virtual string Pc2PosField4
        {
            get { return _posCommand.SaleDetailes.Opt4; }

            set
            {
                try
                {
                    _posCommand.SaleDetailes.Opt4 = value;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }
            }
        }

        public virtual string Pc2PosField5
        {
            get { return _posCommand.SaleDetailes.Opt5; }

            set
            {
                try
                {
                    _posCommand.SaleDetailes.Opt5 = value;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }
            }
        }

        public virtual string Pc2PosField6
        {
            get { return _posCommand.SaleDetailes.Opt6; }

            set
            {
                try
                {
                    _posCommand.SaleDetailes.Opt6 = value;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }
            }
        }

        public virtual string Pc2PosField7
        {
            get { return _posCommand.SaleDetailes.Opt7; }

            set
            {
                try
                {
                    _posCommand.SaleDetailes.Opt7 = value;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }
            }
        }

        public virtual string Pc2PosField8
        {
            get { return _posCommand.SaleDetailes.Opt8; }

            set
            {
                try
                {
                    _posCommand.SaleDetailes.Opt8 = value;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }
            }
        }

        /// <summary>
        /// Sent as the number of log entries to fetch. When it is null or empty, the log requests
        /// send "05" instead.
        /// </summary>
        public virtual string LastTransactionCount { get; set; }

        /// <summary>
        /// Sent unchanged with each log request.
        /// </summary>
        public virtual LogTransactionType LastTransactionType { get; set; }

        #endregion

        #region Sale

        /// <summary>
        /// Validation runs before the busy check, so a malformed id throws even while an operation
        /// is running. A valid id returns false while busy and leaves Opt2 unchanged. Any exception
        /// is logged and then rethrown.
        /// </summary>
        public virtual bool SetSaleId(string saleId)
        {
            try
            {
                if (string.IsNullOrEmpty(saleId))
                {
                    throw new ArgumentNullException(nameof(saleId));
                }

                // The id may be up to 40 characters, all digits. "00123" passes and is stored with
                // its leading zeros.
                if (saleId.Length > 40)
                {
                    throw new PcPosBadInputException(ResourceSet.GetString("BigSaleIdException"));
                }

                if (!Regex.IsMatch(saleId, @"^\d+$"))
                {
                    throw new InvalidCastException(ResourceSet.GetString("InvalidSaleIdException"));
                }

                if (_isInProgress)
                {
                    return false;
                }

                // The id is stored through Pc2PosField2, so it lands in SaleDetailes.Opt2.
                Pc2PosField2 = saleId;

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                using (StreamWriter sw = File.AppendText(_logPath))
                {
                    Utility.LogPcPos(
                        "Exception Message : " + ex.Message + "\r" +
                        ex.StackTrace, sw);
                }

                throw;
            }
        }

        /// <summary>
        /// Both ids must be non-empty digit strings, with no length limit. As in SetSaleId,
        /// validation runs before the busy check, and failures are logged and rethrown.
        /// </summary>
        public virtual bool SetBillInfo(string billId, string payId)
        {
            try
            {
                if (string.IsNullOrEmpty(billId))
                {
                    throw new ArgumentNullException(nameof(billId));
                }

                if (string.IsNullOrEmpty(payId))
                {
                    throw new ArgumentNullException(nameof(payId));
                }

                if (!Regex.IsMatch(billId, @"^\d+$"))
                {
                    throw new InvalidCastException(ResourceSet.GetString("InvalidSaleIdException"));
                }

                if (!Regex.IsMatch(payId, @"^\d+$"))
                {
                    throw new InvalidCastException(ResourceSet.GetString("InvalidPayIdException"));
                }

                if (_isInProgress)
                {
                    return false;
                }

                // The two ids are joined with a comma into Opt3, so billId "1234" and payId "567"
                // give "1234,567".
                Pc2PosField3 = $"{billId},{payId}";

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                using (StreamWriter sw = File.AppendText(_logPath))
                {
                    Utility.LogPcPos(
                        "Exception Message : " + ex.Message + "\r" +
                        ex.StackTrace, sw);
                }

                throw;
            }
        }

        /// <summary>
        /// Card info is only checked for being non-empty. It is stored in Opt4 through
        /// Pc2PosField4, and false is returned while busy.
        /// </summary>
        public virtual bool SetCardInfo(string cardInfo)
        {
            try
            {
                if (string.IsNullOrEmpty(cardInfo))
                {
                    throw new ArgumentNullException(nameof(cardInfo));
                }

                if (_isInProgress)
                {
                    return false;
                }

                Pc2PosField4 = cardInfo;

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                using (StreamWriter sw = File.AppendText(_logPath))
                {
                    Utility.LogPcPos(
                        "Exception Message : " + ex.Message + "\r" +
                        ex.StackTrace, sw);
                }

                throw;
            }
        }

        public virtual bool SetMultiMerchantsData(List<MultiMerchantPosDevider> multiMerchantValue,
            MultiMerchantMode multiMerchantMode)
        {
            var merchantData = "";

            // Unlike the other Set methods, the busy check comes first and sits outside the try,
            // so while busy the call returns false without examining its arguments.
            if (_isInProgress)
                return false;

            try
            {
                // Every mode writes the mode's underlying number in decimal, then the item count
                // as two digits ("03" for three items, three digits past 99), then one fixed-width
                // group per item in list order. Values are zero-padded on the left but never
                // truncated, so a longer value widens its group.
                switch (multiMerchantMode)
                {
                    // Each AmountOld group is a two-digit index followed by a twelve-digit amount.
                    // For the items (1, "5000") and (2, "250"), the text after the mode digits is
                    // "02" + "01000000005000" + "02000000000250".
                    case MultiMerchantMode.AmountOld:
                    {
                        merchantData += Convert.ToByte(MultiMerchantMode.AmountOld);
                        merchantData += $"{multiMerchantValue.Count,2:00}";
                        foreach (var i in multiMerchantValue)
                        {
                            var muliValue = new StringBuilder();
                            muliValue.Append($"{i.Index,2:00}");
                            muliValue.Append(i.Value.PadLeft(12, '0'));
                            merchantData += muliValue.ToString();
                        }

                        // The finished string goes into Opt1 through Pc2PosField1, whose setter
                        // logs and swallows its own failures.
                        Pc2PosField1 = merchantData;
                        break;
                    }
                    // Each PercentOld group is a two-digit index followed by a two-digit percent,
                    // so the item (1, "5") gives "0105".
                    case MultiMerchantMode.PercentOld:
                    {
                        merchantData += Convert.ToByte(MultiMerchantMode.PercentOld);
                        merchantData += $"{multiMerchantValue.Count,2:00}";
                        foreach (var i in multiMerchantValue)
                        {
                            var muliValue = new StringBuilder();
                            muliValue.Append($"{i.Index,2:00}");
                            muliValue.Append(i.Value.PadLeft(2, '0'));
                            merchantData += muliValue.ToString();
                        }

                        Pc2PosField1 = merchantData;
                        break;
                    }
                    // Each PercentNew group is a literal 1, a four-digit index and a three-digit
                    // percent, so index 3 with value "25" gives "10003025".
                    case MultiMerchantMode.PercentNew:
                    {
                        merchantData += Convert.ToByte(MultiMerchantMode.PercentNew);
                        merchantData += $"{multiMerchantValue.Count,2:00}";
                        foreach (var i in multiMerchantValue)
                        {
                            var multiValue = new StringBuilder();
                            multiValue.Append(1);
                            multiValue.Append($"{i.Index,4:0000}");
                            multiValue.Append(i.Value.PadLeft(3, '0'));
                            merchantData += multiValue.ToString();
                        }

                        Pc2PosField1 = merchantData;
                        break;
                    }
                    // Each AmountNew group is a literal 1, a four-digit index and a twelve-digit
                    // amount, so index 12 with value "5000" gives "10012000000005000".
                    case MultiMerchantMode.AmountNew:
                    {
                        merchantData += Convert.ToByte(MultiMerchantMode.AmountNew);
                        merchantData += $"{multiMerchantValue.Count,2:00}";
                        foreach (var i in multiMerchantValue)
                        {
                            var multiValue = new StringBuilder();
                            multiValue.Append(1);
                            multiValue.Append($"{i.Index,4:0000}");
                            multiValue.Append(i.Value.PadLeft(12, '0'));
                            merchantData += multiValue.ToString();
                        }

                        Pc2PosField1 = merchantData;
                        break;
                    }
                    default:
                        // An undefined mode value throws here. This, and any null list, item or
                        // value, is logged and rethrown, and Opt1 is left unchanged.
                        throw new ArgumentOutOfRangeException(nameof(multiMerchantMode), multiMerchantMode, null);
                }

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                using (StreamWriter sw = File.AppendText(_logPath))
                {
                    Utility.LogPcPos(
                        "Exception Message : " + ex.Message + "\r" +
                        ex.StackTrace, sw);
                }

                throw;
            }
        }

        #endregion

        #region Cancel

        /// <summary>
        /// The busy flag is cleared before cancelling, so a new operation can start even before the
        /// cancelled one has returned. If no operation has run yet there is no token source, the
        /// Cancel call throws, and the method logs this and returns NoResponse instead of Success.
        /// </summary>
        public virtual FrameExchangeResponse AbortPcPosOperation()
        {
            try
            {
                _isInProgress = false;
                _cancelTransaction.Cancel();

                return FrameExchangeResponse.Success;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                using (StreamWriter sw = File.AppendText(_logPath))
                {
                    Utility.LogPcPos(
                        "Exception Message : " + ex.Message + "\r" +
                        ex.StackTrace, sw);
                }

                return FrameExchangeResponse.NoResponse;
            }
        }

        #endregion

        #region Sale

        #region Sync

        /// <summary>
        /// Blocks the caller through connect and response and returns the terminal's result. Null
        /// is returned when the method was refused as busy or when an exception occurred.
        /// </summary>
        public virtual PosResult SyncSaleTransaction()
        {
            try
            {
                // While busy, this raises OnSaleResult with status 6 and returns null, whereas the
                // other sync transactions return a status-6 result and raise no event.
                if (_isInProgress)
                {
                    OnSaleResult?.Invoke(this, new PosResult
                    {
                        Amount = Pc2PosAmount,
                        ApprovalCode = "",
                        CardNo = "",
                        Merchant = "",
                        PcPosStatusCode = 6,
                        TransactionDate = Utility.GetPersianPcDate(),
                        TransactionTime = Utility.GetPersianPcTime()
                    });
                    return null;
                }

                // The flag is set before the token source is created, so an abort that arrives
                // between the two lines cancels the previous source, not this one.
                _isInProgress = true;

                _cancelTransaction = new JobCancellationTokenSource();

                // Message type "0200" with processing code "000000" marks a sale; the bill and
                // inquiry methods differ only in this code. Clearing OnTransactionResult stops the
                // command from raising a callback for a result this method returns directly.
                _posCommand.SaleDetailes.MessageType = "0200";
                _posCommand.SaleDetailes.ProccessingCode = "000000";
                _posCommand.OnTransactionResult = null;
                // In Lan mode the stored Ip is parsed into an endpoint, which throws into the
                // catch if no Ip was ever set. Other modes pass a null endpoint and rely on
                // ComPortName.
                var connectionResult = _posCommand.ConnectToPos(ComPortName,
                    PcPosMode == PcPosConnectionType.Lan
                        ? new IPEndPoint(IPAddress.Parse(_posCommand.Ip), _posCommand.Port)
                        : null, _connectionTimeOut, _cancelTransaction, PcPosMode,
                    PcPosCommand.PosEvents.Transactions);
                connectionResult.Wait();

                // When the connection fails, the result built by ConnectToPos is returned as it
                // is, and the stream is not kept.
                if (connectionResult.Result.Item1 != FrameExchangeResponse.Success)
                {
                    _isInProgress = false;
                    return connectionResult.Result.Item3;
                }

                // Sync transactions wait with the fixed timeouts of 180000, 5000 and 5000 ms and
                // ignore PcPosResponseTimeout.
                var responseResult = _posCommand.RequestTransaction(connectionResult.Result.Item2,
                    new[] { 180000, 5000, 5000 }, _cancelTransaction, PcPosMode);
                responseResult.Wait();
                // The bitmap in the shared SaleDetailes is reset after every exchange, whatever
                // the outcome, so the next request starts from 0.
                _posCommand.SaleDetailes.BitMap = 0;

                _isInProgress = false;
                return responseResult.Result.Item2;
            }
            catch (Exception ex)
            {
                _isInProgress = false;
                Console.WriteLine(ex.ToString());
                using (StreamWriter sw = File.AppendText(_logPath))
                {
                    Utility.LogPcPos(
                        "Exception Message : " + ex.Message + "\r" +
                        ex.StackTrace, sw);
                }

                // Any exception, including a failed Ip parse, clears the busy flag and returns
                // null without raising an event.
                return null;
            }
        }

        #endregion

        #region Async

        /// <summary>
        /// Runs the same steps as SyncSaleTransaction inside Job.Run under the method's name, but
        /// uses PcPosResponseTimeout. It also reports the outcome to the card-info loop through
        /// SignalAutoResetEvent.
        /// </summary>
        public virtual Job<PosResult> AsyncSaleTransaction()
        {
            return Job.Run(() =>
            {
                try
                {
                    if (_isInProgress)
                    {
                        OnSaleResult?.Invoke(this, new PosResult
                        {
                            Amount = Pc2PosAmount,
                            ApprovalCode = "",
                            CardNo = "",
                            Merchant = "",
                            PcPosStatusCode = 6,
                            TransactionDate = Utility.GetPersianPcDate(),
                            TransactionTime = Utility.GetPersianPcTime()
                        });
                        return null;
                    }

                    _isInProgress = true;

                    _cancelTransaction = new JobCancellationTokenSource();

                    // The command raises OnSaleResult itself with the terminal's result. This
                    // method raises it only when busy (status 6) and on exception (status 5).
                    _posCommand.OnTransactionResult = OnSaleResult;
                    _posCommand.SaleDetailes.MessageType = "0200";
                    _posCommand.SaleDetailes.ProccessingCode = "000000";

                    var connectionResult = _posCommand.ConnectToPos(ComPortName,
                        PcPosMode == PcPosConnectionType.Lan
                            ? new IPEndPoint(IPAddress.Parse(_posCommand.Ip), _posCommand.Port)
                            : null, _connectionTimeOut, _cancelTransaction, PcPosMode,
                        PcPosCommand.PosEvents.Transactions);
                    connectionResult.Wait();

                    if (connectionResult.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        _isInProgress = false;
                        // The response code text is parsed as an int before signalling. A null or
                        // non-numeric code throws here, and the catch turns that into a status-5
                        // OnSaleResult.
                        SignalAutoResetEvent(int.Parse(connectionResult.Result.Item3.ResponseCode));
                        return connectionResult.Result.Item3;
                    }

                    // Only a successful connection replaces ConnectionStream, so after a failure
                    // it still holds the previous stream.
                    ConnectionStream = connectionResult.Result.Item2;

                    var responseResult = _posCommand.RequestTransaction(connectionResult.Result.Item2,
                        _responseTimeOut, _cancelTransaction, PcPosMode);
                    responseResult.Wait();
                    _posCommand.SaleDetailes.BitMap = 0;

                    _isInProgress = false;
                    // The busy flag is cleared before signalling, so a card-info loop woken here
                    // can start its next read right away without being refused.
                    SignalAutoResetEvent(int.Parse(responseResult.Result.Item2.ResponseCode));
                    return responseResult.Result.Item2;
                }
                catch (Exception ex)
                {
                    _isInProgress = false;
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }

                    // The exception path always raises an event, so an async caller that only
                    // listens to OnSaleResult still learns that the sale failed.
                    OnSaleResult?.Invoke(this, new PosResult
                    {
                        Amount = Pc2PosAmount,
                        ApprovalCode = "",
                        CardNo = "",
                        Merchant = "",
                        PcPosStatusCode = 5,
                        TransactionDate = Utility.GetPersianPcDate(),
                        TransactionTime = Utility.GetPersianPcTime()
                    });
                    return null;
                }
            }, nameof(AsyncSaleTransaction));
        }

        #endregion

        #region CardInfo

        #region Async

        /// <summary>
        /// Starts a background card-reading loop and returns at once. No Job is returned, so
        /// StopGettingCardInfo is the only way to end the loop.
        /// </summary>
        public virtual void StarGettingCardInfo()
        {
            if (OnCardInfoResult == null)
            {
                throw new NullReferenceException("OnCardInfoResult event must be set.");
            }

            // A transaction in progress keeps its own result callback.
            if (!_isInProgress) _posCommand.OnTransactionResult = OnSaleResult;
            // The card-info callback is replaced on every start, so the subscriber present at this
            // moment is the one the command uses for later reads.
            _posCommand.OnCardInfoResult = OnCardInfoResult;
            _isCardInfoStopRequested = false;
            // A stop while no loop was waiting leaves the event set; it is cleared for this loop.
            AutoResetEvent.Reset();
            // The loop starts in its reading phase. While both flags are in this state,
            // SignalAutoResetEvent will not set the event.
            _isWaitingForCardInfo = true;
            _isWaitingForTransaction = false;
            var totalTime = 0;

            // The timeouts are in milliseconds; they are summed and cut to whole seconds by
            // integer division. {180000, 5000, 5000} gives 190 s, and {1500, 1500} gives 3 s. A
            // total under 1000 gives 0, so the wait below returns at once. A null array throws
            // here, after the flags above have already been set.
            Array.ForEach(PcPosResponseTimeout, t => { totalTime += t; });
            totalTime = totalTime / 1000;
            var timeOut = new TimeSpan(0, 0, 0, totalTime);

            Job.Run(() =>
            {
                // The flags and the event are static, so one loop serves every instance in the
                // process, and a second call starts another loop that runs on the same flags.
                while (_isWaitingForCardInfo)
                {
                    // Status 4 means a card read has finished and a transaction is expected. The
                    // loop then stops polling and sleeps until SignalAutoResetEvent fires or the
                    // timeout ends, and after that resumes reading. Any other status, or a null
                    // result, polls again at once.
                    if (SyncCardInfo()?.PcPosStatusCode == (int)FrameExchangeResponse.Success)
                    {
                        // Switching both flags lets SignalAutoResetEvent set the event only during
                        // this wait phase.
                        _isWaitingForCardInfo = false;
                        _isWaitingForTransaction = true;

                        // The wait ends when a Set arrives or when the summed timeout expires, and
                        // both cases continue the same way.
                        AutoResetEvent.WaitOne(timeOut);

                        // A stop requested during the wait ends the loop here. Without this check
                        // the loop would switch the flags back and start another read.
                        if (_isCardInfoStopRequested) break;

                        _isWaitingForCardInfo = true;
                        _isWaitingForTransaction = false;
                    }
                }
            }, "AsyncCardInfo");
        }

        /// <summary>
        /// AsyncSaleTransaction calls this with the terminal's response code. For code 366 it
        /// pauses 3 seconds and marks a transaction as awaited. The event is then set only when a
        /// transaction is awaited and no card read is flagged. For example, with the loop waiting
        /// (card-info false, transaction true) and a sale ending with code 0, the event is set and
        /// the loop resumes; with the loop reading (card-info true), nothing happens.
        /// </summary>
        private static void SignalAutoResetEvent(int pPosResponseCode)
        {
            if (pPosResponseCode.Equals(366))
            {
                try
                {
                    Thread.Sleep(TimeSpan.FromSeconds(3));
                }
                catch
                {
                    // ignored
                }

                // Forcing this flag lets code 366 set the event even when no wait phase is active,
                // as long as no card read is flagged. StarGettingCardInfo resets the event before
                // starting its next loop.
                _isWaitingForTransaction = true;
            }

            if (!_isWaitingForTransaction || _isWaitingForCardInfo) return;

            // Because the event is static, a sale finishing on any instance can wake a loop that
            // another instance started.
            AutoResetEvent.Set();
        }

        /// <summary>
        /// Clears the card-info flag and marks a transaction as awaited, so the loop exits after
        /// its current read or wait. Setting the shared event wakes a waiting loop. The current
        /// operation is then aborted.
        /// </summary>
        public virtual void StopGettingCardInfo()
        {
            try
            {
                try
                {
                    // The stop flag is raised before the event is set, so the loop woken by Set
                    // sees it at its break check instead of starting another read.
                    _isCardInfoStopRequested = true;
                    _isWaitingForCardInfo = false;
                    _isWaitingForTransaction = true;

                    // If no loop is waiting, this Set stays pending until the next
                    // StarGettingCardInfo resets it.
                    AutoResetEvent.Set();
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }
                }

                // Aborting after the flags are set cancels any read or transaction still running.
                // The busy flag is also cleared as a result.
                AbortPcPosOperation();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                using (StreamWriter sw = File.AppendText(_logPath))
                {
                    Utility.LogPcPos(
                        "Exception Message : " + ex.Message + "\r" +
                        ex.StackTrace, sw);
                }

                // Whatever reaches the outer catch is logged and then rethrown to the caller, and
                // so to Dispose.
                throw;
            }
        }

        #endregion

        #region Sync

        /// <summary>
        /// Reads card details once, with function code "0003". It does not set the busy flag, but
        /// while a transaction holds it the read returns status 6 and leaves that transaction's
        /// token and callback alone. It returns null on exception. A failed connection returns
        /// empty card info with the connection's status.
        /// </summary>
        public virtual PosCardInfoResult SyncCardInfo()
        {
            try
            {
                if (_isInProgress)
                {
                    // The running transaction's token source and callbacks are left untouched,
                    // because this return comes before anything is assigned.
                    return new PosCardInfoResult { CardInfo = string.Empty, PcPosStatusCode = 6 };
                }

                // Each read gets a new token source, so AbortPcPosOperation or StopGettingCardInfo
                // can cancel the read in progress. Inside the loop, this replaces the source on
                // every poll.
                _cancelTransaction = new JobCancellationTokenSource();

                _posCommand.SaleDetailes.MessageType = "0200";
                _posCommand.SaleDetailes.ProccessingCode = "000000";
                _posCommand.OnTransactionResult = null;
                // The sale fields are set as for a sale and the result callback is cleared. The
                // function code "0003" on the separate card-info details selects the card read.
                _posCommand.RequestCardInfoDetailes.FunctionCode = "0003";

                var connectionResult = _posCommand.ConnectToPos(ComPortName,
                    PcPosMode == PcPosConnectionType.Lan
                        ? new IPEndPoint(IPAddress.Parse(_posCommand.Ip), _posCommand.Port)
                        : null, _connectionTimeOut, _cancelTransaction, PcPosMode,
                    PcPosCommand.PosEvents.Transactions);
                connectionResult.Wait();

                // When the connection fails, the connection's status is copied into a card-info
                // result with empty CardInfo, so the caller still receives a non-null result.
                if (connectionResult.Result.Item1 != FrameExchangeResponse.Success)
                {
                    return new PosCardInfoResult
                    {
                        CardInfo = string.Empty,
                        PcPosStatusCode = connectionResult.Result.Item3.PcPosStatusCode
                    };
                }

                ConnectionStream = connectionResult.Result.Item2;

                // Uses PcPosResponseTimeout rather than the fixed timeouts of the sync
                // transactions.
                var responseResult = _posCommand.RequestCardInfo(connectionResult.Result.Item2, _responseTimeOut,
                    _cancelTransaction, PcPosMode);
                responseResult.Wait();
                _posCommand.SaleDetailes.BitMap = 0;

                // The command's result is returned as it is, and its status is the value the loop
                // in StarGettingCardInfo compares.
                return responseResult.Result.Item2;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                using (StreamWriter sw = File.AppendText(_logPath))
                {
                    Utility.LogPcPos(
                        "Exception Message : " + ex.Message + "\r" +
                        ex.StackTrace, sw);
                }

                return null;
            }
        }

        #endregion

        #region Async

        /// <summary>
        /// The async form of SyncCardInfo. While a transaction is in progress it raises
        /// OnCardInfoResult with status 6 and returns null. An exception raises OnCardInfoResult
        /// with empty card info and returns null.
        /// </summary>
        public virtual Job<PosCardInfoResult> AsyncCardInfo()
        {
            return Job.Run(() =>
            {
                try
                {
                    if (_isInProgress)
                    {
                        OnCardInfoResult?.Invoke(this, new PosCardInfoResult { CardInfo = "", PcPosStatusCode = 6 });
                        return null;
                    }

                    _cancelTransaction = new JobCancellationTokenSource();

                    // Both callbacks are handed to the command, so it can raise OnSaleResult as
                    // well as OnCardInfoResult for this read.
                    _posCommand.OnTransactionResult = OnSaleResult;
                    _posCommand.OnCardInfoResult = OnCardInfoResult;
                    _posCommand.SaleDetailes.MessageType = "0200";
                    _posCommand.SaleDetailes.ProccessingCode = "000000";
                    _posCommand.RequestCardInfoDetailes.FunctionCode = "0003";

                    var connectionResult = _posCommand.ConnectToPos(ComPortName,
                        PcPosMode == PcPosConnectionType.Lan
                            ? new IPEndPoint(IPAddress.Parse(_posCommand.Ip), _posCommand.Port)
                            : null, _connectionTimeOut, _cancelTransaction, PcPosMode,
                        PcPosCommand.PosEvents.Transactions);
                    connectionResult.Wait();

                    // A failed connection returns a result carrying the connection's status but
                    // raises no event. Only the busy and exception paths raise OnCardInfoResult
                    // from this method.
                    if (connectionResult.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        return new PosCardInfoResult
                        {
                            CardInfo = string.Empty,
                            PcPosStatusCode = connectionResult.Result.Item3.PcPosStatusCode
                        };
                    }

                    ConnectionStream = connectionResult.Result.Item2;

                    var responseResult = _posCommand.RequestCardInfo(connectionResult.Result.Item2, _responseTimeOut,
                        _cancelTransaction, PcPosMode);
                    responseResult.Wait();
                    _posCommand.SaleDetailes.BitMap = 0;

                    return responseResult.Result.Item2;
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }

                    // The exception path sets only CardInfo, so the status in this result is
                    // whatever PosCardInfoResult holds by default.
                    OnCardInfoResult?.Invoke(this, new PosCardInfoResult
                    {
                        CardInfo = ""
                    });
                    return null;
                }
            }, nameof(AsyncCardInfo));
        }

        #endregion

        #endregion

        #endregion

        #region PayBill

        #region Sync

        /// <summary>
        /// Follows the same steps as SyncSaleTransaction with processing code "170000". While busy,
        /// it returns a status-6 result carrying the current amount instead of raising an event.
        /// </summary>
        public virtual PosResult SyncBillPaymentTransaction()
        {
            try
            {
                if (_isInProgress)
                {
                    return new PosResult
                    {
                        Amount = Pc2PosAmount,
                        ApprovalCode = "",
                        CardNo = "",
                        Merchant = "",
                        PcPosStatusCode = 6,
                        TransactionDate = Utility.GetPersianPcDate(),
                        TransactionTime = Utility.GetPersianPcTime()
                    };
                }

                _isInProgress = true;

                _cancelTransaction = new JobCancellationTokenSource();

                _posCommand.SaleDetailes.MessageType = "0200";
                // "170000" is the only request difference from a sale, and the amount and other
                // staged fields are sent unchanged.
                _posCommand.SaleDetailes.ProccessingCode = "170000";
                _posCommand.OnTransactionResult = null;
                var connectionResult = _posCommand.ConnectToPos(ComPortName,
                    PcPosMode == PcPosConnectionType.Lan
                        ? new IPEndPoint(IPAddress.Parse(_posCommand.Ip), _posCommand.Port)
                        : null, _connectionTimeOut, _cancelTransaction, PcPosMode,
                    PcPosCommand.PosEvents.Transactions);
                connectionResult.Wait();

                if (connectionResult.Result.Item1 != FrameExchangeResponse.Success)
                {
                    _isInProgress = false;
                    // On a connection failure the busy flag is cleared and the connection's own
                    // result is returned.
                    return connectionResult.Result.Item3;
                }

                var responseResult = _posCommand.RequestTransaction(connectionResult.Result.Item2,
                    new[] { 180000, 5000, 5000 }, _cancelTransaction, PcPosMode);
                responseResult.Wait();
                _posCommand.SaleDetailes.BitMap = 0;

                _isInProgress = false;
                return responseResult.Result.Item2;
            }
            catch (Exception ex)
            {
                _isInProgress = false;
                Console.WriteLine(ex.ToString());
                using (StreamWriter sw = File.AppendText(_logPath))
                {
                    Utility.LogPcPos(
                        "Exception Message : " + ex.Message + "\r" +
                        ex.StackTrace, sw);
                }

                return null;
            }
        }

        #endregion

        #region Async

        /// <summary>
        /// The async bill payment. Unlike AsyncSaleTransaction, it never stores ConnectionStream or
        /// calls SignalAutoResetEvent, so it does not wake a card-info loop.
        /// </summary>
        public virtual Job<PosResult> AsyncBillPaymentTransaction()
        {
            return Job.Run(() =>
            {
                try
                {
                    if (_isInProgress)
                    {
                        var simpleResult = new PosResult
                        {
                            Amount = Pc2PosAmount,
                            ApprovalCode = "",
                            CardNo = "",
                            Merchant = "",
                            PcPosStatusCode = 6,
                            TransactionDate = Utility.GetPersianPcDate(),
                            TransactionTime = Utility.GetPersianPcTime()
                        };
                        OnBillPaymentResult?.Invoke(this, simpleResult);
                        return null;
                    }

                    _isInProgress = true;

                    _cancelTransaction = new JobCancellationTokenSource();

                    // The command raises OnBillPaymentResult with the terminal's final result.
                    _posCommand.OnTransactionResult = OnBillPaymentResult;
                    _posCommand.SaleDetailes.MessageType = "0200";
                    _posCommand.SaleDetailes.ProccessingCode = "170000";

                    var connectionResult = _posCommand.ConnectToPos(ComPortName,
                        PcPosMode == PcPosConnectionType.Lan
                            ? new IPEndPoint(IPAddress.Parse(_posCommand.Ip), _posCommand.Port)
                            : null, _connectionTimeOut, _cancelTransaction, PcPosMode,
                        PcPosCommand.PosEvents.Transactions);
                    connectionResult.Wait();

                    if (connectionResult.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        _isInProgress = false;
                        // A failed connection is returned, but this method raises no event for it.
                        return connectionResult.Result.Item3;
                    }

                    var responseResult = _posCommand.RequestTransaction(connectionResult.Result.Item2,
                        _responseTimeOut, _cancelTransaction, PcPosMode);
                    responseResult.Wait();
                    _posCommand.SaleDetailes.BitMap = 0;

                    _isInProgress = false;
                    return responseResult.Result.Item2;
                }
                catch (Exception ex)
                {
                    _isInProgress = false;
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }

                    // Failures during the exchange are reported with status 5, separate from the
                    // status 6 used when busy.
                    OnBillPaymentResult?.Invoke(this, new PosResult
                    {
                        Amount = Pc2PosAmount,
                        ApprovalCode = "",
                        CardNo = "",
                        Merchant = "",
                        PcPosStatusCode = 5,
                        TransactionDate = Utility.GetPersianPcDate(),
                        TransactionTime = Utility.GetPersianPcTime()
                    });
                    return null;
                }
            }, nameof(AsyncBillPaymentTransaction));
        }

        #endregion

        #endregion

        #region InquiredSale

        #region Sync

        /// <summary>
        /// The inquiry variant with processing code "240000". It has the same flow and return rules
        /// as SyncBillPaymentTransaction, including the fixed timeouts.
        /// </summary>
        public virtual PosResult SyncInquiriedIdentifiedTransaction()
        {
            try
            {
                if (_isInProgress)
                {
                    return new PosResult
                    {
                        Amount = Pc2PosAmount,
                        ApprovalCode = "",
                        CardNo = "",
                        Merchant = "",
                        PcPosStatusCode = 6,
                        TransactionDate = Utility.GetPersianPcDate(),
                        TransactionTime = Utility.GetPersianPcTime()
                    };
                }

                _isInProgress = true;

                _cancelTransaction = new JobCancellationTokenSource();

                _posCommand.SaleDetailes.MessageType = "0200";
                _posCommand.SaleDetailes.ProccessingCode = "240000";
                _posCommand.OnTransactionResult = null;
                var connectionResult = _posCommand.ConnectToPos(ComPortName,
                    PcPosMode == PcPosConnectionType.Lan
                        ? new IPEndPoint(IPAddress.Parse(_posCommand.Ip), _posCommand.Port)
                        : null, _connectionTimeOut, _cancelTransaction, PcPosMode,
                    PcPosCommand.PosEvents.Transactions);
                connectionResult.Wait();

                if (connectionResult.Result.Item1 != FrameExchangeResponse.Success)
                {
                    _isInProgress = false;
                    return connectionResult.Result.Item3;
                }

                var responseResult = _posCommand.RequestTransaction(connectionResult.Result.Item2,
                    new[] { 180000, 5000, 5000 }, _cancelTransaction, PcPosMode);
                responseResult.Wait();
                _posCommand.SaleDetailes.BitMap = 0;

                _isInProgress = false;
                return responseResult.Result.Item2;
            }
            catch (Exception ex)
            {
                _isInProgress = false;
                Console.WriteLine(ex.ToString());
                using (StreamWriter sw = File.AppendText(_logPath))
                {
                    Utility.LogPcPos(
                        "Exception Message : " + ex.Message + "\r" +
                        ex.StackTrace, sw);
                }

                return null;
            }
        }

        #endregion

        #region Async

        /// <summary>
        /// The async form, which reports through OnInquiriedIdentifiedSaleResult. Like the async
        /// bill payment, it leaves ConnectionStream and the card-info event untouched.
        /// </summary>
        public virtual Job<PosResult> AsyncInquiriedIdentifiedTransaction()
        {
            return Job.Run(() =>
            {
                try
                {
                    if (_isInProgress)
                    {
                        var simpleResult = new PosResult
                        {
                            Amount = Pc2PosAmount,
                            ApprovalCode = "",
                            CardNo = "",
                            Merchant = "",
                            PcPosStatusCode = 6,
                            TransactionDate = Utility.GetPersianPcDate(),
                            TransactionTime = Utility.GetPersianPcTime()
                        };
                        OnInquiriedIdentifiedSaleResult?.Invoke(this, simpleResult);
                        return null;
                    }

                    _isInProgress = true;

                    _cancelTransaction = new JobCancellationTokenSource();

                    _posCommand.OnTransactionResult = OnInquiriedIdentifiedSaleResult;
                    _posCommand.SaleDetailes.MessageType = "0200";
                    _posCommand.SaleDetailes.ProccessingCode = "240000";

                    var connectionResult = _posCommand.ConnectToPos(ComPortName,
                        PcPosMode == PcPosConnectionType.Lan
                            ? new IPEndPoint(IPAddress.Parse(_posCommand.Ip), _posCommand.Port)
                            : null, _connectionTimeOut, _cancelTransaction, PcPosMode,
                        PcPosCommand.PosEvents.Transactions);
                    connectionResult.Wait();

                    if (connectionResult.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        _isInProgress = false;
                        return connectionResult.Result.Item3;
                    }

                    var responseResult = _posCommand.RequestTransaction(connectionResult.Result.Item2,
                        _responseTimeOut, _cancelTransaction, PcPosMode);
                    responseResult.Wait();
                    _posCommand.SaleDetailes.BitMap = 0;

                    _isInProgress = false;
                    return responseResult.Result.Item2;
                }
                catch (Exception ex)
                {
                    _isInProgress = false;
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }

                    OnInquiriedIdentifiedSaleResult?.Invoke(this, new PosResult
                    {
                        Amount = Pc2PosAmount,
                        ApprovalCode = "",
                        CardNo = "",
                        Merchant = "",
                        PcPosStatusCode = 5,
                        TransactionDate = Utility.GetPersianPcDate(),
                        TransactionTime = Utility.GetPersianPcTime()
                    });
                    return null;
                }
            }, nameof(AsyncInquiriedIdentifiedTransaction));
        }

        #endregion

        #endregion

        #region GovernmentInquiredSale

        #region Sync

        /// <summary>
        /// The variant with processing code "270000", built the same way as the other sync
        /// transactions.
        /// </summary>
        public virtual PosResult SyncGovernmentInquiriedIdentifiedTransaction()
        {
            try
            {
                if (_isInProgress)
                {
                    return new PosResult
                    {
                        Amount = Pc2PosAmount,
                        ApprovalCode = "",
                        CardNo = "",
                        Merchant = "",
                        PcPosStatusCode = 6,
                        TransactionDate = Utility.GetPersianPcDate(),
                        TransactionTime = Utility.GetPersianPcTime()
                    };
                }

                _isInProgress = true;

                _cancelTransaction = new JobCancellationTokenSource();

                _posCommand.SaleDetailes.MessageType = "0200";
                _posCommand.SaleDetailes.ProccessingCode = "270000";
                _posCommand.OnTransactionResult = null;
                var connectionResult = _posCommand.ConnectToPos(ComPortName,
                    PcPosMode == PcPosConnectionType.Lan
                        ? new IPEndPoint(IPAddress.Parse(_posCommand.Ip), _posCommand.Port)
                        : null, _connectionTimeOut, _cancelTransaction, PcPosMode,
                    PcPosCommand.PosEvents.Transactions);
                connectionResult.Wait();

                if (connectionResult.Result.Item1 != FrameExchangeResponse.Success)
                {
                    _isInProgress = false;
                    return connectionResult.Result.Item3;
                }

                var responseResult = _posCommand.RequestTransaction(connectionResult.Result.Item2,
                    new[] { 180000, 5000, 5000 }, _cancelTransaction, PcPosMode);
                responseResult.Wait();
                _posCommand.SaleDetailes.BitMap = 0;

                _isInProgress = false;
                return responseResult.Result.Item2;
            }
            catch (Exception ex)
            {
                _isInProgress = false;
                Console.WriteLine(ex.ToString());
                using (StreamWriter sw = File.AppendText(_logPath))
                {
                    Utility.LogPcPos(
                        "Exception Message : " + ex.Message + "\r" +
                        ex.StackTrace, sw);
                }

                return null;
            }
        }

        #endregion

        #region Async

        /// <summary>
        /// The async variant with processing code "270000". The command reports through
        /// OnOrganizationInquiriedIdentifiedSaleResult, and the busy and exception paths use the
        /// same event.
        /// </summary>
        public virtual Job<PosResult> AsyncGovernmentInquiriedIdentifiedTransaction()
        {
            return Job.Run(() =>
            {
                try
                {
                    if (_isInProgress)
                    {
                        var simpleResult = new PosResult
                        {
                            Amount = Pc2PosAmount,
                            ApprovalCode = "",
                            CardNo = "",
                            Merchant = "",
                            PcPosStatusCode = 6,
                            TransactionDate = Utility.GetPersianPcDate(),
                            TransactionTime = Utility.GetPersianPcTime()
                        };
                        OnOrganizationInquiriedIdentifiedSaleResult?.Invoke(this, simpleResult);
                        return null;
                    }

                    _isInProgress = true;

                    _cancelTransaction = new JobCancellationTokenSource();

                    _posCommand.OnTransactionResult = OnOrganizationInquiriedIdentifiedSaleResult;
                    _posCommand.SaleDetailes.MessageType = "0200";
                    _posCommand.SaleDetailes.ProccessingCode = "270000";

                    var connectionResult = _posCommand.ConnectToPos(ComPortName,
                        PcPosMode == PcPosConnectionType.Lan
                            ? new IPEndPoint(IPAddress.Parse(_posCommand.Ip), _posCommand.Port)
                            : null, _connectionTimeOut, _cancelTransaction, PcPosMode,
                        PcPosCommand.PosEvents.Transactions);
                    connectionResult.Wait();

                    if (connectionResult.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        _isInProgress = false;
                        return connectionResult.Result.Item3;
                    }

                    var responseResult = _posCommand.RequestTransaction(connectionResult.Result.Item2,
                        _responseTimeOut, _cancelTransaction, PcPosMode);
                    responseResult.Wait();
                    _posCommand.SaleDetailes.BitMap = 0;

                    _isInProgress = false;
                    return responseResult.Result.Item2;
                }
                catch (Exception ex)
                {
                    _isInProgress = false;
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }

                    OnOrganizationInquiriedIdentifiedSaleResult?.Invoke(this, new PosResult
                    {
                        Amount = Pc2PosAmount,
                        ApprovalCode = "",
                        CardNo = "",
                        Merchant = "",
                        PcPosStatusCode = 5,
                        TransactionDate = Utility.GetPersianPcDate(),
                        TransactionTime = Utility.GetPersianPcTime()
                    });
                    return null;
                }
            }, nameof(AsyncGovernmentInquiriedIdentifiedTransaction));
        }

        #endregion

        #endregion

        #region Logs

        #region Sync

        /// <summary>
        /// Requests the terminal's recent transaction log. While busy it returns an empty list with
        /// status 6, and a failed connection returns null. Otherwise it returns the entries with
        /// the response enum value as the status.
        /// </summary>
        public virtual PosLogsResult SyncLastTransactions()
        {
            try
            {
                if (_isInProgress)
                {
                    return new PosLogsResult(new List<PosLogResult>())
                    {
                        PcPosStatusCode = 6
                    };
                }

                _isInProgress = true;

                _cancelTransaction = new JobCancellationTokenSource();

                // Clearing OnLogResult keeps the command from raising the event. The message type
                // and processing code are reset to the sale values, while the V1 request details
                // carry the log query.
                _posCommand.OnLogResult = null;
                _posCommand.SaleDetailes.MessageType = "0200";
                _posCommand.SaleDetailes.ProccessingCode = "000000";
                _posCommand.RequestDetailes.FunctionCode = FunctionCodeV1.LastTransactionReq;
                // A null or empty count falls back to "05"; any other text is passed on without a
                // check.
                _posCommand.RequestDetailes.LastTransactionCount =
                    string.IsNullOrEmpty(LastTransactionCount) ? "05" : LastTransactionCount;
                _posCommand.RequestDetailes.LastTransactionType = LastTransactionType;

                // PosEvents.LastTransaction, rather than Transactions, tells ConnectToPos that
                // this connection is for the log exchange.
                var connectionResult = _posCommand.ConnectToPos(ComPortName,
                    PcPosMode == PcPosConnectionType.Lan
                        ? new IPEndPoint(IPAddress.Parse(_posCommand.Ip), _posCommand.Port)
                        : null, _connectionTimeOut, _cancelTransaction, PcPosMode,
                    PcPosCommand.PosEvents.LastTransaction);
                connectionResult.Wait();

                if (connectionResult.Result.Item1 != FrameExchangeResponse.Success)
                {
                    _isInProgress = false;
                    return null;
                }

                ConnectionStream = connectionResult.Result.Item2;

                // The V1 request uses PcPosResponseTimeout, so the log request and the async
                // operations share the same timing.
                var responseResult = _posCommand.RequestTransactionV1(connectionResult.Result.Item2, _responseTimeOut,
                    _cancelTransaction, PcPosMode);
                responseResult.Wait();
                _posCommand.SaleDetailes.BitMap = 0;

                // Both branches build the same result, so the entries and the status come straight
                // from RequestTransactionV1 whether it succeeded or not.
                if (responseResult.Result.Item1 != FrameExchangeResponse.Success)
                {
                    _isInProgress = false;
                    return new PosLogsResult(responseResult.Result.Item2)
                        { PcPosStatusCode = (int)responseResult.Result.Item1 };
                }

                _isInProgress = false;
                return new PosLogsResult(responseResult.Result.Item2)
                    { PcPosStatusCode = (int)responseResult.Result.Item1 };
            }
            catch (Exception ex)
            {
                _isInProgress = false;
                Console.WriteLine(ex.ToString());
                using (StreamWriter sw = File.AppendText(_logPath))
                {
                    Utility.LogPcPos(
                        "Exception Message : " + ex.Message + "\r" +
                        ex.StackTrace, sw);
                }

                return null;
            }
        }

        #endregion

        #region Async

        /// <summary>
        /// The async log request. It sets the V1 request details but not the sale message type or
        /// processing code, so those keep whatever the last operation set.
        /// </summary>
        public virtual Job<PosLogsResult> AsyncLastTransactions()
        {
            return Job.Run(() =>
            {
                try
                {
                    if (_isInProgress)
                    {
                        var simpleResult = new PosLogsResult(new List<PosLogResult>())
                        {
                            PcPosStatusCode = 6
                        };
                        OnLogResult?.Invoke(this, simpleResult);
                        return null;
                    }

                    _isInProgress = true;

                    _cancelTransaction = new JobCancellationTokenSource();

                    // The command raises OnLogResult with the final log. The busy path raises it
                    // here with status 6.
                    _posCommand.OnLogResult = OnLogResult;
                    _posCommand.RequestDetailes.FunctionCode = FunctionCodeV1.LastTransactionReq;
                    _posCommand.RequestDetailes.LastTransactionCount =
                        string.IsNullOrEmpty(LastTransactionCount) ? "05" : LastTransactionCount;
                    _posCommand.RequestDetailes.LastTransactionType = LastTransactionType;

                    var connectionResult = _posCommand.ConnectToPos(ComPortName,
                        PcPosMode == PcPosConnectionType.Lan
                            ? new IPEndPoint(IPAddress.Parse(_posCommand.Ip), _posCommand.Port)
                            : null, _connectionTimeOut, _cancelTransaction, PcPosMode,
                        PcPosCommand.PosEvents.LastTransaction);
                    connectionResult.Wait();

                    if (connectionResult.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        _isInProgress = false;
                        // A failed connection returns null and raises no event.
                        return null;
                    }

                    ConnectionStream = connectionResult.Result.Item2;

                    var responseResult = _posCommand.RequestTransactionV1(connectionResult.Result.Item2,
                        _responseTimeOut, _cancelTransaction, PcPosMode);
                    responseResult.Wait();
                    _posCommand.SaleDetailes.BitMap = 0;

                    if (responseResult.Result.Item1 != FrameExchangeResponse.Success)
                    {
                        _isInProgress = false;
                        return new PosLogsResult(responseResult.Result.Item2)
                            {PcPosStatusCode = (int) responseResult.Result.Item1};
                    }

                    _isInProgress = false;
                    return new PosLogsResult(responseResult.Result.Item2)
                        {PcPosStatusCode = (int) responseResult.Result.Item1};
                }
                catch (Exception ex)
                {
                    _isInProgress = false;
                    Console.WriteLine(ex.ToString());
                    using (StreamWriter sw = File.AppendText(_logPath))
                    {
                        Utility.LogPcPos(
                            "Exception Message : " + ex.Message + "\r" +
                            ex.StackTrace, sw);
                    }

                    // An exception here is reported through OnSaleResult with status 5, not
                    // through OnLogResult.
                    OnSaleResult?.Invoke(this, new PosResult
                    {
                        Amount = Pc2PosAmount,
                        ApprovalCode = "",
                        CardNo = "",
                        Merchant = "",
                        PcPosStatusCode = 5,
                        TransactionDate = Utility.GetPersianPcDate(),
                        TransactionTime = Utility.GetPersianPcTime()
                    });
                    return null;
                }
            }, nameof(AsyncLastTransactions));
        }

        #endregion

        #endregion

        #region Com

        public virtual List<string> GetSerialPort()
        {
            // Lists the port names the operating system knows at the moment of the call. The list
            // is not cached and is empty when there are no ports.
            return new List<string>(SerialPort.GetPortNames());
        }

        public virtual string ComPortName
        {
            get { return _posCommand.ComPortName; }

            set
            {
                // Changing to a different name closes the open serial link first, so the next
                // connection opens the new port. Setting the same name, or setting the first name,
                // leaves the link as it is.
                if (_posCommand.ComPortName != value && _posCommand.ComPortName != null &&
                    _posCommand.P3500.SerialComm.IsOpen)
                {
                    _posCommand.P3500.SerialComm.Close();
                }

                _posCommand.ComPortName = value;
            }
        }

        /// <summary>
        /// In Lan mode every operation builds an IP endpoint from PcPosIp and PcPosPort. Any other
        /// mode passes a null endpoint and uses ComPortName.
        /// </summary>
        public virtual PcPosConnectionType PcPosMode
        {
            get => _posCommand.ConnectionType;

            set => _posCommand.ConnectionType = value;
        }

        /// <summary>
        /// Uses reflection on private fields to end a serial stream's background event loop and
        /// then close its operating-system handle. Each step is skipped when its field is not
        /// found.
        /// </summary>
        private static void ShutdownEventLoopHandler(Stream internalSerialStream)
        {
            FieldInfo eventLoop = null, handle = null;
            eventLoop = internalSerialStream.GetType().GetField("eventRunner", BindingFlags.Instance | BindingFlags.NonPublic);
            if (eventLoop != null)
            {
                // We have the event loop
                var runnerInstance = eventLoop.GetValue(internalSerialStream);
                var runnerInstanceType = runnerInstance.GetType();
                // The runner's end flag, end signal and wait handle must all be found, or the loop
                // shutdown is skipped and only the handle is closed.
                var endLoopField = runnerInstanceType.GetField("endEventLoop", BindingFlags.Instance | BindingFlags.NonPublic);
                var eventLoopEndedSignalField = runnerInstanceType.GetField("eventLoopEndedSignal", BindingFlags.Instance | BindingFlags.NonPublic);
                var endEventField = runnerInstanceType.GetField("waitCommEventWaitHandle", BindingFlags.Instance | BindingFlags.NonPublic);
                if (endLoopField != null && eventLoopEndedSignalField != null && endEventField != null)
                {
                    var eventLoopEndedSignal = (WaitHandle)eventLoopEndedSignalField.GetValue(runnerInstance);
                    var waitCommEvent = (ManualResetEvent)endEventField.GetValue(runnerInstance);

                    // Signal shutdown
                    endLoopField.SetValue(runnerInstance, true);
                    // The wait handle is set again every 2 seconds until the loop signals that it
                    // has ended. There is no retry limit, so a loop that never ends keeps this
                    // call waiting.
                    do
                    {
                        waitCommEvent.Set();
                    } while(!eventLoopEndedSignal.WaitOne(2000));
                }
            }

            // The handle is closed last, after any event loop has been told to end.
            handle = internalSerialStream.GetType().GetField("_handle", BindingFlags.Instance | BindingFlags.NonPublic);
            if (handle != null)
            {
                ((SafeFileHandle)handle.GetValue(internalSerialStream)).Close();
            }
        }

        #endregion

        #region Wait

        /// <summary>
        /// These fields are static: one set of flags and one event shared by every instance in the
        /// process. This flag is true while the card-info loop waits for a transaction result.
        /// </summary>
        private static bool _isWaitingForTransaction;
        /// <summary>
        /// True while the card-info loop is reading cards. While it is true, SignalAutoResetEvent
        /// never sets the event.
        /// </summary>
        private static bool _isWaitingForCardInfo;
        /// <summary>
        /// Marked volatile. StopGettingCardInfo writes it, and the loop thread reads it after each
        /// wait.
        /// </summary>
        private static volatile bool _isCardInfoStopRequested;
        /// <summary>
        /// Starts unsignalled and resets itself after releasing one waiter, so each Set wakes at
        /// most one WaitOne. A Set with no waiter stays pending until StarGettingCardInfo resets
        /// the event.
        /// </summary>
        private static readonly AutoResetEvent AutoResetEvent = new AutoResetEvent(false);

        #endregion

        #endregion
    }
}
