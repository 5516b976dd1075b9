/*
 * Sends one payment request to the POS terminal and returns the terminal's parsed result code.
 * Both public methods follow the same sequence: check the communication type, validate the inputs,
 * confirm a card swipe once per instance through IsCardSwipedFlag, and build a tag-length-value
 * message. They then append a CRC16, prefix the total length as four ASCII digits, and send the
 * request over the shared TCP socket or a serial port opened for that call. The reply goes to
 * ExtractReceiveBytes. ReceiveRemainingReply completes a TCP reply whose first Receive returned
 * only part of it.
 */
using System;
using System.Net.Sockets;
using System.IO.Ports;
using System.Threading;
using System.Text;

namespace POS_PC
{
    public partial class Transaction
    {
        /// <summary>
        /// The interface that implements bill payment. The transaction type sent to the POS is 0x05.
        /// </summary>
        /// <param name="BillID">The bill id of bill payment. The range of this parameter is  [0A,20] in ASCII.  The content of this parameter only includes 0-9 or A-Z , other letters or number will be judged to illegal parameter. And this parameter must not be null.</param>
        /// <param name="PayID">The merchant id of bill payment. The range of this parameter is  [0A,20] in ASCII.  The content of this parameter only includes 0-9 or A-Z , other letters or number will be judged to illegal parameter. And this parameter must not be null.</param>
        /// <param name="Amount">The transaction amount.</param>
        /// <param name="MerchantMsg">The message to merchant as a hex string, at most 160 bytes.</param>
        /// <returns>return_codes, see the details in "IS 006 20 English.pdf(s).</returns>
        public return_codes Bill_Payment_Service(string BillID, string PayID, string Amount, string MerchantMsg)
        {
            // Both transport paths overwrite this with the result of ExtractReceiveBytes before it
            // is returned, or they return early with their own error code.
            return_codes Test = return_codes.ERR_POS_PC_OTHER;
            string SelectedTransType = "";
            return_codes RetCheckSwipe = return_codes.ERR_POS_CARD_SWIPE_FAILED;
            return_codes ret = return_codes.ERR_POS_PC_OTHER;
            byte[] MerchantMessageBytes = null;
            byte[] SendBuf = null;
            byte[] TlvBuf = new byte[1024];
            byte[] ByteTlvArray = null;
            byte[] i2Byte = null;
            byte[] i2BCDByte = null;
            int iPos, i, len, retlen, CommunicationValue;
            int SendBufLen = 0;
            int RealSendBufLen = 0;
            string ret_Str = "";
            // The configured transport is read once per call. It is compared case-insensitively
            // with "TCP/IP" in three places, and any other value takes the serial-port branch.
            string sCom = Globals.POSPC_CommunicationType;
            // The transport check runs before any input check, so a bad configuration is reported
            // even when the inputs are also bad.
            ret = CheckCommuType();
            if (ret != return_codes.RET_OK)
            {
                return ret;
            }
            // The checks run in a fixed order and the first failure decides the code. For example,
            // an invalid amount together with an invalid bill id returns ERR_PC_INVALID_AMOUNT.
            if (!AmountValidity(Amount))
            {
                return return_codes.ERR_PC_INVALID_AMOUNT;
            }
            if (!BillIdValidity(BillID))
            {
                return return_codes.ERR_PC_INVALID_INPUT_BILLID;
            }
            if (!PayIdValidity(PayID))
            {
                return return_codes.ERR_PC_INVALID_INPUT_PAYID;
            }          
            // The merchant message is optional, and an empty string means no B6 tag is written.
            // Reading Length on a null MerchantMsg throws NullReferenceException, and because that
            // happens outside any try block, the exception reaches the caller.
            if (MerchantMsg.Length != 0)
            {
                try
                {
                    //ascii to bytes
                    {
                        string tmpString, tmpStrUp, tmpStrNoZero, tmpStrNo0x, tmpStrNo2CharSurrounded, tmpString_tag;
                        // The text is upper-cased and separators and hex prefixes are removed,
                        // leaving bare hex digits. For example, "0x1F:2a" becomes "0X1F:2A", then
                        // "0X1F2A", then "1F2A", which yields the bytes 0x1F and 0x2A.
                        tmpStrUp = MerchantMsg.ToUpper();
                        tmpStrNoZero = tmpStrUp.Replace(":", "");
                        tmpStrNo0x = tmpStrNoZero.Replace("0X", "");
                        tmpStrNo2CharSurrounded = tmpStrNo0x.Replace("\\x", "");
                        tmpString_tag = tmpStrNo2CharSurrounded.Replace("\\X", "");
                        // Each byte needs exactly two hex digits, so an odd digit count is
                        // rejected instead of being padded.
                        if (tmpString_tag.Length % 2 == 0)
                        {
                            len = tmpString_tag.Length;
                            MerchantMessageBytes = new byte[len / 2];
                            for (i = 0; i < len; i += 2)
                            {
                                // Convert.ToByte with base 16 throws FormatException on any
                                // non-hex character. The catch below maps that to the same
                                // invalid-message code.
                                MerchantMessageBytes[i / 2] = Convert.ToByte(tmpString_tag.Substring(i, 2), 16);
                            }
                            // The 160 limit applies to the decoded bytes, which means at most 320
                            // hex digits after the prefixes and colons are removed.
                            if (MerchantMessageBytes.Length > 160)
                            {
                                return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                            }

                        }
                        else
                        {
                            return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                        }

                    }
                }
                catch (Exception ef)
                {
                    // Any exception while decoding, including a bad hex pair, is reported as an
                    // invalid merchant message.
                    return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                }
            }
            // IsCardSwipedFlag is instance state that this code sets but never clears. After one
            // successful swipe check, later calls on the same Transaction skip the check. This
            // method reports every swipe failure as ERR_POS_CARD_SWIPE_FAILED, whatever
            // IsCardSwiped actually returned.
            if (IsCardSwipedFlag != true)
            {
                RetCheckSwipe = IsCardSwiped();
                if (RetCheckSwipe != return_codes.RET_OK)
                {
                    return return_codes.ERR_POS_CARD_SWIPE_FAILED;
                }
                else
                {
                    IsCardSwipedFlag = true;
                }
            }
            try
            {
                // Each field is written as one tag byte, one length byte and then the value, with
                // iPos as the write cursor into the 1024-byte TlvBuf. Writing past the end of
                // TlvBuf throws, and the outer catch turns that into
                // ERR_PC_PREPARE_TLV_MSG_FAILED.
                iPos = 0;
                //DllName TLV
                i2Byte = null;
                // The DLL name is sent as raw ASCII bytes, unlike the later numeric fields, which
                // first go through ByteArray2BCD.
                i2Byte = System.Text.Encoding.ASCII.GetBytes(dllType);
                TlvBuf[iPos] = 0xA0;
                iPos += 1;
                TlvBuf[iPos] = (byte)i2Byte.Length;
                iPos += 1;
                for (i = 0; i < i2Byte.Length; i++)
                {
                    TlvBuf[iPos] = i2Byte[i];
                    iPos += 1;

                }

                //DllVersion
                i2Byte = null;
                i2Byte = System.Text.Encoding.ASCII.GetBytes(dllVersion);
                i2BCDByte = null;
                // The length byte written next is the length of the converted array, not of the
                // ASCII string, so it follows whatever packing ByteArray2BCD applies.
                i2BCDByte = ByteArray2BCD(i2Byte);
                TlvBuf[iPos] = 0xA1;
                iPos += 1;
                TlvBuf[iPos] = (byte)i2BCDByte.Length;
                iPos += 1;
                for (i = 0; i < i2BCDByte.Length; i++)
                {
                    TlvBuf[iPos] = i2BCDByte[i];
                    iPos += 1;

                }

                //Transaction Type	
                SelectedTransType = "05";
                i2Byte = null;
                // SelectedTransType is also passed to ExtractReceiveBytes later, so the reply is
                // interpreted against the same transaction type that was sent.
                i2Byte = System.Text.Encoding.ASCII.GetBytes(SelectedTransType);
                i2BCDByte = null;
                i2BCDByte = ByteArray2BCD(i2Byte);
                TlvBuf[iPos] = 0xA2;
                iPos += 1;
                TlvBuf[iPos] = (byte)i2BCDByte.Length;
                iPos += 1;
                for (i = 0; i < i2BCDByte.Length; i++)
                {
                    TlvBuf[iPos] = i2BCDByte[i];
                    iPos += 1;

                }

                //Transaction Amount	
                i2Byte = null;
                // The amount is encoded from the string exactly as the caller passed it, once
                // AmountValidity has accepted it.
                i2Byte = System.Text.Encoding.ASCII.GetBytes(Amount);
                i2BCDByte = null;
                i2BCDByte = ByteArray2BCD(i2Byte);
                TlvBuf[iPos] = 0xB0;
                iPos += 1;
                TlvBuf[iPos] = (byte)i2BCDByte.Length;
                iPos += 1;
                for (i = 0; i < i2BCDByte.Length; i++)
                {
                    TlvBuf[iPos] = i2BCDByte[i];
                    iPos += 1;

                }

                //BILL_ID	
                i2Byte = null;
                // In this request both the bill id (B3) and the pay id (B4) are mandatory and are
                // always written.
                i2Byte = System.Text.Encoding.ASCII.GetBytes(BillID);
                i2BCDByte = null;
                i2BCDByte = ByteArray2BCD(i2Byte);
                TlvBuf[iPos] = 0xB3;
                iPos += 1;
                TlvBuf[iPos] = (byte)i2BCDByte.Length;
                iPos += 1;
                for (i = 0; i < i2BCDByte.Length; i++)
                {
                    TlvBuf[iPos] = i2BCDByte[i];
                    iPos += 1;

                }

                //PAY_ID
                i2Byte = null;
                i2Byte = System.Text.Encoding.ASCII.GetBytes(PayID);
                i2BCDByte = null;
                i2BCDByte = ByteArray2BCD(i2Byte);
                TlvBuf[iPos] = 0xB4;
                iPos += 1;
                TlvBuf[iPos] = (byte)i2BCDByte.Length;
                iPos += 1;
                for (i = 0; i < i2BCDByte.Length; i++)
                {
                    TlvBuf[iPos] = i2BCDByte[i];
                    iPos += 1;

                }

                //Message to Merchant
                if (MerchantMsg.Length != 0)
                {
                    // MerchantMessageBytes is non-null here, because a non-empty MerchantMsg
                    // either decoded successfully above or caused an early return. These bytes are
                    // copied as they are, without BCD conversion.
                    TlvBuf[iPos] = 0xB6;
                    iPos += 1;
                    TlvBuf[iPos] = (byte)MerchantMessageBytes.Length;
                    iPos += 1;
                    for (i = 0; i < MerchantMessageBytes.Length; i++)
                    {
                        TlvBuf[iPos] = MerchantMessageBytes[i];
                        iPos += 1;

                    }
                }


                //CRC
                try
                {
                    // The CRC covers every TLV byte written so far, from tag A0 to the last field.
                    // Those bytes are copied into an array of exactly iPos bytes so that the
                    // checksum takes in nothing beyond the message.
                    Transaction.CRCTool ATool = new Transaction.CRCTool();
                    byte[] crcTlvdata = new byte[iPos];
                    for (i = 0; i < iPos; i++)
                    {
                        crcTlvdata[i] = TlvBuf[i];
                    }
                    ATool.Init(Transaction.CRCTool.CRCCode.CRC16);
                    // The checksum is narrowed to 16 bits with Convert.ToUInt16. Any exception in
                    // this block returns ERR_PC_CALCULATE_CRC_ERROR straight from the inner catch.
                    UInt16 CrcValue = Convert.ToUInt16(ATool.crctablefast(crcTlvdata));
                    Byte[] ByteCRC = new Byte[2];
                    // BitConverter.GetBytes returns the two bytes in the host's byte order, so on
                    // a little-endian PC the low byte is appended first. The array created on the
                    // previous line is replaced here.
                    ByteCRC = System.BitConverter.GetBytes(CrcValue);
                    for (i = 0; i < ByteCRC.Length; i++)
                    {
                        TlvBuf[iPos] = ByteCRC[i];
                        iPos += 1;

                    }
                }
                catch (Exception e)
                {
                    return return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                }
                //End CRC

                //Length of TlvMessage (4 Byte)
                SendBufLen = iPos;
                // The length prefix counts itself. For example, 40 TLV bytes plus 2 CRC bytes give
                // SendBufLen 42 and RealSendBufLen 46, which is sent as the ASCII digits "0046".
                RealSendBufLen = SendBufLen + 4;
                SendBuf = new Byte[RealSendBufLen];
                ret_Str = "";
                ret_Str = RealSendBufLen.ToString().PadLeft(4, '0');//PadLeft
                i2Byte = null;
                i2Byte = System.Text.Encoding.ASCII.GetBytes(ret_Str);
                // iPos is reused as the index here and finishes at 4, the prefix length. The next
                // loop starts from that value.
                for (iPos = 0; iPos < i2Byte.Length; iPos++)
                {
                    SendBuf[iPos] = i2Byte[iPos];
                }

                // retlen walks TlvBuf from 0 while i walks SendBuf from just after the prefix, so
                // the TLV bytes and the CRC follow the four length digits.
                for (retlen = 0, i = iPos; i < RealSendBufLen; retlen++, i++)
                {
                    SendBuf[i] = TlvBuf[retlen];

                }
            }
            catch (Exception ef)
            {
                // On TCP, a failure while assembling the message also closes the shared socket
                // before the error code is returned.
                if (sCom.ToUpper() == "TCP/IP".ToUpper()) TCPSocketClose();
                return return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;
            }
            if (sCom.ToUpper() == "TCP/IP".ToUpper())
            {
                try
                {
                    // The existing socket is used as it is. This method never opens it, and closes
                    // it only on a failure path or after a fatal result code.
                    TransactionAcceptDescriptor.Send(SendBuf);
                }
                catch (Exception es)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED;
                }
                try
                {
                    byte[] TcpReceiveBuf = new Byte[1024];
                    // The receive timeout also applies to every Receive inside
                    // ReceiveRemainingReply. When it expires, Socket.Receive throws a
                    // SocketException, which the catch below maps to
                    // ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED.
                    TransactionAcceptDescriptor.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, Globals.POSPC_TCPCOMMU_SocketRecTimeout);
                    CommunicationValue = 0;
                    // The first Receive call uses a 1024-byte buffer. The rest of the reply is then
                    // read up to the length given in its 4-digit prefix.
                    CommunicationValue = TransactionAcceptDescriptor.Receive(TcpReceiveBuf);
                    // Receive returns 0 when the peer has closed the connection, so the socket is
                    // closed and no reply is parsed.
                    if (CommunicationValue == 0)
                    {
                        TCPSocketClose();
                        return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                    }
                    // The buffer is passed by ref because the helper may replace it with a larger
                    // array when the length prefix exceeds 1024 bytes.
                    CommunicationValue = ReceiveRemainingReply(ref TcpReceiveBuf, CommunicationValue);
                    // The reply is trimmed to the bytes actually received, so ExtractReceiveBytes
                    // never sees the unused tail of the buffer.
                    byte[] ByteFinalArray = new Byte[CommunicationValue];
                    for (i = 0; i < CommunicationValue; i++)
                    { ByteFinalArray[i] = TcpReceiveBuf[i]; }
                    Test = ExtractReceiveBytes(ByteFinalArray, SelectedTransType, Amount);
                }
                catch (Exception e)
                {
                    // Any exception from receiving or from ExtractReceiveBytes closes the socket,
                    // so the next call starts without a half-read reply.
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                }
            }
            else
            {
                // A new SerialPort is created from the PC_PORT settings on every call. Once it has
                // opened, every exit path below closes it, so no port stays open between
                // transactions.
                SerialPort port = new SerialPort(PC_PORT.PortName, PC_PORT.BaudRate, PC_PORT.Parity, PC_PORT.DataBits, PC_PORT.StopBits);
                //取消流控制
                port.Handshake = Handshake.None;
                // The write timeout is fixed at 15000 ms. The read timeout comes from PC_PORT and
                // also sets the length of the polling window further down.
                port.WriteTimeout = 15000;
                port.ReadTimeout = PC_PORT.ReadTimeout;
                try
                {
                    // The catches below are ordered with ArgumentOutOfRangeException before
                    // ArgumentException because C# requires a derived exception type to be caught
                    // before its base. None of them closes the port, because the port never
                    // opened.
                    port.Open();
                }
                catch (InvalidOperationException)
                {
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException)
                {
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException)
                {
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (System.IO.IOException)
                {
                    return return_codes.ERR_PC_INVALID_PORT_STATE;
                }
                catch (UnauthorizedAccessException)
                {
                    return return_codes.ERR_PC_PORT_ACCESS_FAILED;
                }
                try
                {
                    // Each write exception closes the port and maps to its own return code. A
                    // TimeoutException means the 15-second write timeout expired.
                    port.Write(SendBuf, 0, SendBuf.Length);
                }
                catch (ArgumentNullException)
                {
                    SerialPortClose(port);
                    return return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                }
                catch (InvalidOperationException)
                {
                    SerialPortClose(port);
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException)
                {
                    SerialPortClose(port);
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException)
                {
                    SerialPortClose(port);
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (TimeoutException)
                {
                    SerialPortClose(port);
                    return return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                }
                try
                {
                    int nReadTotal = 0;
                    // The deadline is the start time plus ReadTimeout milliseconds.
                    System.TimeSpan tsp = new TimeSpan(0, 0, 0, 0, port.ReadTimeout);
                    System.DateTime Timenow = new DateTime(DateTime.Now.Ticks);
                    int oldReaded = 0;
                    // Every 20 ms the loop samples BytesToRead and stops once two samples in a row
                    // match and are non-zero. For example, 30 then 60 then 60 bytes ends the loop
                    // with 60, while a reply that keeps growing until the deadline ends with the
                    // last count.
                    while (DateTime.Now < Timenow + tsp)
                    {
                        try
                        {
                            oldReaded = nReadTotal;
                            System.Threading.Thread.Sleep(20);
                            nReadTotal = port.BytesToRead;
                            // Waiting until the count stops changing gives the terminal time to
                            // finish sending before anything is read.
                            if (nReadTotal == oldReaded && nReadTotal != 0)
                                break;
                        }
                        catch (System.IO.IOException ee)
                        {
                            SerialPortClose(port);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                        catch (InvalidOperationException ef)
                        {
                            SerialPortClose(port);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                    }
                    // No bytes at all within the window is reported as a receive timeout.
                    if (nReadTotal == 0)
                    {
                        SerialPortClose(port);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }
                    byte[] bReceited = new byte[nReadTotal];
                    int resd = 0;
                    try
                    {
                        // Exactly the number of bytes counted by the polling loop is requested
                        // into a buffer of that size.
                        resd = port.Read(bReceited, 0, nReadTotal);
                    }
                    catch (ArgumentNullException)
                    {
                        SerialPortClose(port);
                        return return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                    }
                    catch (InvalidOperationException)
                    {
                        SerialPortClose(port);
                        return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        SerialPortClose(port);
                        return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    }
                    catch (ArgumentException)
                    {
                        SerialPortClose(port);
                        return return_codes.ERR_PC_INVALID_PORT_NAME;
                    }
                    catch (TimeoutException)
                    {
                        SerialPortClose(port);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }
                    // The port is closed before the reply is parsed, so parsing never runs with
                    // the port still held open.
                    SerialPortClose(port);
                    Test = ExtractReceiveBytes(bReceited, SelectedTransType, Amount);
                }
                catch (Exception e)
                {
                    // This catch-all also covers exceptions thrown by ExtractReceiveBytes, and it
                    // reports them as a receive exception.
                    SerialPortClose(port);
                    return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                }

            }
            // The TCP connection is kept for the next transaction unless IS_FATAL_ERROR classifies
            // the result as fatal. The serial path needs no such step because its port is already
            // closed.
            if (sCom.ToUpper() == "TCP/IP".ToUpper())
            {
                if (IS_FATAL_ERROR(Test))
                {
                    //fatal error disconnect TCP socket
                    TCPSocketClose();
                }
                else
                {
                    //don't disconnect TCP socket
                }
            }
            // This is the terminal's result as interpreted by ExtractReceiveBytes.
            return Test;
        }
        /// <summary>
        /// Pay for the goods and services ,namely,transfer fund from the account of payer to the account of payee, after barcode displaying at the payer end (Mobile phone etc.) and the barcode being read by the POS or the scanner  pistol connected to POS at the  payee other end. And the operation whether the payer should swipe his card will be determined by the checking result. 
        /// The POS uploads the transaction data to Unionpay system. After receiving the Unionpay response message, POS returns back-ground, save the transaction data and print out the merchant and customer sales receipts.
        /// </summary>
        /// <param name="Amount">The parameter, 'Amount', is passed by the front desk sales staff after calculating the amount payable by the user.</param>      
        /// <param name="PayerID">The Identification card number of the payer. This parameter is an optional parameter, and is passed by the read EMV card back-end. This parameter is a fixed length parameter with 20 and is ‘A’, ‘a’, ‘B’,‘b’, ‘C’,‘c’,‘D’, ‘d’, ‘E’ and ‘e’ are not contain in this parameter.</param>
        /// <param name="AccountID">The account of payer. This parameter is an optional parameter, and is passed by read EMV card back-end. This parameter is a fixed-length parameter with 20 ,and ‘A’, ‘a’, ‘B’,‘b’, ‘C’,‘c’,‘D’, ‘d’, ‘E’ and ‘e’ are not contained in this parameter.</param>
        /// <param name="MerchantadditionalData">Additional information.</param>
        /// <returns>return_codes</returns>
        public return_codes Payment(string Amount, string PayerID, string AccountID, string MerchantadditionalData)
        {
            return_codes Test = return_codes.ERR_POS_PC_OTHER;
            string SelectedTransType = "";
            return_codes RetCheckSwipe = return_codes.ERR_POS_CARD_SWIPE_FAILED;
            return_codes ret = return_codes.ERR_POS_PC_OTHER;
            byte[] TlvBuf = new byte[1024];
            byte[] Merchantadditionaltemp = null;
            byte[] SendBuf = null;
            byte[] ByteTlvArray = null;
            byte[] i2Byte = null;
            byte[] i2BCDByte = null;
            int iPos, i, CommunicationValue, temp_value, retlen;
            int SendBufLen = 0;
            int RealSendBufLen = 0;
            string ret_Str = "";
            string sCom = Globals.POSPC_CommunicationType;
            // The checks follow the same order as in Bill_Payment_Service, with the payer and
            // account ids in place of the bill and pay ids, and the first failing check decides
            // the code.
            ret = CheckCommuType();
            if (ret != return_codes.RET_OK)
            {
                return ret;
            }

            if (!AmountValidity(Amount))
            {
                return return_codes.ERR_PC_INVALID_AMOUNT;
            }

            // PayerID is written later only when it is non-empty, whereas AccountID is always
            // written as tag B2.
            if (!PayerIDValidity(PayerID))
            {
                return return_codes.ERR_PC_INVALID_INPUT_PAYERID;
            }
            if (!AccountIDValidity(AccountID))
            {
                return return_codes.ERR_PC_INVALID_INPUT_ACCOUNTID;
            }
            // Unlike the bill-payment merchant message, this field is taken as plain text and
            // encoded as UTF-8, not decoded from hex.
            if (MerchantadditionalData.Length != 0)
            {
                try
                {

                    // The field is checked against two limits: at most 100 characters, and at most
                    // 255 UTF-8 bytes, the most its one-byte length field can state. For example,
                    // 90 characters that each take 3 bytes in UTF-8 make 270 bytes and are
                    // rejected even though they are under 100 characters.
                    if (MerchantadditionalData.Length > 100)
                        return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                    temp_value = MerchantadditionalData.Length;
                    byte[] utf8Bytes = System.Text.Encoding.UTF8.GetBytes(MerchantadditionalData);
                    if (utf8Bytes.Length > 255)
                        return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                    Merchantadditionaltemp = new Byte[utf8Bytes.Length];
                    // The validated bytes are copied into Merchantadditionaltemp, which the B9 tag
                    // writes later.
                    System.Array.Copy(utf8Bytes, Merchantadditionaltemp, utf8Bytes.Length);
                }
                catch (Exception e)
                {
                    // A message box is shown before the error code is returned, and
                    // MessageBox.Show blocks until the user dismisses it.
                    System.Windows.Forms.MessageBox.Show(e.Message);
                    return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                }
            }
            // This uses the same swipe-once flag as bill payment, but here the caller receives the
            // actual code returned by IsCardSwiped instead of a fixed swipe-failure code.
            if (IsCardSwipedFlag != true)
            {
                RetCheckSwipe = IsCardSwiped();
                if (RetCheckSwipe != return_codes.RET_OK)
                {
                    return RetCheckSwipe;
                }
                else
                {
                    IsCardSwipedFlag = true;
                }
            }

            try
            {
                iPos = 0;
                //DllName TLV
                i2Byte = null;
                i2Byte = System.Text.Encoding.ASCII.GetBytes(dllType);
                TlvBuf[iPos] = 0xA0;
                iPos += 1;
                TlvBuf[iPos] = (byte)i2Byte.Length;
                iPos += 1;
                for (i = 0; i < i2Byte.Length; i++)
                {
                    TlvBuf[iPos] = i2Byte[i];
                    iPos += 1;

                }

                //DllVersion
                i2Byte = null;
                i2Byte = System.Text.Encoding.ASCII.GetBytes(dllVersion);
                i2BCDByte = null;
                i2BCDByte = ByteArray2BCD(i2Byte);
                TlvBuf[iPos] = 0xA1;
                iPos += 1;
                TlvBuf[iPos] = (byte)i2BCDByte.Length;
                iPos += 1;
                for (i = 0; i < i2BCDByte.Length; i++)
                {
                    TlvBuf[iPos] = i2BCDByte[i];
                    iPos += 1;

                }

                //Transaction Type				
                SelectedTransType = "01"; 
                // The request is sent with transaction type "01". The same value is then passed to
                // ExtractReceiveBytes so the reply is read as a payment.
                i2Byte = null;
                i2Byte = System.Text.Encoding.ASCII.GetBytes(SelectedTransType);
                i2BCDByte = null;
                i2BCDByte = ByteArray2BCD(i2Byte);
                TlvBuf[iPos] = 0xA2;
                iPos += 1;
                TlvBuf[iPos] = (byte)i2BCDByte.Length;
                iPos += 1;
                for (i = 0; i < i2BCDByte.Length; i++)
                {
                    TlvBuf[iPos] = i2BCDByte[i];
                    iPos += 1;

                }

                //Transaction Amount			
                i2Byte = null;
                i2Byte = System.Text.Encoding.ASCII.GetBytes(Amount);
                i2BCDByte = null;
                i2BCDByte = ByteArray2BCD(i2Byte);
                TlvBuf[iPos] = 0xB0;
                iPos += 1;
                TlvBuf[iPos] = (byte)i2BCDByte.Length;
                iPos += 1;
                for (i = 0; i < i2BCDByte.Length; i++)
                {
                    TlvBuf[iPos] = i2BCDByte[i];
                    iPos += 1;

                }

                //Payer ID					
                if (PayerID.Length != 0)
                {
                    // Tag B1 is written only when a payer id was supplied, so an empty PayerID
                    // leaves no trace in the message.
                    i2Byte = null;
                    i2Byte = System.Text.Encoding.ASCII.GetBytes(PayerID);
                    i2BCDByte = null;
                    i2BCDByte = ByteArray2BCD(i2Byte);
                    TlvBuf[iPos] = 0xB1;
                    iPos += 1;
                    TlvBuf[iPos] = (byte)i2BCDByte.Length;
                    iPos += 1;
                    for (i = 0; i < i2BCDByte.Length; i++)
                    {
                        TlvBuf[iPos] = i2BCDByte[i];
                        iPos += 1;

                    }
                }

                //Account ID					
                i2Byte = null;
                // The account id is always encoded as tag B2, even when it is empty, in which case
                // its length byte is that of the converted empty input.
                i2Byte = System.Text.Encoding.ASCII.GetBytes(AccountID);
                i2BCDByte = null;
                i2BCDByte = ByteArray2BCD(i2Byte);
                TlvBuf[iPos] = 0xB2;
                iPos += 1;
                TlvBuf[iPos] = (byte)i2BCDByte.Length;
                iPos += 1;
                for (i = 0; i < i2BCDByte.Length; i++)
                {
                    TlvBuf[iPos] = i2BCDByte[i];
                    iPos += 1;

                }

                //Message to Merchant	
                if (MerchantadditionalData.Length != 0)
                {
                    // The merchant data is sent as raw UTF-8 bytes under tag B9, and its length
                    // byte always fits because of the 255-byte check above.
                    TlvBuf[iPos] = 0xB9;
                    iPos += 1;
                    TlvBuf[iPos] = (byte)Merchantadditionaltemp.Length;
                    iPos += 1;
                    for (i = 0; i < Merchantadditionaltemp.Length; i++)
                    {
                        TlvBuf[iPos] = Merchantadditionaltemp[i];
                        iPos += 1;
                    }
                }

                //CRC
                try
                {
                    // The CRC16 is computed exactly as in Bill_Payment_Service, over all TLV bytes
                    // written so far, and appended in the host's byte order.
                    Transaction.CRCTool ATool = new Transaction.CRCTool();
                    byte[] crcTlvdata = new byte[iPos];
                    for (i = 0; i < iPos; i++)
                    {
                        crcTlvdata[i] = TlvBuf[i];
                    }
                    ATool.Init(Transaction.CRCTool.CRCCode.CRC16);
                    UInt16 CrcValue = Convert.ToUInt16(ATool.crctablefast(crcTlvdata));
                    Byte[] ByteCRC = new Byte[2];
                    ByteCRC = System.BitConverter.GetBytes(CrcValue);
                    for (i = 0; i < ByteCRC.Length; i++)
                    {
                        TlvBuf[iPos] = ByteCRC[i];
                        iPos += 1;

                    }
                }
                catch (Exception e)
                {
                    return return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                }
                //End CRC

                //Length of TlvMessage (4 Byte)
                SendBufLen = iPos;
                // The four-digit ASCII length prefix includes itself, the TLV fields and the two
                // CRC bytes.
                RealSendBufLen = SendBufLen + 4;
                SendBuf = new Byte[RealSendBufLen];
                ret_Str = "";
                ret_Str = RealSendBufLen.ToString().PadLeft(4, '0');//PadLeft
                i2Byte = null;
                i2Byte = System.Text.Encoding.ASCII.GetBytes(ret_Str);
                for (iPos = 0; iPos < i2Byte.Length; iPos++)
                {
                    SendBuf[iPos] = i2Byte[iPos];
                }

                for (retlen = 0, i = iPos; i < RealSendBufLen; retlen++, i++)
                {
                    SendBuf[i] = TlvBuf[retlen];

                }
            }
            catch (Exception e)
            {
                if (sCom.ToUpper() == "TCP/IP".ToUpper()) TCPSocketClose();
                return return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;
            }

            // The TCP path matches bill payment: send the whole buffer on the shared socket, then
            // receive under the configured timeout.
            if (sCom.ToUpper() == "TCP/IP".ToUpper())
            {
                try
                {
                    TransactionAcceptDescriptor.Send(SendBuf);
                }
                catch (Exception es)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED;
                }
                try
                {
                    byte[] TcpReceiveBuf = new Byte[1024];
                    TransactionAcceptDescriptor.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, Globals.POSPC_TCPCOMMU_SocketRecTimeout);
                    CommunicationValue = 0;
                    // The first read fills at most 1024 bytes, and ReceiveRemainingReply then
                    // completes the reply using its length prefix.
                    CommunicationValue = TransactionAcceptDescriptor.Receive(TcpReceiveBuf);
                    if (CommunicationValue == 0)
                    {
                        TCPSocketClose();
                        return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                    }
                    CommunicationValue = ReceiveRemainingReply(ref TcpReceiveBuf, CommunicationValue);
                    byte[] ByteFinalArray = new Byte[CommunicationValue];
                    for (i = 0; i < CommunicationValue; i++)
                    { ByteFinalArray[i] = TcpReceiveBuf[i]; }
                    Test = ExtractReceiveBytes(ByteFinalArray, SelectedTransType, Amount);
                }
                catch (Exception e)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                }
            }

            else
            {
                // The serial path matches bill payment: a port opened for this call, a fixed
                // 15-second write timeout, and a read timeout taken from PC_PORT.
                SerialPort port = new SerialPort(PC_PORT.PortName, PC_PORT.BaudRate, PC_PORT.Parity, PC_PORT.DataBits, PC_PORT.StopBits);
                //取消流控制
                port.Handshake = Handshake.None;
                port.WriteTimeout = 15000;
                port.ReadTimeout = PC_PORT.ReadTimeout;
                try
                {
                    port.Open();
                }
                catch (InvalidOperationException)
                {
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException)
                {
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException)
                {
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (System.IO.IOException)
                {
                    return return_codes.ERR_PC_INVALID_PORT_STATE;
                }
                catch (UnauthorizedAccessException)
                {
                    return return_codes.ERR_PC_PORT_ACCESS_FAILED;
                }
                try
                {
                    port.Write(SendBuf, 0, SendBuf.Length);
                }
                catch (ArgumentNullException)
                {
                    SerialPortClose(port);
                    return return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                }
                catch (InvalidOperationException)
                {
                    SerialPortClose(port);
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException)
                {
                    SerialPortClose(port);
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException)
                {
                    SerialPortClose(port);
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (TimeoutException)
                {
                    SerialPortClose(port);
                    return return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                }
                try
                {
                    int nReadTotal = 0;
                    System.TimeSpan tsp = new TimeSpan(0, 0, 0, 0, port.ReadTimeout);
                    System.DateTime Timenow = new DateTime(DateTime.Now.Ticks);
                    int oldReaded = 0;
                    // The same 20 ms polling stops once two samples of BytesToRead in a row match
                    // and are non-zero, or once the read timeout has passed.
                    while (DateTime.Now < Timenow + tsp)
                    {
                        try
                        {
                            oldReaded = nReadTotal;
                            System.Threading.Thread.Sleep(20);
                            nReadTotal = port.BytesToRead;
                            if (nReadTotal == oldReaded && nReadTotal != 0)
                                break;
                        }
                        catch (System.IO.IOException ee)
                        {
                            SerialPortClose(port);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                        catch (InvalidOperationException ef)
                        {
                            SerialPortClose(port);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                    }
                    if (nReadTotal == 0)
                    {
                        SerialPortClose(port);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }
                    byte[] bReceited = new byte[nReadTotal];
                    int resd = 0;
                    try
                    {
                        resd = port.Read(bReceited, 0, nReadTotal);
                    }
                    catch (ArgumentNullException)
                    {
                        SerialPortClose(port);
                        return return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                    }
                    catch (InvalidOperationException)
                    {
                        SerialPortClose(port);
                        return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    }
                    catch (ArgumentOutOfRangeException)
                    {
                        SerialPortClose(port);
                        return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    }
                    catch (ArgumentException)
                    {
                        SerialPortClose(port);
                        return return_codes.ERR_PC_INVALID_PORT_NAME;
                    }
                    catch (TimeoutException)
                    {
                        SerialPortClose(port);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }
                    // The port is released before the reply is parsed.
                    SerialPortClose(port);
                    Test = ExtractReceiveBytes(bReceited, SelectedTransType, Amount);
                }
                catch (Exception e)
                {
                    SerialPortClose(port);
                    return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                }

            }
            // On TCP the connection is dropped only when IS_FATAL_ERROR marks the result as fatal.
            // Otherwise it is kept for the next call.
            if (sCom.ToUpper() == "TCP/IP".ToUpper())
            {
                if (IS_FATAL_ERROR(Test))
                {
                    //fatal error disconnect TCP socket
                    TCPSocketClose();
                }
                else
                {
                    //don't disconnect TCP socket
                }
            }
            return Test;
        }

        /// <summary>
        /// Completes a TCP reply whose first Receive returned only part of it. count is the number
        /// of bytes already in buf. The helper first makes sure the four length digits have
        /// arrived, then reads until the stated total has arrived or the peer closes. It returns
        /// the number of valid bytes in buf. Timeouts surface as SocketException from Receive and
        /// are handled by the caller.
        /// </summary>
        private int ReceiveRemainingReply(ref byte[] buf, int count)
        {
            int n, total;
            // The first Receive can return fewer than four bytes, so the header is completed
            // before it is parsed.
            while (count < 4)
            {
                n = TransactionAcceptDescriptor.Receive(buf, count, 4 - count, SocketFlags.None);
                // If the peer closes before the header is complete, the partial count is returned
                // and the caller passes those bytes on as they are.
                if (n == 0) return count;
                count += n;
            }
            // The four digits are read as a decimal total that includes the prefix. If they do not
            // parse, or the total is already covered, count is returned unchanged. For example, a
            // header of "0046" with 46 bytes already read returns 46.
            if (!int.TryParse(Encoding.ASCII.GetString(buf, 0, 4), out total) || total <= count)
                return count;
            // A reply larger than the current buffer replaces it with a bigger array. This is why
            // buf is passed by ref, so the caller reads from the new array.
            if (total > buf.Length) Array.Resize(ref buf, total);
            // For example, a first Receive of 600 bytes with header "1500" grows buf to 1500
            // bytes, and this loop then asks for the remaining 900 until they have arrived.
            while (count < total)
            {
                n = TransactionAcceptDescriptor.Receive(buf, count, total - count, SocketFlags.None);
                // If the peer closes mid-reply, the loop stops and the shorter count is returned
                // instead of the stated total.
                if (n == 0) break;
                count += n;
            }
            return count;
        }
    }
}
