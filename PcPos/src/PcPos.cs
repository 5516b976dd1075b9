/*
 * Builds a length-prefixed text request for a payment terminal, sends it over TCP or a serial
 * port, and parses the reply into a PcPosResponse. The caller fills SendPacket, usually through
 * the constructor, and sets ConnectionType, IpAddress and Port or COMPort, and TimeOut before
 * calling SendRecv. SendRecv checks the amount and connection settings, serializes with
 * CreateMessage, then appends each received chunk to RecvString and reruns ParseResp until the
 * reply parses. Results are left in RecvPacket, RecvString and LastError, and the return value is
 * 0 when a parsed reply carries response code 0 and -1 on a failed check, an error or any other
 * reply.
 */
using System;
using System.Text;
using System.Net.Sockets;
using System.Net;
using System.IO.Ports;
using System.Diagnostics;

namespace PcPos
{
    /// <summary>
    /// Request fields, which CreateMessage writes in this same order; CheckSum is appended last
    /// with no length prefix.
    /// </summary>
    public struct PcPosMessage
    {
        public int ECRType { get; set; }
        public string BillNumber { get; set; }
        public string Amount { get; set; }
        public string IBAN { get; set; }
        public string CustomerName { get; set; }
        public int TranactionType { get; set; }
        public string AdditionalData { get; set; }
        public string OriginalAmount { get; set; }
        public int TimeOut { get; set; }
        public int ReceiptType { get; set; }
        public string CheckSum { get; set; }
    }
    /// <summary>
    /// Holds one request, the connection settings and the last reply; each SendRecv call opens and
    /// closes its own socket or serial port.
    /// </summary>
    public class PcPos
    {
        /// <summary>
        /// Values for ConnectionType; SendRecv also requires SendPacket.ECRType to equal Ethernet
        /// on both transports.
        /// </summary>
        public const int Ethernet = 1;
        public const int Com = 2;
        public string SendString { get; set; }
        public string RecvString { get; set; }
        /// <summary>
        /// Seconds to wait for a reply: the socket receive timeout and the serial polling limit.
        /// SendPacket.TimeOut is separate and only goes into the message.
        /// </summary>
        public int TimeOut = 20;
        /// <summary>
        /// Set when SendRecv detects a failure; a completed TCP exchange sets it empty even when
        /// the terminal rejects the request.
        /// </summary>
        public string LastError;
        public int ConnectionType = Ethernet;
        public string IpAddress;
        public int Port;
        public string COMPort;
        public PcPosMessage SendPacket;
        /// <summary>
        /// ParseResp assigns into this struct field directly. A failed parse sets valid to false
        /// but keeps fields from the earlier attempt.
        /// </summary>
        public PcPosResponse RecvPacket = new PcPosResponse();

