/*
 * Builds and frames two kinds of request for a POS device, a goods-and-services debit and a bill
 * payment, and hands the device's reply to ExtractReceiveBytes for the final return code. Each
 * public method follows the same path: check the communication type, validate inputs, and confirm
 * a card swipe once through the shared IsCardSwipedFlag. It then packs tag-length-value fields
 * into a 1024-byte buffer, appends a CRC16 and puts a four-digit ASCII length in front. The frame
 * goes out either on the shared TCP connection in TransactionAcceptDescriptor or on a serial port
 * built anew in each call. The TCP connection stays open between calls unless an exchange fails or
 * IS_FATAL_ERROR flags the reply code.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace POS_PC
{
    /**
     *  @brief Transaction object for POS-PC communication
     */
    public partial class Transaction
    {
        /**
         * @brief   "Debits For Goods and Services" service
         * 1) [C1] one message (1 SV; [C2]-[C5]-[C6]-[C7])
         * @param   Amount  the required amount that must be authorized
         * @param   PayerID payer number
         * @param   MerchantMsg user-defined bytes
         * @return if the transaction is successful, returns RET_OK;
         * otherwise returns error codes mentioned in '2.3.2. Transaction failure codes'
         */
        public return_codes Debits_Goods_And_Service(string Amount, string PayerID, string MerchantMsg)
        {
            // Starts as a generic failure code. It is overwritten by IsCardSwiped and later by
            // ExtractReceiveBytes, and it is what the method returns on the success path.
            return_codes RetCode = return_codes.ERR_POS_PC_OTHER;
            // Set to "01" while the request is built, then passed with Amount to
            // ExtractReceiveBytes when the reply is parsed.
            string TransactionType = "";

            // The communication setup is checked before anything else, so an unusable setup fails
            // before input validation or any device traffic.
            return_codes ret = CheckCommuType();

            if (ret != return_codes.RET_OK)
            {
                return ret;
            }
            //amount validity check
            if (!this.AmountValidity(Amount))
            {
                return return_codes.ERR_PC_INVALID_AMOUNT;
            }
            //payerid validity check
            if (!this.PayerIDValidity(PayerID))
            {
                return return_codes.ERR_PC_INVALID_INPUT_PAYERID;
            }

            // Stays null when MerchantMsg is empty. The B6 field below is written only under the
            // same MerchantMsg.Length test, so the null is never read.
            byte[] MerchantMsgArray = null;
            if (MerchantMsg.Length != 0)
            {
                try
                {
                    // MerchantMsg is hex text that may carry separators. Upper-casing first lets
                    // one "0X" pass strip both "0x" and "0X" prefixes, and colons and \X escapes
                    // are then removed. For example, "0x41:\x42" becomes "0X41:\X42", then
                    // "0X41\X42", then "41\X42", then "4142".
                    string MerchantMsgUpper = MerchantMsg.ToUpper();
                    string RemoveColonMerchantMsg = MerchantMsgUpper.Replace(":", "");

                    string RemoveIdx0x = RemoveColonMerchantMsg.Replace("0X", "");
                    string RemoveIdx2x5C78 = RemoveIdx0x.Replace("\\x", "");
                    string RemoveIdx2X5C78 = RemoveIdx2x5C78.Replace("\\X", "");

                    // An odd digit count cannot form whole bytes and is rejected. Any non-hex pair
                    // left over makes Convert.ToByte throw, and the catch turns that into the same
                    // error code.
                    if (RemoveIdx2X5C78.Length % 2 == 0)
                    {
                        int length = RemoveIdx2X5C78.Length;

                        MerchantMsgArray = new byte[length / 2];

                        for (int idx = 0; idx < length; idx = idx + 2)
                        {
                            // Each two-character pair is parsed as base 16, so "4142" yields the
                            // bytes 0x41 and 0x42.
                            MerchantMsgArray[idx / 2] = Convert.ToByte(RemoveIdx2X5C78.Substring(idx, 2), 16);
                        }

                        // More than 160 bytes is rejected. The limit also keeps the count below
                        // 256, so the single length byte written for tag B6 holds it exactly.
                        if (MerchantMsgArray.Length > 160)
                        {
                            return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                        }
                    }
                    else
                    {
                        return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                    }
                }
                catch (Exception e)
                {
                    return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                }
            }

            // The swipe check runs only once per Transaction object: after IsCardSwiped succeeds,
            // the shared flag stays set and later calls skip it. A failure returns IsCardSwiped's
            // own code unchanged. Input validation comes first, so bad input never reaches this
            // device check.
            if (!this.IsCardSwipedFlag)
            {
                RetCode = IsCardSwiped();
                if (RetCode == return_codes.RET_OK)
                    this.IsCardSwipedFlag = true;
                else
                    return RetCode;
            }

            //4) prepare tlv string
            byte[] send_byte = new byte[1024];
            byte[] byteOut = null;
            byte[] tlv_item = null;
            byte[] tlv_amount = null;

            // j is the write position in send_byte. After each field it points just past that
            // field, and after the CRC it equals the body length.
            int j = 0;
            int i;
            int len = 0;

            // Every field is written as one tag byte, one length byte, then the value bytes. A
            // write past the 1024-byte buffer throws and lands in the outer catch as
            // ERR_PC_PREPARE_TLV_MSG_FAILED.
            try
            {
                j = 0;
                tlv_item = null;
                // Tag A0 carries the dllType text as raw ASCII bytes; it is the one field here not
                // passed through ByteArray2BCD.
                tlv_item = System.Text.Encoding.ASCII.GetBytes(this.dllType);
                send_byte[j] = (byte)0xA0;
                j += 1;
                send_byte[j] = (byte)tlv_item.Length;
                j += 1;
                for (i = 0; i < tlv_item.Length; i++)
                {
                    send_byte[j] = tlv_item[i];
                    j += 1;
                }

                tlv_item = null;
                tlv_item = System.Text.Encoding.ASCII.GetBytes(this.dllVersion);
                tlv_amount = null;
                // Tags A1, A2, B0 and B1 hold what ByteArray2BCD returns for the ASCII text. Their
                // length byte is the length of that result, not of the text.
                tlv_amount = ByteArray2BCD(tlv_item);
                send_byte[j] = (byte)0xA1;
                j += 1;
                send_byte[j] = (byte)tlv_amount.Length;
                j += 1;
                for (i = 0; i < tlv_amount.Length; i++)
                {
                    send_byte[j] = tlv_amount[i];
                    j += 1;
                }

                // Request type "01" goes into tag A2 for this service; Bill_Payment_Service sends
                // "05" in the same slot.
                TransactionType = "01";
                tlv_item = null;
                tlv_item = System.Text.Encoding.ASCII.GetBytes(TransactionType);
                tlv_amount = null;
                tlv_amount = ByteArray2BCD(tlv_item);
                send_byte[j] = (byte)0xA2;
                j += 1;
                send_byte[j] = (byte)tlv_amount.Length;
                j += 1;
                for (i = 0; i < tlv_amount.Length; i++)
                {
                    send_byte[j] = tlv_amount[i];
                    j += 1;
                }

                tlv_item = null;
                tlv_item = System.Text.Encoding.ASCII.GetBytes(Amount);
                tlv_amount = null;
                tlv_amount = ByteArray2BCD(tlv_item);
                send_byte[j] = (byte)0xB0;
                j += 1;
                send_byte[j] = (byte)tlv_amount.Length;
                j += 1;
                for (i = 0; i < tlv_amount.Length; i++)
                {
                    send_byte[j] = tlv_amount[i];
                    j += 1;
                }

                // B1 is written only for a non-empty PayerID. An empty value that passes
                // PayerIDValidity leaves the field out instead of sending a zero-length one.
                if (PayerID.Length != 0)
                {
                    tlv_item = null;
                    tlv_item = System.Text.Encoding.ASCII.GetBytes(PayerID);
                    tlv_amount = null;
                    tlv_amount = ByteArray2BCD(tlv_item);
                    send_byte[j] = (byte)0xB1;
                    j += 1;
                    send_byte[j] = (byte)tlv_amount.Length;
                    j += 1;
                    for (i = 0; i < tlv_amount.Length; i++)
                    {
                        send_byte[j] = tlv_amount[i];
                        j += 1;
                    }
                }

                // The bytes decoded from MerchantMsg above go out unchanged under tag B6.
                if (MerchantMsg.Length != 0)
                {
                    send_byte[j] = (byte)0xB6;
                    j += 1;
                    send_byte[j] = (byte)MerchantMsgArray.Length;
                    j += 1;
                    for (i = 0; i < MerchantMsgArray.Length; i++)
                    {
                        send_byte[j] = MerchantMsgArray[i];
                        j += 1;
                    }
                }

                //calculate and write CRC16 into package
                try
                {
                    // The CRC covers only the TLV fields in send_byte[0..j), copied into an array
                    // of exactly that size. The length prefix added later is not part of it.
                    CRCTool crctool = new CRCTool();

                    byte[] Checksum = new byte[j];
                    for (i = 0; i < j; i++)
                    {
                        Checksum[i] = send_byte[i];
                    }
                    crctool.Init(CRCTool.CRCCode.CRC16);
                    ushort crc16 = (ushort)crctool.crctablefast(Checksum);

                    byte[] crc16array = new byte[2];
                    // BitConverter writes the 16-bit value in the machine's byte order, low byte
                    // first on little-endian hardware. The two bytes follow the last field and
                    // raise j by 2.
                    crc16array = BitConverter.GetBytes(crc16);

                    for (i = 0; i < crc16array.Length; i++)
                    {
                        send_byte[j] = crc16array[i];
                        j += 1;
                    }
                }
                catch (Exception e)
                {
                    return return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                }

                len = j;
                // The four-character ASCII length prefix counts itself. A 30-byte body (fields
                // plus CRC) gives total_len 34, sent as "0034". The 1024-byte buffer keeps the
                // value within four digits.
                int total_len = len + 4;
                byteOut = new byte[total_len];
                string lengthPrefix = "";
                lengthPrefix = total_len.ToString().PadLeft(4, '0');
                tlv_item = null;
                tlv_item = System.Text.Encoding.ASCII.GetBytes(lengthPrefix);

                // After this loop j equals the prefix length, 4, and the body copy starts at that
                // offset.
                for (j = 0; j < tlv_item.Length; j++)
                {
                    byteOut[j] = tlv_item[j];
                }

                int m, k;
                for (m = 0, k = j; k < total_len; m++, k++)
                {
                    byteOut[k] = send_byte[m];
                }
            }
            catch (Exception e)
            {
                // When the frame cannot be built, the shared TCP connection is also closed before
                // returning.
                if (Globals.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
                    TCPSocketClose();
                return return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;
            }

            //TCP/IP communication with POS-device
            if (Globals.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                //5) perform transaction
                //5.1) send TLV command string to POS-device
                try
                {
                    // The whole framed message goes out in one Send call. Any exception closes the
                    // connection and fails the call.
                    TransactionAcceptDescriptor.Send(byteOut);
                }
                catch (Exception)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED;
                }

                //5.2) receive string from POS-device
                try
                {
                    byte[] buffer3 = new byte[1024];
                    // The receive timeout is set from Globals on every call, so a change there
                    // applies to the next transaction. A Receive that times out throws and is
                    // reported as a receive failure.
                    TransactionAcceptDescriptor.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, Globals.POSPC_TCPCOMMU_SocketRecTimeout);

                    int TCPReveivedBytesCount = 0;
                    // The first Receive uses a buffer of 1024 bytes. The rest of the reply is then
                    // read up to the length given in its 4-digit prefix.
                    TCPReveivedBytesCount = TransactionAcceptDescriptor.Receive(buffer3);
                    // Receive returning 0 means the peer closed the connection, so there is no
                    // reply to parse.
                    if (TCPReveivedBytesCount == 0)
                    {
                        TCPSocketClose();
                        return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                    }
                    TCPReveivedBytesCount = ReceiveRemainingReply(ref buffer3, TCPReveivedBytesCount);
                    // A trimmed copy holding exactly the received bytes, because the parser is
                    // given the array with no separate count.
                    byte[] toveri = new byte[TCPReveivedBytesCount];

                    for (j = 0; j < TCPReveivedBytesCount; j++)
                    {
                        toveri[j] = buffer3[j];
                    }

                    // From here the device's reply decides the final return code.
                    RetCode = ExtractReceiveBytes(toveri, TransactionType, Amount);
                }
                catch (Exception e)
                {
                    // This also catches exceptions from ReceiveRemainingReply or
                    // ExtractReceiveBytes. Each one closes the connection and is reported as a
                    // receive failure.
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                }
            }
            else
            {
                // The serial branch builds a new port from the PC_PORT settings on each call, with
                // no handshaking. The write timeout is fixed at 15 seconds. PC_PORT.ReadTimeout is
                // reused below as the whole wait window for the reply.
                SerialPort serialPort1 = new SerialPort(PC_PORT.PortName, PC_PORT.BaudRate, PC_PORT.Parity, this.PC_PORT.DataBits, this.PC_PORT.StopBits);
                serialPort1.Handshake = Handshake.None;
                serialPort1.WriteTimeout = 15000;
                serialPort1.ReadTimeout = PC_PORT.ReadTimeout;

                try
                {
                    // An Open failure leaves the port unopened, so these handlers have nothing to
                    // close. Each exception type maps to its own return code.
                    serialPort1.Open();
                }
                catch (InvalidOperationException e)
                {
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException e)
                {
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException e)
                {
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (IOException e)
                {
                    return return_codes.ERR_PC_INVALID_PORT_STATE;
                }
                catch (UnauthorizedAccessException e)
                {
                    return return_codes.ERR_PC_PORT_ACCESS_FAILED;
                }

                //5.1) send data to POS-device
                try
                {
                    // Each failed write closes the port before returning its mapped code.
                    serialPort1.Write(byteOut, 0, byteOut.Length);
                }
                catch (ArgumentNullException e)
                {
                    SerialPortClose(serialPort1);
                    return return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                }
                catch (InvalidOperationException e)
                {
                    SerialPortClose(serialPort1);
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException e)
                {
                    SerialPortClose(serialPort1);
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException e)
                {
                    SerialPortClose(serialPort1);
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (TimeoutException e)
                {
                    SerialPortClose(serialPort1);
                    return return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                }

                //5.2) receive data from POS-device
                try
                {
                    // The reply length is not known ahead on this link, so the loop polls
                    // BytesToRead every 20 ms. It stops once the count is non-zero and unchanged
                    // between two polls, and treats that as the end of the reply. For example,
                    // counts of 0, 12, 40, 40 stop with 40 bytes. If the window runs out while
                    // data is still arriving, the last count seen is used.
                    int REC_BYTE_CNT_LAST_TIME = 0;
                    TimeSpan ts = new TimeSpan(0, 0, 0, 0, serialPort1.ReadTimeout);
                    DateTime startTime = DateTime.Now;
                    int REC_BYTE_CNT_CUR_TIME = 0;

                    while (DateTime.Now < startTime + ts)
                    {
                        try
                        {
                            REC_BYTE_CNT_LAST_TIME = REC_BYTE_CNT_CUR_TIME;

                            Thread.Sleep(20);

                            REC_BYTE_CNT_CUR_TIME = serialPort1.BytesToRead;

                            if (REC_BYTE_CNT_CUR_TIME == REC_BYTE_CNT_LAST_TIME && REC_BYTE_CNT_CUR_TIME != 0)
                            {
                                break;
                            }
                        }
                        catch (IOException e)
                        {
                            SerialPortClose(serialPort1);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                        catch (InvalidOperationException e)
                        {
                            SerialPortClose(serialPort1);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                    }

                    // Zero bytes after the full window means the device never answered.
                    if (REC_BYTE_CNT_CUR_TIME == 0)
                    {
                        SerialPortClose(serialPort1);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }
                    // Sized from the final poll, and only that many bytes are requested from Read.
                    byte[] toveri = new byte[REC_BYTE_CNT_CUR_TIME];

                    int ReadBytesCount = 0;
                    try
                    {
                        ReadBytesCount = serialPort1.Read(toveri, 0, REC_BYTE_CNT_CUR_TIME);
                    }
                    catch (ArgumentNullException e)
                    {
                        SerialPortClose(serialPort1);
                        return return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                    }
                    catch (InvalidOperationException e)
                    {
                        SerialPortClose(serialPort1);
                        return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    }
                    catch (ArgumentOutOfRangeException e)
                    {
                        SerialPortClose(serialPort1);
                        return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    }
                    catch (ArgumentException e)
                    {
                        SerialPortClose(serialPort1);
                        return return_codes.ERR_PC_INVALID_PORT_NAME;
                    }
                    catch (TimeoutException e)
                    {
                        SerialPortClose(serialPort1);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }

                    // The port is closed before parsing, so ExtractReceiveBytes works only on the
                    // bytes already read.
                    SerialPortClose(serialPort1);
                    RetCode = ExtractReceiveBytes(toveri, TransactionType, Amount);
                }
                catch (Exception e)
                {
                    // Any other exception in the receive stage, including one thrown by
                    // ExtractReceiveBytes, closes the port and is reported as a receive exception.
                    SerialPortClose(serialPort1);
                    return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                }
            }

            if (Globals.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                // For TCP, a reply code that IS_FATAL_ERROR flags closes the shared connection.
                // Any other code, success included, leaves it open for the next transaction.
                if (IS_FATAL_ERROR(RetCode))
                {
                    this.TCPSocketClose();
                }
            }

            return RetCode;
        }

        /**
         * @brief   "Bill Payment" service
         * @param   BillID  bill identifier
         * @param   PayID   payment identifier
         * @param   Amount  the required amount that must be authorized
         * @param   MerchantMsg user-defined bytes
         * @param   MerchantadditionalData user-defined text for additional data
         * @return if the transaction is successful, returns RET_OK;
         * otherwise returns error codes mentioned in '2.3.2. Transaction failure codes'
         */
        public return_codes Bill_Payment_Service(string BillID, string PayID, string Amount, string MerchantMsg, string MerchantadditionalData)
        {
            // Follows the same flow as Debits_Goods_And_Service, with bill and payment identifiers
            // in place of the payer ID, plus an optional UTF-8 text field.
            return_codes RetCode = return_codes.ERR_POS_PC_OTHER;
            string TransactionType = "";

            // The early checks run in this order, so when several inputs are bad the first failing
            // check decides the code. For example, a bad amount is reported even if BillID is also
            // invalid.
            return_codes ret = CheckCommuType();

            if (ret != return_codes.RET_OK)
                return ret;
            //amount validity check
            if (!this.AmountValidity(Amount))
            {
                return return_codes.ERR_PC_INVALID_AMOUNT;
            }
            //billid validity check
            if (!this.BillIdValidity(BillID))
            {
                return return_codes.ERR_PC_INVALID_INPUT_BILLID;
            }
            //payid validity check
            if (!this.PayIdValidity(PayID))
            {
                return return_codes.ERR_PC_INVALID_INPUT_PAYID;
            }

            // Stays null for empty MerchantadditionalData, and the B9 field is written only under
            // the same test.
            byte[] MerchantadditionalDataBytes = null;
            if (MerchantadditionalData.Length != 0)
            {
                try
                {
                    // Two limits apply: at most 100 characters, then at most 255 UTF-8 bytes so
                    // the value fits the single length byte. ASCII text that passes the first
                    // limit always passes the second. However, 100 characters of three-byte UTF-8
                    // text make 300 bytes and are rejected.
                    if (MerchantadditionalData.Length > 100)
                        return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                    byte[] targetBytes = System.Text.Encoding.UTF8.GetBytes(MerchantadditionalData);
                    if (targetBytes.Length > 255)
                        return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                    MerchantadditionalDataBytes = new byte[targetBytes.Length];
                    Array.Copy(targetBytes, MerchantadditionalDataBytes, targetBytes.Length);
                }
                catch (Exception e)
                {
                    // The exception message is shown in a modal dialog before returning, which
                    // blocks the calling thread until the dialog is dismissed.
                    MessageBox.Show(e.Message);
                    return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                }
            }

            // Uses the same hex parsing and 160-byte limit as the debit service. For example,
            // "0A:0B" gives the bytes 0x0A and 0x0B.
            byte[] MerchantMsgArray = null;
            if (MerchantMsg.Length != 0)
            {
                try
                {
                    string MerchantMsgUpper = MerchantMsg.ToUpper();
                    string RemoveColonMerchantMsg = MerchantMsgUpper.Replace(":", "");

                    string RemoveIdx0x = RemoveColonMerchantMsg.Replace("0X", "");
                    string RemoveIdx2x5C78 = RemoveIdx0x.Replace("\\x", "");
                    string RemoveIdx2X5C78 = RemoveIdx2x5C78.Replace("\\X", "");

                    if (RemoveIdx2X5C78.Length % 2 == 0)
                    {
                        int length = RemoveIdx2X5C78.Length;

                        MerchantMsgArray = new byte[length / 2];

                        for (int idx = 0; idx < length; idx = idx + 2)
                        {
                            MerchantMsgArray[idx / 2] = Convert.ToByte(RemoveIdx2X5C78.Substring(idx, 2), 16);
                        }

                        if (MerchantMsgArray.Length > 160)
                        {
                            return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                        }
                    }
                    else
                    {
                        return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                    }
                }
                catch (Exception e)
                {
                    return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_MESSAGE;
                }
            }

            // Unlike the debit service, any swipe failure is reported as ERR_POS_CARD_SWIPE_FAILED
            // rather than IsCardSwiped's own code. Success sets the shared flag, so later calls on
            // this object skip the check.
            if (!this.IsCardSwipedFlag)
            {
                RetCode = IsCardSwiped();
                if (RetCode == return_codes.RET_OK)
                    this.IsCardSwipedFlag = true;
                else
                    return return_codes.ERR_POS_CARD_SWIPE_FAILED;
            }

            // The body holds A0, A1, A2, B0, B3, B4, then the optional B6 and B9, followed by the
            // CRC. Each field is a tag, one length byte and the value.
            byte[] send_byte = new byte[1024];
            byte[] byteOut = null;
            byte[] tlv_item = null;
            byte[] tlv_amount = null;

            int j = 0;
            int i;
            int len = 0;

            try
            {
                j = 0;
                tlv_item = null;
                tlv_item = System.Text.Encoding.ASCII.GetBytes(dllType);
                send_byte[j] = (byte)0xA0;
                j += 1;
                send_byte[j] = (byte)tlv_item.Length;
                j += 1;
                for (i = 0; i < tlv_item.Length; i++)
                {
                    send_byte[j] = tlv_item[i];
                    j += 1;
                }

                tlv_item = null;
                tlv_item = System.Text.Encoding.ASCII.GetBytes(this.dllVersion);
                tlv_amount = null;
                tlv_amount = ByteArray2BCD(tlv_item);
                send_byte[j] = (byte)0xA1;
                j += 1;
                send_byte[j] = (byte)tlv_amount.Length;
                j += 1;
                for (i = 0; i < tlv_amount.Length; i++)
                {
                    send_byte[j] = tlv_amount[i];
                    j += 1;
                }


                // Request type "05" goes into tag A2 and is also passed with the reply to
                // ExtractReceiveBytes.
                TransactionType = "05";
                tlv_item = null;
                tlv_item = System.Text.Encoding.ASCII.GetBytes(TransactionType);
                tlv_amount = null;
                tlv_amount = ByteArray2BCD(tlv_item);
                send_byte[j] = (byte)0xA2;
                j += 1;
                send_byte[j] = (byte)tlv_amount.Length;
                j += 1;
                for (i = 0; i < tlv_amount.Length; i++)
                {
                    send_byte[j] = tlv_amount[i];
                    j += 1;
                }

                tlv_item = null;
                tlv_item = System.Text.Encoding.ASCII.GetBytes(Amount);
                tlv_amount = null;
                tlv_amount = ByteArray2BCD(tlv_item);
                send_byte[j] = (byte)0xB0;
                j += 1;
                send_byte[j] = (byte)tlv_amount.Length;
                j += 1;
                for (i = 0; i < tlv_amount.Length; i++)
                {
                    send_byte[j] = tlv_amount[i];
                    j += 1;
                }

                // BillID (B3) and PayID (B4) are always sent, having passed their validity checks,
                // and go through ByteArray2BCD like the amount.
                tlv_item = null;
                tlv_item = System.Text.Encoding.ASCII.GetBytes(BillID);
                tlv_amount = null;
                tlv_amount = ByteArray2BCD(tlv_item);
                send_byte[j] = (byte)0xB3;
                j += 1;
                send_byte[j] = (byte)tlv_amount.Length;
                j += 1;
                for (i = 0; i < tlv_amount.Length; i++)
                {
                    send_byte[j] = tlv_amount[i];
                    j += 1;
                }

                tlv_item = null;
                tlv_item = System.Text.Encoding.ASCII.GetBytes(PayID);
                tlv_amount = null;
                tlv_amount = ByteArray2BCD(tlv_item);
                send_byte[j] = (byte)0xB4;
                j += 1;
                send_byte[j] = (byte)tlv_amount.Length;
                j += 1;
                for (i = 0; i < tlv_amount.Length; i++)
                {
                    send_byte[j] = tlv_amount[i];
                    j += 1;
                }

                if (MerchantMsg.Length != 0)
                {
                    send_byte[j] = (byte)0xB6;
                    j += 1;
                    send_byte[j] = (byte)MerchantMsgArray.Length;
                    j += 1;
                    for (i = 0; i < MerchantMsgArray.Length; i++)
                    {
                        send_byte[j] = MerchantMsgArray[i];
                        j += 1;
                    }
                }

                // Tag B9 carries the UTF-8 bytes unchanged. The 255-byte cap above is what keeps
                // its length byte exact.
                if (MerchantadditionalData.Length != 0)
                {
                    send_byte[j] = (byte)0xB9;
                    j += 1;
                    send_byte[j] = (byte)MerchantadditionalDataBytes.Length;
                    j += 1;
                    for (i = 0; i < MerchantadditionalDataBytes.Length; i++)
                    {
                        send_byte[j] = MerchantadditionalDataBytes[i];
                        j += 1;
                    }
                }

                //calculate and write CRC16 into package
                try
                {
                    CRCTool crctool = new CRCTool();

                    // The CRC covers every field, including B6 and B9, but not the length prefix.
                    byte[] Checksum = new byte[j];
                    for (i = 0; i < j; i++)
                    {
                        Checksum[i] = send_byte[i];
                    }
                    crctool.Init(CRCTool.CRCCode.CRC16);
                    ushort crc16 = (ushort)crctool.crctablefast(Checksum);

                    byte[] crc16array = new byte[2];
                    crc16array = BitConverter.GetBytes(crc16);

                    for (i = 0; i < crc16array.Length; i++)
                    {
                        send_byte[j] = crc16array[i];
                        j += 1;
                    }
                }
                catch (Exception e)
                {
                    return return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                }

                len = j;
                int total_len = len + 4;
                byteOut = new byte[total_len];
                string lengthPrefix = "";
                // For example, 60 bytes of fields plus 2 CRC bytes give len 62 and total_len 66,
                // sent as the ASCII prefix "0066".
                lengthPrefix = total_len.ToString().PadLeft(4, '0');
                tlv_item = null;
                tlv_item = System.Text.Encoding.ASCII.GetBytes(lengthPrefix);

                for (j = 0; j < tlv_item.Length; j++)
                {
                    byteOut[j] = tlv_item[j];
                }

                int m, k;
                for (m = 0, k = j; k < total_len; m++, k++)
                {
                    byteOut[k] = send_byte[m];
                }
            }
            catch (Exception e)
            {
                // Closes the shared TCP connection when the frame cannot be built.
                if (Globals.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
                    TCPSocketClose();
                return return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;
            }

            if (Globals.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {

                //5.1) send TLV command string to POS-device
                try
                {
                    TransactionAcceptDescriptor.Send(byteOut);
                }
                catch (Exception e)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED;
                }

                //5.2) receive string from POS-device
                try
                {
                    // The first read fills up to 1024 bytes. ReceiveRemainingReply then completes
                    // the reply and returns the total count used below.
                    byte[] buffer3 = new byte[1024];
                    TransactionAcceptDescriptor.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, Globals.POSPC_TCPCOMMU_SocketRecTimeout);

                    int TCPReveivedBytesCount = 0;
                    TCPReveivedBytesCount = TransactionAcceptDescriptor.Receive(buffer3);
                    if (TCPReveivedBytesCount == 0)
                    {
                        TCPSocketClose();
                        return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                    }
                    TCPReveivedBytesCount = ReceiveRemainingReply(ref buffer3, TCPReveivedBytesCount);
                    byte[] toveri = new byte[TCPReveivedBytesCount];

                    for (j = 0; j < TCPReveivedBytesCount; j++)
                    {
                        toveri[j] = buffer3[j];
                    }

                    RetCode = ExtractReceiveBytes(toveri, TransactionType, Amount);
                }
                catch (Exception e)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                }
            }
            else//COM port communication
            {
                // A new serial port for this call, set up the same way as in the debit path.
                SerialPort serialPort1 = new SerialPort(PC_PORT.PortName, PC_PORT.BaudRate, PC_PORT.Parity, this.PC_PORT.DataBits, this.PC_PORT.StopBits);
                serialPort1.Handshake = Handshake.None;
                serialPort1.WriteTimeout = 15000;
                serialPort1.ReadTimeout = PC_PORT.ReadTimeout;

                try
                {
                    serialPort1.Open();
                }
                catch (InvalidOperationException e)
                {
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException e)
                {
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException e)
                {
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (IOException e)
                {
                    return return_codes.ERR_PC_INVALID_PORT_STATE;
                }
                catch (UnauthorizedAccessException e)
                {
                    return return_codes.ERR_PC_PORT_ACCESS_FAILED;
                }

                //5.1) send data to POS-device
                try
                {
                    serialPort1.Write(byteOut, 0, byteOut.Length);
                }
                catch (ArgumentNullException e)
                {
                    SerialPortClose(serialPort1);
                    return return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                }
                catch (InvalidOperationException e)
                {
                    SerialPortClose(serialPort1);
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException e)
                {
                    SerialPortClose(serialPort1);
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException e)
                {
                    SerialPortClose(serialPort1);
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (TimeoutException e)
                {
                    SerialPortClose(serialPort1);
                    return return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                }

                //5.2) receive data from POS-device
                try
                {
                    // Uses the same settle-detection loop as the debit path: a reply counts as
                    // complete when BytesToRead stops growing between two 20 ms polls, bounded by
                    // ReadTimeout. For example, a ReadTimeout of 3000 allows at most about 150
                    // polls.
                    int REC_BYTE_CNT_LAST_TIME = 0;
                    TimeSpan ts = new TimeSpan(0, 0, 0, 0, serialPort1.ReadTimeout);
                    DateTime startTime = DateTime.Now;
                    int REC_BYTE_CNT_CUR_TIME = 0;

                    while (DateTime.Now < startTime + ts)
                    {
                        try
                        {
                            REC_BYTE_CNT_LAST_TIME = REC_BYTE_CNT_CUR_TIME;

                            Thread.Sleep(20);

                            REC_BYTE_CNT_CUR_TIME = serialPort1.BytesToRead;

                            if (REC_BYTE_CNT_CUR_TIME == REC_BYTE_CNT_LAST_TIME && REC_BYTE_CNT_CUR_TIME != 0)
                            {
                                break;
                            }
                        }
                        catch (IOException e)
                        {
                            SerialPortClose(serialPort1);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                        catch (InvalidOperationException e)
                        {
                            SerialPortClose(serialPort1);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                    }

                    // No bytes at all within the window counts as a receive timeout.
                    if (REC_BYTE_CNT_CUR_TIME == 0)
                    {
                        SerialPortClose(serialPort1);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }
                    byte[] toveri = new byte[REC_BYTE_CNT_CUR_TIME];

                    int ReadBytesCount = 0;
                    try
                    {
                        ReadBytesCount = serialPort1.Read(toveri, 0, REC_BYTE_CNT_CUR_TIME);
                    }
                    catch (ArgumentNullException e)
                    {
                        SerialPortClose(serialPort1);
                        return return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                    }
                    catch (InvalidOperationException e)
                    {
                        SerialPortClose(serialPort1);
                        return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    }
                    catch (ArgumentOutOfRangeException e)
                    {
                        SerialPortClose(serialPort1);
                        return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    }
                    catch (ArgumentException e)
                    {
                        SerialPortClose(serialPort1);
                        return return_codes.ERR_PC_INVALID_PORT_NAME;
                    }
                    catch (TimeoutException e)
                    {
                        SerialPortClose(serialPort1);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }

                    // Closing before parsing releases the port even if ExtractReceiveBytes throws
                    // afterwards.
                    SerialPortClose(serialPort1);
                    RetCode = ExtractReceiveBytes(toveri, TransactionType, Amount);
                }
                catch (Exception e)
                {
                    SerialPortClose(serialPort1);
                    return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                }
            }

            // Fatal reply codes close the TCP connection. On the serial path the port has already
            // been closed by this point.
            if (Globals.POSPC_CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                if (IS_FATAL_ERROR(RetCode))
                {
                    this.TCPSocketClose();
                }
            }

            return RetCode;
        }
    }
}
