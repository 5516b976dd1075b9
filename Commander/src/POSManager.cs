/*
 * Drives POS transactions over a serial channel through one shared instance. Init creates the
 * channel and test-opens it. After that, Purchase, PurchaseByInvoiceNumber and Start each build a
 * TLV message, and SendCommandAndGetResponse opens the port, sends, waits for a framed reply,
 * closes the port and parses the TLV tags into a ResponseBean. Failures to open, send or receive
 * come back as a ResponseBean with Success false and an ErrorCode instead of an exception. The
 * channel is shared by all callers, and calling Init again replaces it.
 */
using Commander.Bean;
using Commander.Channel;
using Commander.Enumes;
using Commander.Properties;
using System;
using System.Configuration;
using System.IO.Ports;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using TosanProtocol;
using TosanProtocol.Enums;
using TosanProtocol.Utility;
using TosanProtocol.Classes;


namespace Commander
{
    [ComVisible(false)]
    public class POSManager
    {
        private static POSManager _instance = null;
        private static object objectLock = new object();

        /// <summary>
        /// Null until an Init overload runs. If a command is sent before that, Open catches the
        /// resulting exception and the result is ConnectionError.
        /// </summary>
        public SerialPortChannel channel { get; set; }

        /// <summary>
        /// Characters per receipt line, used when splitting or padding additional data;
        /// FixFarsiString uses a literal 23 instead.
        /// </summary>
        int MAX_LINE_SIZE = 23;