        /// <summary>
        /// _EcrType only goes into the message. ConnectionType is set to Ethernet here, so serial
        /// use needs it changed after construction.
        /// </summary>
        public PcPos(int _EcrType = PcPos.Ethernet, string _BillNumber = "", string _Amount = "", string _IBAN = "", string _CustomerName = "", int _TranactionType = 0, string _AdditionalData = "", string _OriginalAmount = "", int _TimeOut = 0, int _ReceiptType = 0)
        {
            SendPacket = new PcPosMessage { ECRType = _EcrType, AdditionalData = _AdditionalData, Amount = _Amount, OriginalAmount = _OriginalAmount, IBAN = _IBAN, TranactionType = _TranactionType, CustomerName = _CustomerName, BillNumber = _BillNumber, ReceiptType = _ReceiptType, TimeOut = _TimeOut, CheckSum = ""};
            ConnectionType = PcPos.Ethernet;
        }
        /// <summary>
        /// Each field is written as its length in two decimal digits followed by its text, e.g.
        /// Amount "15000" becomes "0515000" and ECRType 1 becomes "011".
        /// </summary>
        public string CreateMessage()
        {
            try
            {
                // TranactionType is padded to two digits before its length is taken, so 3 is
                // written as "0203".
                SendString = "@@PNA@@"
                    + SendPacket.ECRType.ToString().Length.ToString("00") + SendPacket.ECRType.ToString()
                    + SendPacket.BillNumber.Length.ToString("00") + SendPacket.BillNumber
                    + SendPacket.Amount.Length.ToString("00") + SendPacket.Amount
                    + SendPacket.IBAN.Length.ToString("00") + SendPacket.IBAN
                    + SendPacket.CustomerName.Length.ToString("00") + SendPacket.CustomerName
                    + SendPacket.TranactionType.ToString("00").Length.ToString("00") + SendPacket.TranactionType.ToString("00")
                    + SendPacket.AdditionalData.Length.ToString("00") + SendPacket.AdditionalData
                    + SendPacket.OriginalAmount.Length.ToString("00") + SendPacket.OriginalAmount
                    + SendPacket.TimeOut.ToString().Length.ToString("00") + SendPacket.TimeOut.ToString()
                    + SendPacket.ReceiptType.ToString().Length.ToString("00") + SendPacket.ReceiptType.ToString()
                    + SendPacket.CheckSum;
            }
            catch
            {
                // Reached when a string field is null and its Length call throws; the empty result
                // is still encoded and sent by SendRecv.
                SendString = string.Empty;
            }
            return SendString;
        }
        private void ParseResp(string Resp)
        {
            int len;
            int Idx = 0;
            try
            {
                if (Resp.Substring(0, 7) != "@@PNA@@")
                {
                    RecvPacket.valid = false;
                    return;
                }
                Idx += 7;
                // A length prefix that is not two digits makes ushort.Parse throw, ending the
                // parse as invalid.
                len = ushort.Parse(Resp.Substring(Idx, 2));
                Idx += 2; //for len field
                RecvPacket.TerminalId = Resp.Substring(Idx, len);
                Idx += len;
                len = ushort.Parse(Resp.Substring(Idx, 2));
                Idx += 2; //for len field
                RecvPacket.STAN = Resp.Substring(Idx, len);
                Idx += len;
                len = ushort.Parse(Resp.Substring(Idx, 2));
                Idx += 2; //for len field
                RecvPacket.RRN = Resp.Substring(Idx, len);
                Idx += len;
                len = ushort.Parse(Resp.Substring(Idx, 2));
                Idx += 2; //for len field
                RecvPacket.BatchNumber = Resp.Substring(Idx, len);
                Idx += len;
                len = ushort.Parse(Resp.Substring(Idx, 2));
                Idx += 2; //for len field
                // A zero-length field leaves responseType at its previous value.
                if (len > 0)
                {
                    RecvPacket.responseType = int.Parse(Resp.Substring(Idx, len));
                }
                Idx += len;
                len = ushort.Parse(Resp.Substring(Idx, 2));
                Idx += 2; //for len field
                if (len > 0)
                {
                    // SendRecv treats code 0 as success; a zero-length field keeps the earlier
                    // code.
                    RecvPacket.responseCode = int.Parse(Resp.Substring(Idx, len));
                }
                Idx += len;
                len = ushort.Parse(Resp.Substring(Idx, 2));
                Idx += 2; //for len field
                RecvPacket.pan = Resp.Substring(Idx, len);
                Idx += len;
                len = ushort.Parse(Resp.Substring(Idx, 2));
                Idx += 2; //for len field
                RecvPacket.Time = Resp.Substring(Idx, len);
                Idx += len;
                // Characters after the Time field are ignored.
                RecvPacket.valid = true;
            }
            catch
            {
                RecvPacket.valid = false;
            }
        }
        /// <summary>
        /// Returns 0 or -1 and leaves details in LastError, RecvString and RecvPacket.
        /// </summary>
        public int SendRecv()
        {
            if (SendPacket.Amount == string.Empty)
            {
                LastError = "Amount Error";
                return -1;
            }
            long amount;
            // A non-numeric amount leaves amount at 0, so it fails the minimum check below; "999"
            // is rejected and "1000" accepted.
            long.TryParse(SendPacket.Amount, out amount);
            if(amount < 1000)
            {
                LastError = "Amount Error";
                return -1;
            }
            if (ConnectionType == Ethernet)
            {
                if (IpAddress == null || IpAddress == string.Empty || Port == 0)
                {
                    LastError = "IP Address or Port Number Error";
                    return -1;
                }
                Socket clientSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                IPEndPoint endPoint = new IPEndPoint(IPAddress.Parse(IpAddress), Port);
                try
                {
                    clientSocket.Connect(endPoint);
                }
                catch (Exception ex)
                {
                    LastError = ex.Message;
                    return -1;
                }
                clientSocket.Blocking = true;
                clientSocket.SendTimeout = 1000;
                // Milliseconds: the default TimeOut of 20 gives 20000. When it expires, Receive
                // throws a SocketException that the catch below handles.
                clientSocket.ReceiveTimeout = TimeOut*1000;
                if (SendPacket.ECRType == PcPos.Ethernet)
                {
                    byte[] bytesSend;
                    bytesSend = Encoding.ASCII.GetBytes(CreateMessage());
                    // Each Receive call reads at most 1024 bytes; longer replies need more passes
                    // of the loop.
                    var bytes = new byte[1024];
                    try
                    {
                        clientSocket.Send(bytesSend);
                        // Receive is repeated until the reply parses or the terminal closes the
                        // connection, so a reply split across packets is read whole.
                        Decoder decoder = Encoding.UTF8.GetDecoder();
                        RecvString = string.Empty;
                        int bytesRec;
                        do
                        {
                            // A return of 0 means the terminal closed the connection, which ends
                            // the loop.
                            bytesRec = clientSocket.Receive(bytes);
                            char[] byteChar = new char[bytesRec];
                            // The request is encoded as ASCII but the reply is decoded as UTF-8, so a
                            // multibyte reply can hold fewer chars than bytesRec. Only the decoded
                            // chars are kept.
                            int charCount = decoder.GetChars(bytes, 0, bytesRec, byteChar, 0);
                            RecvString += new string(byteChar, 0, charCount);
                            ParseResp(RecvString);
                        } while (!RecvPacket.valid && bytesRec > 0);
                        // The loop can also end with valid false if the peer closed before a full
                        // reply arrived.
                        clientSocket.Close();
                        LastError = string.Empty;
                        // A valid reply with a nonzero responseCode returns -1 while LastError
                        // stays empty.
                        if (RecvPacket.valid && RecvPacket.responseCode == 0)
                            return 0;
                        else
                            return -1;
                    }
                    catch (SocketException e)
                    {
                        LastError = e.Message;
                        clientSocket.Close();
                        return -1;
                    }
                }
                else
                {
                    LastError = "ECR Type Error";
                    clientSocket.Close();
                    return -1;
                }
            }
            else if (ConnectionType == Com)
            {
                if (COMPort == null || COMPort == string.Empty)
                {
                    LastError = "COM Error";
                    return -1;
                }
                // Fixed at 115200 baud, 8 data bits, no parity and one stop bit.
                SerialPort serialPort = new SerialPort(COMPort, 115200, Parity.None, 8, StopBits.One);
                try
                {
                    if (!serialPort.IsOpen)
                        serialPort.Open();
                }
                catch (Exception ex)
                {
                    LastError = ex.Message;
                    return -1;
                }
                if (SendPacket.ECRType == PcPos.Ethernet)
                {
                    byte[] bytesSend;
                    bytesSend = Encoding.ASCII.GetBytes(CreateMessage());
                    try
                    {
                        serialPort.Write(bytesSend,0, bytesSend.Length);
                    }
                    catch (Exception ex)
                    {
                        LastError = ex.Message;
                        serialPort.Close();
                        return -1;
                    }

                    // ReadExisting does not wait for data, so the loop keeps polling, and the
                    // stopwatch limits the whole wait to TimeOut seconds.
                    Stopwatch sw = new Stopwatch();
                    sw.Start();
                    string _str = string.Empty;
                    RecvString = string.Empty;
                    while (sw.Elapsed < TimeSpan.FromSeconds(TimeOut))
                    {
                        _str = serialPort.ReadExisting();
                        if (_str != string.Empty)
                        {
                            // RecvString is cleared before the loop and appended to, so a reply
                            // split across reads is parsed whole.
                            RecvString += _str;
                            ParseResp(RecvString);
                            // Any valid parse ends the exchange; the response code decides between
                            // 0 and -1.
                            if (RecvPacket.valid && RecvPacket.responseCode == 0)
                            {
                                serialPort.Close();
                                return 0;
                            }
                            else if (RecvPacket.valid == true)
                            {
                                serialPort.Close();
                                return -1;
                            }
                        }
                    }
                    sw.Stop();
                    // Timed out without a valid reply; LastError keeps its previous value.
                    serialPort.Close();
                    return -1;
                }
                else
                {
                    LastError = "ECR Type Error";
                    serialPort.Close();
                    return -1;
                }
            }
            // Reached when ConnectionType is neither Ethernet nor Com, with no data exchanged.
            return 0;
        }
    }
}
