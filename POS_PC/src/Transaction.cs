/*
 * Checks digit-only input fields and communication settings, opens the link to the device, and
 * decodes its fixed-width replies. IsCardSwiped is the entry point for the link. Over TCP/IP it
 * binds a listener, optionally starts a timer thread that closes it, and accepts one connection.
 * Over any other setting it opens a new serial port from the PC_PORT settings and trades a
 * "Ready?" handshake. ExtractReceiveMsg checks a reply's length, CRC, process code and amount,
 * then stores its fields in the m_ members that the read-only style properties return.
 * TCPSocketClose releases the accepted socket and the shared listener field that StopListener may
 * also clear, and the BCD helpers pack and unpack decimal digits in nibbles.
 */
using System;
using System.Text;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Net;
using System.Net.Sockets;

namespace POS_PC
{
    public partial class Transaction
    {
        /// <summary>
        /// The PC_PORT_ properties pass straight through to PC_PORT; IsCardSwiped copies the name,
        /// baud rate, parity, data bits and stop bits into a new SerialPort on each call, so a
        /// change applies from the next handshake on.
        /// </summary>
        public string PC_PORT_Name
        {
            get { return PC_PORT.PortName; }
            set { PC_PORT.PortName = value; }
        }
        public int PC_PORT_BaudRate
        {
            get { return PC_PORT.BaudRate; }
            set { PC_PORT.BaudRate = value; }
        }
        public Parity PC_PORT_Parity
        {
            get { return PC_PORT.Parity; }
            set { PC_PORT.Parity = value; }
        }
        public int PC_PORT_DataBits
        {
            get { return PC_PORT.DataBits; }
            set { PC_PORT.DataBits = value; }
        }
        public StopBits PC_PORT_StopBits
        {
            get { return PC_PORT.StopBits; }
            set { PC_PORT.StopBits = value; }
        }
        /// <summary>
        /// IsCardSwiped does not copy this value; its own port uses a fixed 2000 ms read timeout.
        /// </summary>
        public int PC_PORT_ReadTimeout
        {
            get { return PC_PORT.ReadTimeout; }
            set { PC_PORT.ReadTimeout = value; }
        }
        public String SerialTransaction
        {
            // After ExtractReceiveMsg runs, holds the 6 characters at offset 8 of a successful
            // reply, or the placeholder zeros it starts with when the reply is rejected before the
            // copy.
            get { return m_SerialTransaction; }
            set { m_SerialTransaction = null; }
        }
        public String TraceNumber
        {
            // Set from the 12 characters at offset 26 of a successful reply, otherwise twelve
            // placeholder zeros.
            get { return m_TraceNumber; }
            set { m_TraceNumber = null; }
        }
        public String TerminalNo
        {
            // Set from the 8 characters at offset 38 of a successful reply.
            get { return m_TerminalNo ; }
            set { m_TerminalNo = null; }
        }
        public String TransactionDate
        {
            // Set from the 10 characters at offset 46 of a successful reply.
            get { return m_TransactionDate; }
            set { m_TransactionDate = null; }
        }
        public String TransactionTime
        {
            // Set from the 5 characters at offset 80 of a successful reply.
            get { return m_TransactionTime; }
            set { m_TransactionTime = null; }
        }
        public String PAN
        {
            // Set from the 4 characters at offset 56 of a successful reply.
            get { return m_PAN; }
            set { m_PAN = null; }
        }
        public String BIN
        {
            // Set from the 6 characters at offset 60 of a successful reply.
            get { return m_BIN; }
            set { m_BIN = null; }
        }
        public String AccountNo
        {
            // Set from the 14 characters at offset 66 of a successful reply.
            get { return m_AccountNo; }
            set { m_AccountNo = null; }
        }
        public String ReasonCode
        {
            // Empty after ExtractReceiveMsg unless the reply's status was a number from 1 to 99,
            // which is then stored as two characters.
            get { return m_ReasonCode; }
            set { m_ReasonCode = null; }
        }