        /// <summary>
        /// Created lazily under objectLock so that concurrent first calls still get a single
        /// instance; the lock is taken on every access.
        /// </summary>
        public static POSManager Instance
        {
            get
            {
                lock (objectLock)
                {
                    if (_instance == null)
                    {
                        _instance = new POSManager();
                        return _instance;
                    }
                    else
                        return _instance;
                }
            }
        }
        /// <summary>
        /// Opens the port for this one exchange and closes it afterwards, so each command uses its
        /// own connection. The nested checks pick exactly one error code: ConnectionError when
        /// opening fails, SendDataError when the write fails, ResponseIsNull when no framed reply
        /// arrives, and ResponseCanNotBeParsed when parsing gives null.
        /// </summary>
        private ResponseBean SendCommandAndGetResponse(byte[] command)
        {
            ResponseBean result = null;
            if (Open())
            {
                if (channel.SendCommand(command) == 0)        // 0 = Success
                {
                    byte[] response = channel.GetResponse();
                    if (response.Length > 0)
                    {
                        result = ParseResponse(response);
                        if (result == null)     //parse response
                        {
                            result = new ResponseBean();
                            result.Success = false;
                            result.ErrorCode = (int)ErrorCodes.ResponseCanNotBeParsed;
                        }
                    }
                    else                        // response was null
                    {
                        result = new ResponseBean();
                        result.Success = false;
                        result.ErrorCode = (int)ErrorCodes.ResponseIsNull;
                    }
                }
                else    // Error occurs while transmitting commands
                {
                    result = new ResponseBean();
                    result.Success = false;
                    result.ErrorCode = (int)ErrorCodes.SendDataError;
                }

                // Runs whether or not the send and read succeeded, which frees the port for the
                // next call.
                Close();
            }
            else       // Cannot Connect to POS Machine
            {
                result = new ResponseBean();
                result.Success = false;
                result.ErrorCode = (int)ErrorCodes.ConnectionError;
            }

            return result;
        }
        private ResponseBean ParseResponse(byte[] ResponseData)
        {
            ResponseBean result = new ResponseBean();
            TLVManager TLVMan = new TLVManager();
            // TransactionInfo is created only when at least one tag was parsed; the lookups below
            // assign into it only after a tag matched.
            TLVMan.Parse(ResponseData); if (TLVMan.Tags.Count > 0) result.TransactionInfo = new Transaction();

            List<TLV> TLVList;

            #region Get Invoice RRN

            // Each lookup takes the first TLV with the tag and ignores any repeats; the invoice
            // number tag is stored as RRN.
            TLVList = TLVMan.GetTLVs(TagUtility.InvoiceNumber);
            if (TLVList.Count > 0)
                result.TransactionInfo.RRN = TLVList[0].GetASCII();

            #endregion

            #region Get Amount

            TLVList = TLVMan.GetTLVs(TagUtility.Amount);
            if (TLVList.Count > 0)
            {
                result.TransactionInfo.Amount = TLVList[0].GetASCII();
            }
            #endregion

            #region Get Terminal Code
            TLVList = TLVMan.GetTLVs(TagUtility.TerminalCode);
            if (TLVList.Count > 0)
            {
                result.TransactionInfo.TerminalCode = TLVList[0].GetASCII();
            }

            #endregion

            #region Get Customer Account

            TLVList = TLVMan.GetTLVs(TagUtility.CustomerAccount);
            if (TLVList.Count > 0)
            {
                result.TransactionInfo.AccountNumber = TLVList[0].GetASCII();
            }
            #endregion

            #region Get TransactionSerial

            TLVList = TLVMan.GetTLVs(TagUtility.TransactionSerial);
            if (TLVList.Count > 0)
                result.TransactionInfo.TransactionSerial = TLVList[0].GetASCII();

            #endregion

            #region Get Batch Number

            TLVList = TLVMan.GetTLVs(TagUtility.BatchNumber);
            if (TLVList.Count > 0)
            {
                result.TransactionInfo.BatchNumber = TLVList[0].GetASCII();
            }
            #endregion

            #region Get Response Code

            TLVList = TLVMan.GetTLVs(TagUtility.ResponseCode);
            if (TLVList.Count > 0)
            {
                // Success means only that a response code tag was present; the code's value is not
                // checked. Its first byte becomes ActionCode and its second ReasonCode, each as
                // two uppercase hex digits, so bytes 0x00 0x0A give "00" and "0A".
                result.TransactionInfo.ActionCode = string.Format("{0:X2}", TLVList[0].V.Data[0]);
                result.TransactionInfo.ReasonCode = string.Format("{0:X2}", TLVList[0].V.Data[1]);
                result.Success = true;
            }
            #endregion

            #region Get PAN

            TLVList = TLVMan.GetTLVs(TagUtility.PAN);
            if (TLVList.Count > 0)
            {
                result.TransactionInfo.PAN = TLVList[0].GetASCII();
            }

            #endregion

            #region Get Full Name

            TLVList = TLVMan.GetTLVs(TagUtility.FullName);
            if (TLVList.Count > 0)
            {
                result.TransactionInfo.FullName = TLVList[0].GetASCII();
            }

            #endregion

            #region Get Transaction Type
            TLVList = TLVMan.GetTLVs(TagUtility.TransactionType);
            if (TLVList.Count > 0)
            {
                result.TransactionInfo.TransactionType = TLVList[0].GetASCII();
            }
            #endregion

            #region Get Additional Data

            TLVList = TLVMan.GetTLVs(TagUtility.AdditionalData);
            if (TLVList.Count > 0)
            {
                result.TransactionInfo.AdditionalData = TLVList[0].GetASCII();
            }

            #endregion

            #region Get Original Amount

            TLVList = TLVMan.GetTLVs(TagUtility.OriginalAmount);
            if (TLVList.Count > 0)
            {
                result.TransactionInfo.OriginalAmount = TLVList[0].GetASCII();
            }

            #endregion

            #region Get Transaction DateTime

            TLVList = TLVMan.GetTLVs(TagUtility.TransactionDateTime);
            if (TLVList.Count > 0)
            {
                result.TransactionInfo.TransactionDateTime = TLVList[0].GetASCII();
            }

            #endregion

            return result;
        }
        /// <summary>
        /// Opens only when the port is not already open, and reports any exception as false instead
        /// of throwing.
        /// </summary>
        private bool Open()
        {
            try
            {
                if (!channel.IsOpen)
                {
                    channel.Open();
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Failures while closing are also swallowed and reported as false.
        /// </summary>
        private bool Close()
        {
            try
            {
                if (channel.IsOpen)
                {
                    channel.Close();
                }
                return true;
            }
            catch (System.Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// The timeout is in seconds; the channel converts it to milliseconds. The port is opened
        /// and at once closed, so the return value tells whether it could be opened. The channel
        /// stays assigned even when this returns false.
        /// </summary>
        public bool Init(String portName, String baudRate, int timeOut)
        {
            channel = new SerialPortChannel();

            channel.Init(new string[] { portName, baudRate, timeOut.ToString() });

            bool b = Open();
            Close();
            return b;
        }
        /// <summary>
        /// Reads the three SerialPort_* keys from the config file of this assembly, not of the host
        /// process; a missing key throws when its Value is read.
        /// </summary>
        public bool Init()
        {
            ////get configuration settings from app.config
            Configuration _configuration = ConfigurationManager.OpenExeConfiguration(this.GetType().Assembly.Location);

            channel = new SerialPortChannel();

            channel.Init(new string[] {  _configuration.AppSettings.Settings["SerialPort_Com"].Value,
                                        _configuration.AppSettings.Settings["SerialPort_BaudRate"].Value,
                                        _configuration.AppSettings.Settings["SerialPort_Timeout"].Value});
            bool b = Open();
            Close();
            return b;
        }
        /// <summary>
        /// Builds the purchase TLV message. Each optional part is added only when supplied, so a
        /// null code page or print type leaves that tag out of the message.
        /// </summary>
        public ResponseBean Purchase(String amount, String additionalData, CodePages? codePage, PrintTypes? printType, bool? fixFarsiString)
        {
            TLVManager tlvManager = new TLVManager();

            if (!string.IsNullOrEmpty(amount) && amount.Length > 0)
                tlvManager.ADD(TagUtility.Amount, amount);

            if (!string.IsNullOrEmpty(additionalData))
            {
                string finalString = string.Empty;

                // Reverses the order of MAX_LINE_SIZE chunks, each followed by a space. For
                // example, 50 characters split into A (0-22), B (23-45) and C (46-49) become "C B
                // A ", and the trailing space is sent too.
                if (fixFarsiString != null && fixFarsiString == true)
                {
                    for (int index = 0; index < additionalData.Length; index = index + MAX_LINE_SIZE)
                    {
                        if ((additionalData.Length - index) > MAX_LINE_SIZE)
                        {
                            finalString = additionalData.Substring(index, MAX_LINE_SIZE) + " " + finalString;
                        }
                        else
                            finalString = additionalData.Substring(index) + " " + finalString;
                    }
                }
                else
                    finalString = additionalData;

                tlvManager.ADDAdditionalData(finalString);
            }

            if (codePage != null && codePage.HasValue)
                tlvManager.ADD(TagUtility.DataCodePage, (byte)codePage);

            if (printType != null && printType.HasValue)
                tlvManager.ADD(TagUtility.PrintType, (byte)printType);

            return SendCommandAndGetResponse(tlvManager.Serialize());
        }
        /// <summary>
        /// Like Purchase, but pads the additional data and the invoice number to whole lines, adds
        /// a labelled invoice line, and applies the chunk reversal once to the combined text.
        /// </summary>
        public ResponseBean PurchaseByInvoiceNumber(String amount, String additionalData, string invoiceNumber, CodePages? codePage, PrintTypes? printType, bool? fixFarsiString)
        {
            TLVManager tlvManager = new TLVManager();

            if (!string.IsNullOrEmpty(amount) && amount.Length > 0)
                tlvManager.ADD(TagUtility.Amount, amount);

            string finalString = string.Empty;
            if (!string.IsNullOrEmpty(additionalData))
            {
                if (fixFarsiString != null && fixFarsiString == true)
                {
                    // Pads to the next whole line: 23-character lines when reversing, 24
                    // otherwise. Because count+1 is used, a length that is already a multiple
                    // still gets a full blank line, so 24 characters at width 24 become 48.
                    int count = (additionalData.Length / MAX_LINE_SIZE);
                    finalString = additionalData.PadRight((count + 1) * MAX_LINE_SIZE, ' ');
                }
                else
                {
                    int count = (additionalData.Length / (MAX_LINE_SIZE + 1));
                    finalString = additionalData.PadRight((count + 1) * (MAX_LINE_SIZE + 1), ' ');
                }
            }

            if (!string.IsNullOrEmpty(invoiceNumber))
            {
                // The label sits between newlines so the number prints below it; when
                // additionalData is empty, the text starts with this label.
                finalString += "\nشماره فاکتور:        \n";
                if (fixFarsiString != null && fixFarsiString == true)
                {
                    int count = (invoiceNumber.Length / MAX_LINE_SIZE);
                    finalString += invoiceNumber.PadRight((count + 1) * MAX_LINE_SIZE, ' ');
                }
                else
                {
                    int count = (invoiceNumber.Length / (MAX_LINE_SIZE + 1));
                    finalString += invoiceNumber.PadRight((count + 1) * (MAX_LINE_SIZE + 1), ' ');
                }
            }

            if (!string.IsNullOrEmpty(finalString))
            {
                // Reversal runs over the padded text, label and newlines included, in 23-character
                // chunks.
                if (fixFarsiString != null && fixFarsiString == true)
                    finalString = FixFarsiString(finalString);
                tlvManager.ADDAdditionalData(finalString);
            }

            if (codePage != null && codePage.HasValue)
                tlvManager.ADD(TagUtility.DataCodePage, (byte)codePage);

            if (printType != null && printType.HasValue)
                tlvManager.ADD(TagUtility.PrintType, (byte)printType);

            return SendCommandAndGetResponse(tlvManager.Serialize());
        }
        /// <summary>
        /// Sends only the START command tag and returns the terminal's reply like any other
        /// exchange.
        /// </summary>
        public ResponseBean Start()
        {
            TLVManager tlvManager = new TLVManager();
            tlvManager.SetCommand("START");
            return SendCommandAndGetResponse(tlvManager.Serialize());
        }

        /// <summary>
        /// Splits the text into 23-character chunks from the start and prepends each chunk plus a
        /// space to the result, which reverses their order. With 46 characters, A (0-22) and B
        /// (23-45) become "B A ". An empty string returns empty.
        /// </summary>
        private string FixFarsiString(string FarsiString)
        {
            string returnString = "";

            int start = 0;
            while (start < FarsiString.Length)
            {
                if (FarsiString.Length - start > 23)
                {
                    returnString = FarsiString.Substring(start, 23) + " " + returnString;
                    start += 23;
                }
                else
                {
                    returnString = FarsiString.Substring(start) + " " + returnString;
                    start = FarsiString.Length;
                }
            }
            return returnString;
        }
    }
}