        /// <summary>
        /// Compares case-insensitively, so "serial", "Serial" and "tcp/ip" all pass; a null string
        /// throws inside the try and gives false.
        /// </summary>
        bool IsPosPcCommuConfigOK(string InputCommu)
        {
            try
            {
                if (InputCommu.Length == 0) return false;
                if ((InputCommu.ToUpper() == ("SERIAL").ToUpper()) || (InputCommu.ToUpper() == ("TCP/IP").ToUpper()))
                {
                    return true;
                }
                return false;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts 4 or 5 characters that parse to 1024..65535; for example "8080" passes, "0080"
        /// fails as 80, and "70000" fails because the conversion overflows and the catch returns
        /// false.
        /// </summary>
        bool TCP_SocketPortNumberValidity(string InputPortNumber)
        {
            try
            {
                if ((InputPortNumber.Length < 4) || (InputPortNumber.Length > 5))
                {
                    return false;
                }
                UInt16 PortNumber = Convert.ToUInt16(InputPortNumber);
                if (PortNumber < 1024) return false;

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts 2000 to 600000 inclusive; both bounds pass.
        /// </summary>
        bool TCP_SocketRecTimeoutValidity(int InputTimeout)
        {
            if ((InputTimeout < 2000) || (InputTimeout > 600000)) return false;
            else return true;
        }

        /// <summary>
        /// Uses the same inclusive 2000..600000 range as TCP_SocketRecTimeoutValidity.
        /// </summary>
        bool TimeoutValidity(int InputTimeout)
        {
            if ((InputTimeout < 2000) || (InputTimeout > 600000)) return false;
            else return true;
        }

        /// <summary>
        /// Only checks for a non-empty name; with no try block, a null name throws
        /// NullReferenceException out of this method.
        /// </summary>
        bool PortNameValidity(string InputPortName)
        {
            if (InputPortName.Length == 0) return false;
            else return true;
        }

        /// <summary>
        /// Accepts 1 to 12 digits that are not all zero; for example "000150" passes as 150, while
        /// "000" and "12.5" fail.
        /// </summary>
        bool AmountValidity(string InputAmount)
        {
            int i;

            try
            {
                if (InputAmount.Length == 0) return false;
                if (InputAmount.Length > 12) return false;
                for (i = 0; i < InputAmount.Length; i++)
                {
                    // Parsing each character on its own rejects signs, spaces and separators that
                    // Convert.ToInt64 would otherwise accept, because no single one of them parses
                    // as an int.
                    Int32 x = int.Parse(InputAmount[i].ToString());
                }
                Int64 y = Convert.ToInt64(InputAmount);
                // Twelve digits always fit in Int64, so this conversion only serves the zero test.
                if (y == 0) return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The field is optional, so an empty string passes, but a non-empty one must have 3 to 17
        /// digits and not be all zeros.
        /// </summary>
        bool PayerIDValidity(string InputPayerID)
        {
            int i;
            try
            {
                if (InputPayerID.Length == 0) return true;
                if (InputPayerID.Length < 3 || (InputPayerID.Length > 17)) return false;

                for (i = 0; i < InputPayerID.Length; i++)
                {
                    Int32 x = int.Parse(InputPayerID[i].ToString());
                }
                // Walks the leading zeros; reaching the last character while it is still '0' means
                // every digit was zero, so "000" fails and "0012" passes at the '1'.
                for (i = 0; i < InputPayerID.Length; i++)
                {
                    if ((InputPayerID[i] == '0') && (i == (InputPayerID.Length - 1)))
                        return false;
                    if (InputPayerID[i] != '0')
                        break;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Allows up to 20 digits, more than Int64 holds, so the all-zero test is done character by
        /// character rather than by conversion.
        /// </summary>
        bool AccountIDValidity(string InputAccountID)
        {
            int i;
            try
            {
                if (InputAccountID.Length == 0) return false;
                if (InputAccountID.Length > 20) return false;
                for (i = 0; i < InputAccountID.Length; i++)
                {
                    Int32 x = int.Parse(InputAccountID[i].ToString());
                }
                for (i = 0; i < InputAccountID.Length; i++)
                {
                    if ((InputAccountID[i] == '0') && (i == (InputAccountID.Length - 1)))
                        return false;
                    if (InputAccountID[i] != '0')
                        break;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Has no explicit length check: an empty string passes the loop but makes Convert.ToInt64
        /// throw, and more than 19 digits overflows, so both give false through the catch.
        /// </summary>
        bool BillIdValidity(string InputBillId)
        {
            int i;
            try
            {
                for (i = 0; i < InputBillId.Length; i++)
                {
                    Int32 x = int.Parse(InputBillId[i].ToString());
                }
                Int64 y = Convert.ToInt64(InputBillId);
                if (y == 0) return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same checks as BillIdValidity: digits only, nonzero, and within Int64 range.
        /// </summary>
        bool PayIdValidity(string InputPayId)
        {
            int i;
            try
            {
                for (i = 0; i < InputPayId.Length; i++)
                {
                    Int32 x = int.Parse(InputPayId[i].ToString());
                }
                Int64 y = Convert.ToInt64(InputPayId);
                if (y == 0) return false;
                return true;

            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Accepts 1 to 18 digits that are not all zero, using the same leading-zero walk as
        /// PayerIDValidity.
        /// </summary>
        bool ReferenceNumberValidity(string InputReferenceNumber)
        {
            int i;
            try
            {
                if (InputReferenceNumber.Length == 0) return false;
                if (InputReferenceNumber.Length > 18) return false;
                for (i = 0; i < InputReferenceNumber.Length; i++)
                {
                    Int32 x = int.Parse(InputReferenceNumber[i].ToString());
                }
                for (i = 0; i < InputReferenceNumber.Length; i++)
                {
                    if ((InputReferenceNumber[i] == '0') && (i == (InputReferenceNumber.Length - 1)))
                        return false;
                    if (InputReferenceNumber[i] != '0')
                        break;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same rules as AccountIDValidity, but capped at 10 digits.
        /// </summary>
        bool multiPayment_AccountIDValidity(string InputAccountID)
        {
            int i;
            try
            {
                if (InputAccountID.Length == 0) return false;
                if (InputAccountID.Length > 10) return false;
                for (i = 0; i < InputAccountID.Length; i++)
                {
                    Int32 x = int.Parse(InputAccountID[i].ToString());
                }
                for (i = 0; i < InputAccountID.Length; i++)
                {
                    if ((InputAccountID[i] == '0') && (i == (InputAccountID.Length - 1)))
                        return false;
                    if (InputAccountID[i] != '0')
                        break;
                }
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Same rules as AmountValidity, but capped at 10 digits.
        /// </summary>
        bool multiPayment_AmountValidity(string InputAmount)
        {
            int i;
            try
            {
                if (InputAmount.Length == 0) return false;
                if (InputAmount.Length > 10) return false;
                for (i = 0; i < InputAmount.Length; i++)
                {
                    Int32 x = int.Parse(InputAmount[i].ToString());
                }
                Int64 y = Convert.ToInt64(InputAmount);
                if (y == 0) return false;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Blocks until one client connects on the configured port on all IPv4 interfaces, and
        /// stores the connection in TransactionAcceptDescriptor for the later exchange.
        /// </summary>
        return_codes TCPSocket_Listen()
        {
            string POSPC_TCPCOMMU_SocketPortNumebr = Globals.POSPC_TCPCOMMU_SocketPortNumebr;

            try
            {
                // A non-numeric port string, or a port outside the range Bind accepts, lands in
                // the catch and gives ERR_PC_TCP_SOCKET_FAILED.
                int PortNumebr = int.Parse(POSPC_TCPCOMMU_SocketPortNumebr);
                DllListennerDescriptor = new Socket(AddressFamily.InterNetwork,
                        SocketType.Stream, ProtocolType.Tcp);
                IPEndPoint Ip_endpoint = new IPEndPoint(IPAddress.Any, PortNumebr);
                DllListennerDescriptor.Bind(Ip_endpoint);
                // A backlog of 1 is enough because only one connection is accepted per call.
                DllListennerDescriptor.Listen(1);
                // A timeout of zero means Accept waits with no limit. Otherwise StopListener closes
                // this listener after the timeout, which makes the blocking Accept throw, and this
                // method then returns ERR_PC_TCP_SOCKET_FAILED.
                if (Globals.POSPC_TCPCOMMU_SocketListenTimeout != 0)
                    new Thread(new ParameterizedThreadStart(StopListener)).Start(DllListennerDescriptor);
                // The listener stays open after this returns, until TCPSocketClose or the timer
                // closes it; closing it then does not close the accepted socket.
                TransactionAcceptDescriptor = DllListennerDescriptor.Accept();               
            }
            catch (Exception)
            {
                return return_codes.ERR_PC_TCP_SOCKET_FAILED;
            }
            return return_codes.RET_OK;
        }

        static void StopMe()
        {
            Thread.Sleep(Globals.POSPC_TCPCOMMU_SocketListenTimeout);

            try
            {
                DllListennerDescriptor.Close();
                DllListennerDescriptor = null;

            }
            catch (Exception)
            {
                
            }
        }
        private static void StopListener(object state)
        {
            // Closes only the listener this timer was started for, so a later transaction's
            // listener is left alone.
            Socket listener = (Socket)state;
            // The sleep runs on its own thread so Accept can block meanwhile; such a thread is a
            // foreground thread by default, so it keeps the process alive until the sleep ends.
            Thread.Sleep(Globals.POSPC_TCPCOMMU_SocketListenTimeout);
            try
            {
                listener.Close();
                // Reading the shared field before clearing it means a listener that a newer
                // TCPSocket_Listen call has stored there is not cleared.
                if (DllListennerDescriptor == listener) DllListennerDescriptor = null;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Releases the accepted connection first and then the listener; any exception, such as a
        /// field that is already null, is swallowed and skips the steps after it.
        /// </summary>
        void TCPSocketClose()
        {
            // The flag is cleared before the try, so it is reset even when closing the sockets
            // fails.
            IsCardSwipedFlag = false;

            try
            {
                TransactionAcceptDescriptor.Close();
                TransactionAcceptDescriptor = null;
                DllListennerDescriptor.Close();
                DllListennerDescriptor = null;

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Empties both buffers before closing; on a port that is not open, the first discard
        /// throws and the catch swallows it, so the method has no effect.
        /// </summary>
        void SerialPortClose(SerialPort POS_Serial_Port)
        {
            try
            {
                POS_Serial_Port.DiscardInBuffer();
                POS_Serial_Port.DiscardOutBuffer();
                POS_Serial_Port.Close();
            }
            catch (Exception)
            {
            }

        }
        /// <summary>
        /// Returns false only for the nine input-validation and unconfirmed-data codes listed,
        /// meaning the transaction can be retried with corrected input; every other code, RET_OK
        /// included, returns true.
        /// </summary>
        public bool IS_FATAL_ERROR(return_codes retCode)
        {
            if ((retCode == return_codes.ERR_POS_INVALID_INPUT_ACCOUNTID) || (retCode == return_codes.ERR_POS_INVALID_INPUT_PAYERID) || (retCode == return_codes.ERR_POS_INVALID_INPUT_AMOUNT) ||
                (retCode == return_codes.ERR_POS_INVALID_INPUT_REFRENCE_NUMBER) || (retCode == return_codes.ERR_POS_INVALID_INPUT_BILL_ID) || (retCode == return_codes.ERR_POS_INVALID_INPUT_PAYMENT_ID) || 
                (retCode == return_codes.ERR_POS_INVALID_INPUT_ADDITIONALDATA) || (retCode == return_codes.ERR_POS_INVALID_MULTI_PAYMENT_AMOUNT) || (retCode == return_codes.ERR_POS_UNCONFIRM_REC_DATA))
            {
                return false;
            }
            else return true;
        }
        /// <summary>
        /// Over TCP/IP this only waits for a connection. Otherwise it opens a serial port, sends
        /// "Ready?", and expects one line such as "0008OK03": a 4-digit length equal to the line's
        /// length, then "OK", then process code "03".
        /// </summary>
        public return_codes IsCardSwiped()
        {
            string send_data = "", rec_data = "";
            string POSPC_CommunicationType = Globals.POSPC_CommunicationType;
            return_codes retCode;


            // Any setting other than TCP/IP, not only "SERIAL", takes the serial path below.
            if (POSPC_CommunicationType.ToUpper() == ("TCP/IP").ToUpper())
            {
                retCode = TCPSocket_Listen();
                return retCode;
            }

            // A new port object is built for each call, and every return path below closes it, so
            // the port is not held between calls.
            SerialPort POS_Serial_Port = new SerialPort(PC_PORT.PortName, PC_PORT.BaudRate, PC_PORT.Parity, PC_PORT.DataBits, PC_PORT.StopBits);
            POS_Serial_Port.Handshake = Handshake.None;
            POS_Serial_Port.WriteTimeout = 15000;
            POS_Serial_Port.ReadTimeout = 2000;

            try
            {
                // ArgumentOutOfRangeException is caught before ArgumentException because it
                // derives from it; in the other order, bad parameters would be reported as a bad
                // port name.
                POS_Serial_Port.Open();
            }
            catch (UnauthorizedAccessException)
            {
                return return_codes.ERR_PC_PORT_ACCESS_FAILED;
            }
            catch (IOException)
            {
                return return_codes.ERR_PC_INVALID_PORT_STATE;
            }
            catch (ArgumentOutOfRangeException)
            {
                return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
            }
            catch (ArgumentException)
            {
                return return_codes.ERR_PC_INVALID_PORT_NAME;
            }
            catch (InvalidOperationException)
            {
                return return_codes.ERR_PC_PORT_OPEN_FAILED;
            }

            // Write sends the string without a line ending, while the reply is read with ReadLine,
            // so the device must end its answer with the port's NewLine.
            send_data = "Ready?";
            try
            {
                // The same ordering applies here: the two more specific ArgumentException types
                // come before the general one.
                POS_Serial_Port.Write(send_data);
            }
            catch (ArgumentOutOfRangeException)
            {
                POS_Serial_Port.Close();
                return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
            }
            catch (ArgumentNullException)
            {
                POS_Serial_Port.Close();
                return return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
            }
            catch (ArgumentException)
            {
                POS_Serial_Port.Close();
                return return_codes.ERR_PC_INVALID_PORT_NAME;
            }
            catch (TimeoutException)
            {
                POS_Serial_Port.Close();
                return return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
            }
            catch (InvalidOperationException)
            {
                POS_Serial_Port.Close();
                return return_codes.ERR_PC_PORT_OPEN_FAILED;
            }

            try
            {
                // ReadLine strips the line ending, so the length prefix counts only the visible
                // characters; "0008OK03" has 8.
                rec_data = POS_Serial_Port.ReadLine();
                POS_Serial_Port.Close();
                // A reply shorter than 8 characters or with a non-numeric length throws an
                // exception that is reported as ERR_PC_INVALID_REC_SIZE.
                if (Convert.ToInt16(rec_data.Substring(0, 4)) != rec_data.Length)
                {
                    return return_codes.ERR_PC_INVALID_REC_SIZE;
                }
                // The process code is checked before the status, so a reply with the wrong code
                // fails on that first even when it says "OK".
                if (rec_data.Substring(6, 2) != ("03"))
                {
                    return return_codes.ERR_PC_INVALID_REC_PROCESS_CODE;
                }

                if (rec_data.Substring(4, 2) == ("OK"))
                {
                    return return_codes.RET_OK;
                }
                else
                    return return_codes.ERR_POS_CARD_SWIPE_FAILED;
            }
            catch (TimeoutException)
            {
                // No line within the 2000 ms read timeout is treated as no card swiped, not as a
                // port fault.
                POS_Serial_Port.Close();
                return return_codes.ERR_POS_CARD_SWIPE_FAILED;
            }
            catch (FormatException)
            {
                POS_Serial_Port.Close();
                return return_codes.ERR_PC_INVALID_REC_SIZE;
            }
            catch (ArgumentOutOfRangeException)
            {
                POS_Serial_Port.Close();
                return return_codes.ERR_PC_INVALID_REC_SIZE;
            }
            catch (InvalidOperationException)
            {
                POS_Serial_Port.Close();
                return return_codes.ERR_PC_PORT_OPEN_FAILED;
            }
        }
        /// <summary>
        /// Expects an 89-character reply: 4-digit length, 2-character status, 2-digit process code,
        /// then fixed fields from offset 8 to 84 and a 4-character hex CRC at offset 85. It returns
        /// the status mapped to a return code and fills the m_ fields only on status "00".
        /// </summary>
        return_codes ExtractReceiveMsg(string recData, string TransPCode,string TransSendAmount)
        {
            // Resetting every output first means a rejected reply leaves placeholders rather than
            // values from an earlier transaction.
            m_SerialTransaction = "000000";
            m_TraceNumber = "000000000000";
            m_TerminalNo = "00000000";
            m_TransactionDate = "0000000000";
            m_TransactionTime = "00000";
            m_PAN = "0000";
            m_BIN = "000000";
            m_AccountNo = "00000000000000";
            m_ReasonCode = "";
            string sendamount = "", dataforcrc = "";

            CRCTool crctool = new CRCTool();

            return_codes retCode = return_codes.ERR_POS_PC_OTHER;

            try
            {
                // Unlike IsCardSwiped, a non-numeric or short length prefix here throws into the
                // outer catch and returns ERR_POS_PC_OTHER, not ERR_PC_INVALID_REC_SIZE.
                if (Convert.ToInt16(recData.Substring(0, 4)) != recData.Length)
                {
                    return return_codes.ERR_PC_INVALID_REC_SIZE;
                }
                // The CRC is only checked for process codes 02 and 04; for those, a reply shorter
                // than 89 characters throws here and returns ERR_POS_PC_OTHER, while other codes
                // can come back as short status-only replies such as "0008FE03".
                if ((TransPCode.Substring(0, 2) == ("02")) || (TransPCode.Substring(0, 2) == ("04")))
                {
                    // The pieces are contiguous, so this joins characters 4 through 84 in order,
                    // covering everything between the length prefix and the CRC.
                    dataforcrc = recData.Substring(4, 2) + recData.Substring(6, 2) + recData.Substring(8, 6) + recData.Substring(14, 12) + recData.Substring(26, 12) + recData.Substring(38, 8) +
                        recData.Substring(46, 10) + recData.Substring(56, 4) + recData.Substring(60, 6) + recData.Substring(66, 14) + recData.Substring(80, 5);
                    byte[] bytechar = ASCIIEncoding.ASCII.GetBytes(dataforcrc);

                    crctool.Init(CRCTool.CRCCode.CRC16);
                    UInt16 crcfast = (UInt16)crctool.crctablefast(bytechar);
                    // The CRC is printed as lowercase hex and padded to 4 digits, so 0x0A3F
                    // becomes "0a3f"; the comparison is case-sensitive, so an uppercase "0A3F" in
                    // the reply fails.
                    string hexvalue = crcfast.ToString("x");
                    hexvalue = hexvalue.PadLeft(4, '0');

                    if (!hexvalue.Equals(recData.Substring(85, 4)))
                    {
                        return return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;

                    }
                }
                // Only the first two characters of TransPCode are compared against the reply's
                // process code.
                if (recData.Substring(6, 2) != (TransPCode.Substring(0, 2)))
                {
                    return return_codes.ERR_PC_INVALID_REC_PROCESS_CODE;
                }

                if (recData.Substring(4, 2) == ("00"))
                {
                    sendamount = recData.Substring(14, 12);
                    // The comparison is between strings, so TransSendAmount must be the same 12
                    // characters with the same zero padding; 150 sent as "150" fails against
                    // "000000000150".
                    if (sendamount != TransSendAmount)
                        return return_codes.ERR_PC_INVALID_AMOUNT;
                    // These copies use the same offsets that fed the CRC, so the stored fields are
                    // the ones the CRC covered.
                    m_SerialTransaction = recData.Substring(8, 6);
                    m_TraceNumber = recData.Substring(26, 12);
                    m_TerminalNo = recData.Substring(38, 8);
                    m_TransactionDate = recData.Substring(46, 10);
                    m_PAN = recData.Substring(56, 4);
                    m_BIN = recData.Substring(60, 6);
                    m_AccountNo = recData.Substring(66, 14);
                    m_TransactionTime = recData.Substring(80, 5);
                    retCode = return_codes.RET_OK;
                }
                else
                {
                    // Letter codes beginning with F map to specific errors; anything else falls
                    // through to the numeric check below.
                    if (recData.Substring(4, 2) == ("FE")) retCode = return_codes.ERR_POS_INVALID_DATA;
                    else if (recData.Substring(4, 2) == ("FB")) retCode = return_codes.ERR_POS_INVALID_INPUT_AMOUNT;
                    else if (recData.Substring(4, 2) == ("FT")) retCode = return_codes.ERR_POS_INVALID_MULTI_PAYMENT_AMOUNT;
                    else if (recData.Substring(4, 2) == ("FC")) retCode = return_codes.ERR_POS_INVALID_INPUT_PAYERID;
                    else if (recData.Substring(4, 2) == ("FI")) retCode = return_codes.ERR_POS_INVALID_INPUT_ADDITIONALDATA;
                    else if (recData.Substring(4, 2) == ("FL")) retCode = return_codes.ERR_POS_UNCONFIRM_REC_DATA;
                    else if (recData.Substring(4, 2) == ("FU")) retCode = return_codes.ERR_POS_USER_ABORT;
                    else if (recData.Substring(4, 2) == ("FD")) retCode = return_codes.ERR_POS_TO_SEND_TRANSACTION;
                    else if (recData.Substring(4, 2) == ("FA")) retCode = return_codes.ERR_POS_COMMUNICATION;
                    else if (recData.Substring(4, 2) == ("FF")) retCode = return_codes.ERR_POS_RESPONSE_RECEIVED_TOO_LATE;
                    else if (recData.Substring(4, 2) == ("FH")) retCode = return_codes.ERR_POS_INVALID_INPUT_ACCOUNTID;
                    else if (recData.Substring(4, 2) == ("FG")) retCode = return_codes.ERR_POS_INVALID_INPUT_BILL_ID;
                    else if (recData.Substring(4, 2) == ("FP")) retCode = return_codes.ERR_POS_INVALID_INPUT_PAYMENT_ID;
                    else if (recData.Substring(4, 2) == ("FR")) retCode = return_codes.ERR_POS_PC_CRCERROR_INVALID_DATA;
                    else if (recData.Substring(4, 2) == ("FM")) retCode = return_codes.ERR_POS_INVALID_INPUT_REFRENCE_NUMBER;
                    else if (recData.Substring(4, 2) == ("FS")) retCode = return_codes.ERR_POS_PC_OTHER;
                    else
                    {
                        try
                        {
                            // A status from 1 to 99 is a declined transaction with a reason code,
                            // for example "51" gives ERR_POS_FAILED_TRANSACTION with m_ReasonCode
                            // "51". A number outside that range keeps the initial
                            // ERR_POS_PC_OTHER, and a non-numeric status throws into the inner
                            // catch, which sets the same code.
                            if ((Convert.ToInt16(recData.Substring(4, 2)) > 0) && (Convert.ToInt16(recData.Substring(4, 2)) < 100))
                            {
                                m_ReasonCode = recData.Substring(4, 2);
                                retCode = return_codes.ERR_POS_FAILED_TRANSACTION;
                            }
                        }
                        catch (Exception)
                        {
                            retCode = return_codes.ERR_POS_PC_OTHER;
                        }
                    }
                }
                return retCode;
            }
            catch
            {
                return return_codes.ERR_POS_PC_OTHER;
            }
        }

        /// <summary>
        /// Reads each byte as two decimal digits, high nibble first, and appends them to the
        /// running total.
        /// </summary>
        long ConverBCDtoDecimal(byte[] BCD_Value)
        {
            long Out_Value = 0;
            byte Single_Value;

            for (int i = 0; i < BCD_Value.Length; i++)
            {
                Single_Value = BCD_Value[i];
                int IntegerPart = Single_Value >> 4;
                int FractionalPart = Single_Value & 0x0F;
                // For {0x12, 0x34}: the first byte gives 0*100 + 1*10 + 2 = 12, and the second
                // gives 12*100 + 3*10 + 4 = 1234. Nine bytes give at most 18 digits, which always
                // fit in a long.
                Out_Value = (Out_Value * 100) + (IntegerPart * 10) + FractionalPart;
            }
            return Out_Value;
        }

        /// <summary>
        /// Packs one digit per input byte into two digits per output byte, using only each byte's
        /// low nibble, so both digit values 0..9 and the ASCII characters '0'..'9' work.
        /// </summary>
        static byte[] ByteArray2BCD(byte[] inArray)
        {
            int totalNumberofBytes = inArray.Length;
            // An odd count gets one leading zero digit, so {1,2,3} becomes {0,1,2,3} and then
            // {0x01, 0x23}, keeping the number's value.
            if ((totalNumberofBytes % 2) != 0) totalNumberofBytes++;//add extra byte if odd number of inArray.

            byte[] temp = new byte[totalNumberofBytes];

            //normalize bytes to nibble
            if ((inArray.Length % 2) != 0) System.Array.Copy(inArray, 0, temp, 1, inArray.Length);//if odd add extraByte(0) AT BEGINING
            else System.Array.Copy(inArray, 0, temp, 0, inArray.Length);//copy

            //here normalizing is done.
            for (int i = 0; i < temp.Length; i++)
                temp[i] = (byte)(temp[i] & 0x0F);

            // Returns null as soon as a pair holds a nibble above 9, for example a byte whose low
            // nibble is 0x0A.
            byte[] outArray = new byte[totalNumberofBytes / 2];

            for (int i = 0; i < outArray.Length; i++)
            {
                // The even index supplies the high nibble and the odd index the low one.
                Int32 integerPart = temp[i * 2] << 4;
                Int32 FractionaPart = temp[(i * 2) + 1] & 0x0F;

                if ((temp[i * 2] > 9) || (temp[(i * 2) + 1] > 9) || (temp[i * 2] < 0) || (temp[(i * 2) + 1] < 0))
                    return null;

                outArray[i] = (byte)(integerPart | FractionaPart);
            }//for
            return outArray;
        }//method ByteArray2BCD

        /// <summary>
        /// Reverses ByteArray2BCD: each input byte becomes two bytes holding digit values, not
        /// ASCII characters, so {0x01, 0x23} gives {0, 1, 2, 3}.
        /// </summary>
        private static byte[] BCD2ByteArray(byte[] inArray)
        {
            //create new array for output(we take it twice as big due byte will generated from nibble)
            byte[] outArray = new byte[(inArray.Length * 2)];

            for (int i = 0; i < inArray.Length; i++)
            {
                Int32 IntegerPart = inArray[i] >> 4;
                Int32 FractionaPart = inArray[i] & 0x0F;

                if ((IntegerPart > 9) || (FractionaPart > 9) || (IntegerPart < 0) || (FractionaPart < 0))
                    return null;

                // Returns null instead if either nibble of an input byte is above 9.
                outArray[i * 2] = (Byte)(IntegerPart);
                outArray[i * 2 + 1] = (Byte)(FractionaPart);
            }

            return outArray;
        }//method BCD2ByteArray

        /// <summary>
        /// Combines the low nibbles of each pair of input bytes into one output byte, so the ASCII
        /// bytes of "1234" give {0x12, 0x34}; an odd input length returns null.
        /// </summary>
        private static byte[] Hexstr_HexBytes2Binary(byte[] inArray)
        {
            if (inArray.Length % 2 != 0) return null;

            //create new array for output(we take it half as small due 2 nibbles make up 1 byte)
            byte[] outArray = new byte[(inArray.Length / 2)];
            int MSN_Value, LSN_Value;
            for (int i = 0; i < inArray.Length; i++)
            {
                MSN_Value = (byte)(inArray[i] & 0x0F) << 4;
                // The ++i here together with the loop's i++ moves two bytes per pass, so i is odd
                // when the output index is computed.
                LSN_Value = inArray[++i] & 0x0F;

                if ((MSN_Value > 0xF0) || (LSN_Value > 0x0F) || (MSN_Value < 0x00) || (LSN_Value < 0x00))
                    return null;

                // After the increment i is 1, 3, 5 and so on, so i / 2 gives output indices 0, 1,
                // 2.
                outArray[(i / 2)] = (byte)(MSN_Value | LSN_Value);
            }

            return outArray;
        }//method Hexstr_HexBytes2Binary

    }
}
