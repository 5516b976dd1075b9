/*
 * Sends a multi-payment request to a payment terminal and returns the terminal's decoded result
 * code. Both overloads follow the same sequence. They check the connection type, then validate the
 * total and the list of 1 to 10 payment entries, and require a card swipe unless the shared
 * IsCardSwipedFlag is already set. They then build a tagged message, append a CRC16, prefix it
 * with a 4-digit length, and exchange it over TCP/IP or a serial port chosen by
 * Globals.POSPC_CommunicationType. The second overload also sends a print-detail byte and optional
 * merchant data.
 */
using System;
using System.Net.Sockets;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Threading;

namespace POS_PC
{
    public partial class Transaction
    {
        /// <summary>
        /// Returns RET_OK-style codes from the shared return_codes enum. Any validation or
        /// transport failure returns early with its own code; otherwise the result is whatever
        /// ExtractReceiveBytes decodes from the terminal's reply. TotalAmount must equal the sum of
        /// the entry amounts, and only entries before the first null AccountID are sent.
        /// </summary>
        public Transaction.return_codes MultiPayment(string TotalAmount, Transaction.MultiPaymentReqDataSet[] RequestList)
        {
            // Overwritten by ExtractReceiveBytes on both transport paths; every other path returns
            // before it is read.
            Transaction.return_codes misc_ret = Transaction.return_codes.ERR_POS_PC_OTHER;
            string transType = "";
            UInt64 totalAmt = 0;
            string accountID = "";
            string txn_amt = "";
            string payerID = "";
            string merField = "";
            int multiPayment_loop = 0;

            Transaction.return_codes chk_iscardswipe = Transaction.return_codes.ERR_POS_CARD_SWIPE_FAILED;

            Transaction.return_codes check_ret = Transaction.return_codes.ERR_POS_PC_OTHER;
            // Working buffer that holds the tag-length-value fields followed by the 2-byte CRC;
            // the 4-digit length prefix is added later in a separate array.
            byte[] txn_bytearray = new byte[1024];

            byte[] messageByte = null;

            byte[] bcdByteConvert = null;
            byte[] bcdString = null;
            int messageLenght, i;
            int message_to_be_sent_len = 0;
            // Read once per call. Any value other than "TCP/IP", compared without regard to case,
            // selects the serial path.
            string communicationType = Globals.POSPC_CommunicationType;

            // The connection type is checked before any argument, so a bad setting is reported
            // even when the input is also invalid.
            check_ret = CheckCommuType();
            if (check_ret != Transaction.return_codes.RET_OK) return check_ret;

            if (!AmountValidity(TotalAmount))
            {
                return Transaction.return_codes.ERR_PC_INVALID_AMOUNT;
            }

            // An empty list or more than ten entries is rejected before any entry is inspected.
            if ((RequestList.Length == 0) || (RequestList.Length > 10))
            {
                return Transaction.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;
            }

            for (multiPayment_loop = 0; multiPayment_loop < RequestList.Length; multiPayment_loop++)
            {
                // A null AccountID ends the list, so later entries are ignored. If the first entry
                // is null, the sum stays 0 and merField stays empty, and one of the two checks
                // after the loop rejects the call.
                if (RequestList[multiPayment_loop].AccountID == null) {
                    break;
                }			
			
                accountID = RequestList[multiPayment_loop].AccountID;
                if (!multiPayment_AccountIDValidity(accountID)) return Transaction.return_codes.ERR_PC_INVALID_INPUT_ACCOUNTID;

                txn_amt = RequestList[multiPayment_loop].Amount;

                if (!multiPayment_AmountValidity(txn_amt)) return Transaction.return_codes.ERR_PC_INVALID_AMOUNT;

                // Running total of the accepted entry amounts, compared with TotalAmount after the
                // loop.
                totalAmt = ulong.Parse(txn_amt) + totalAmt;
			
                payerID = RequestList[multiPayment_loop].PayerID;

                if (!PayerIDValidity(payerID)) return Transaction.return_codes.ERR_PC_INVALID_INPUT_PAYERID;

                // Each entry adds "AccountID,Amount,PayerID;" with the original strings. For
                // example, entries (A, 500, P) and (B, 250, Q) give "A,500,P;B,250,Q;".
                merField = merField + RequestList[multiPayment_loop].AccountID + ',' + RequestList[multiPayment_loop].Amount + ',' + RequestList[multiPayment_loop].PayerID + ';';
            }

            // The stated total must match the parsed sum exactly. With entry amounts 500 and 250,
            // only a TotalAmount that parses to 750 passes.
            if (totalAmt != ulong.Parse(TotalAmount)) return Transaction.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_AMOUNT;

            // Caps the joined entry text at 400 characters, which keeps the field well inside the
            // 1024-byte buffer.
            if ((merField.Length <= 0) || (merField.Length > 400)) return Transaction.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;

            // The swipe is checked only while the shared flag is false. After one successful check
            // the flag stays true, and later calls skip IsCardSwiped.
            if (!IsCardSwipedFlag)
            {
                chk_iscardswipe = IsCardSwiped();
                if (chk_iscardswipe == Transaction.return_codes.RET_OK)
                    IsCardSwipedFlag = true;
                else
                    return chk_iscardswipe;
            }
            try
            {
                //Need to put DLL version & Type in buffer and clear before each trans..........
                int array_index = 0;
                // Tag A0 carries dllType as plain ASCII, while the version, type and amount fields
                // that follow are BCD-converted.
                bcdString = System.Text.Encoding.ASCII.GetBytes(this.dllType);
                txn_bytearray[array_index++] = 0xA0;
                txn_bytearray[array_index++] = (byte)bcdString.Length;

                for (i = 0; i < bcdString.Length; i++)
                {
                    txn_bytearray[array_index++] = bcdString[i];
                }

                bcdString = System.Text.Encoding.ASCII.GetBytes(this.dllVersion);
                // Tag A1 carries dllVersion after ByteArray2BCD conversion; the length byte is the
                // converted length, not the string length.
                bcdByteConvert = ByteArray2BCD(bcdString);
                txn_bytearray[array_index++] = 0xA1;
                txn_bytearray[array_index++] = (byte)bcdByteConvert.Length;

                for (i = 0; i < bcdByteConvert.Length; i++)
                {
                    txn_bytearray[array_index++] = bcdByteConvert[i];
                }

                //Convert to ASCII
                //Convert to "04"
                transType = "04";
                // Transaction type "04" goes out as tag A2 and is also passed to
                // ExtractReceiveBytes so the reply is checked against the same type.
                bcdString = System.Text.Encoding.ASCII.GetBytes(transType);
                //Conver to BCD
                bcdByteConvert = ByteArray2BCD(bcdString);
                txn_bytearray[array_index++] = 0xA2;
                txn_bytearray[array_index++] = (byte)bcdByteConvert.Length;

                for (i = 0; i < bcdByteConvert.Length; i++)
                {
                    txn_bytearray[array_index++] = bcdByteConvert[i];
                }

                //Convert to ASCII
                bcdString = System.Text.Encoding.ASCII.GetBytes(TotalAmount);
                //Conver to BCD
                bcdByteConvert = ByteArray2BCD(bcdString);
                // Tag B0 uses the caller's TotalAmount string as given, not the computed sum; the
                // two are already known to be equal in value.
                txn_bytearray[array_index++] = (byte)0xB0;
                txn_bytearray[array_index++] = (byte)bcdByteConvert.Length;

                for (i = 0; i < bcdByteConvert.Length; i++)
                {
                    txn_bytearray[array_index++] = bcdByteConvert[i];
                }

                bcdString = System.Text.Encoding.ASCII.GetBytes(merField);

                // Tag B7 carries the joined entry text as raw ASCII, with no BCD conversion.
                txn_bytearray[array_index++] = 0xB7;

                UInt16 temp_len = (UInt16)bcdString.Length;

                // Lengths up to 254 use one byte. Lengths of 255 or more use the escape 0xFF
                // followed by two bytes in the machine's byte order. For example, 300 becomes FF
                // 2C 01 on a little-endian host, while 254 is the single byte FE.
                if (temp_len >= 255)
                {
                    txn_bytearray[array_index++] = (byte)0xFF;
                    byte[] len_byte = new byte[2];

                    len_byte = BitConverter.GetBytes(temp_len);
                    for (i = 0; i < len_byte.Length; i++)
                    {
                        txn_bytearray[array_index++] = len_byte[i];
                    }
                }
                else
                {
                    txn_bytearray[array_index++] = (byte)temp_len;
                }

                for (i = 0; i < bcdString.Length; i++)
                {
                    txn_bytearray[array_index++] = bcdString[i];
                }

                try
                {
                    // CRC16 is computed over every tag field written so far and appended as two
                    // bytes in BitConverter order; the later length prefix is not covered.
                    CRCTool myCRCTool = new CRCTool();
                    // crctablefast takes a whole array, so only the used part of the 1024-byte
                    // buffer is copied into an exact-size array.
                    byte[] tempData = new byte[array_index];
                    for (i = 0; i < array_index; i++)
                    {
                        tempData[i] = txn_bytearray[i];
                    }
                    myCRCTool.Init(CRCTool.CRCCode.CRC16);
                    UInt16 crcValue = (UInt16)myCRCTool.crctablefast(tempData);
                    byte[] crc_byte = new byte[2];

                    crc_byte = BitConverter.GetBytes(crcValue);
                    for (i = 0; i < crc_byte.Length; i++)
                    {
                        txn_bytearray[array_index++] = crc_byte[i];
                    }
                }
                catch (Exception)
                {
                    // A CRC failure returns here directly. It is caught by this inner handler, so
                    // the outer handler's TCP close does not run.
                    return Transaction.return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                }

                //TLV = 1byte tag + 1byte(len)+value(len bytes)
                //message Lenght = TLV + 4 bytes (len)
                messageLenght = array_index;
                // The prefix counts itself. For 60 bytes of fields and CRC, 64 bytes are sent,
                // starting with ASCII "0064".
                message_to_be_sent_len = messageLenght + 4;
                messageByte = new byte[message_to_be_sent_len];
                string temp_str = "";
                temp_str = message_to_be_sent_len.ToString().PadLeft(4, '0');
                bcdString = System.Text.Encoding.ASCII.GetBytes(temp_str);
                for (i = 0; i < bcdString.Length; i++)
                    messageByte[i] = bcdString[i];
                int tlv_index = 0;
                // The fields and CRC follow the 4 prefix bytes unchanged.
                for (i = bcdString.Length; i < message_to_be_sent_len; i++)
                {
                    messageByte[i] = txn_bytearray[tlv_index++];
                }


            }


            catch (Exception e)
            {
                // On the TCP path the socket is closed after a build failure; on the serial path
                // no port has been opened yet, so nothing needs closing.
                if (communicationType.ToUpper() == "TCP/IP".ToUpper())
                    TCPSocketClose();

                return Transaction.return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;
            }

            if (communicationType.ToUpper() == "TCP/IP".ToUpper())
            {
		
		try {
                    // The message goes out on the shared TransactionAcceptDescriptor socket, and
                    // any send exception closes that socket.
                    TransactionAcceptDescriptor.Send(messageByte);
                }
                catch(Exception ste){
                    //close the tcp connection
                    TCPSocketClose();
                    return Transaction.return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED;
                }

                try{
                    byte[] temp_buff = new byte[1024];
                    //set Socket receive timeout option , seconds = milli_seconds/1000.0
                    TransactionAcceptDescriptor.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReceiveTimeout, Globals.POSPC_TCPCOMMU_SocketRecTimeout);
                    int rcvd_len = 0;
                    // The first Receive uses a 1024-byte buffer. The rest of the reply is then read
                    // up to the length given in its 4-digit prefix.
                    rcvd_len = TransactionAcceptDescriptor.Receive(temp_buff);
                    // A zero-byte first read is treated as a failure and the connection is
                    // dropped, so the next call needs a new connection.
                    if (rcvd_len == 0) //nothing to receive or Socket error
                    {
                        //close the tcp connection
                        TCPSocketClose();
                        return Transaction.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                    }
                    // temp_buff is passed by ref, so whatever array ReceiveRemainingReply leaves
                    // there is copied, up to the total length it returns.
                    rcvd_len = ReceiveRemainingReply(ref temp_buff, rcvd_len);
                    byte[] rxDataBuff = new byte[rcvd_len];

                    for (int u = 0; u < rcvd_len; u++)
                        rxDataBuff[u] = temp_buff[u];

                    // The exact-size reply copy is decoded against the sent transaction type and
                    // total amount.
                    misc_ret = ExtractReceiveBytes(rxDataBuff, transType, TotalAmount);

                }
                catch (Exception se)
                {
                    //close the tcp connection
                    TCPSocketClose();
                    // Any exception during receive or decoding closes the socket and is reported
                    // as a receive failure, whatever its cause.
                    return Transaction.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                }
            }
            else
            {
                // A new port object is built from PC_PORT's settings on each call and closed
                // before the method returns on every serial path that got past Open.
                SerialPort pcPort = new SerialPort(PC_PORT.PortName, PC_PORT.BaudRate, PC_PORT.Parity, PC_PORT.DataBits, PC_PORT.StopBits);

                pcPort.Handshake = Handshake.None;
                // Writes time out after 15 000 ms. The read timeout instead comes from PC_PORT and
                // also bounds the polling loop below.
                pcPort.WriteTimeout = 15000;
                pcPort.ReadTimeout = PC_PORT.ReadTimeout;
                try
                {
                    // Each open exception maps to its own code. The port never opened, so these
                    // paths return without closing it.
                    pcPort.Open();
                }
                catch (InvalidOperationException intexp)
                {
                    return Transaction.return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException argexp)
                {
                    return Transaction.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException argexp)
                {
                    return Transaction.return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (System.IO.IOException ioexp)
                {
                    return Transaction.return_codes.ERR_PC_INVALID_PORT_STATE;
                }
                catch (UnauthorizedAccessException ioexp)
                {
                    return Transaction.return_codes.ERR_PC_PORT_ACCESS_FAILED;
                }

                try
                {
                    // Any mapped write exception closes the port before returning its code.
                    pcPort.Write(messageByte, 0, messageByte.Length);
                }
                catch (ArgumentNullException argexp)
                {
                    SerialPortClose(pcPort);
                    return Transaction.return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                }
                catch (InvalidOperationException intexp)
                {
                    SerialPortClose(pcPort);
                    return Transaction.return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException argexp)
                {
                    SerialPortClose(pcPort);
                    return Transaction.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException argexp)
                {
                    SerialPortClose(pcPort);
                    return Transaction.return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (TimeoutException timeexp)
                {
                    SerialPortClose(pcPort);
                    return Transaction.return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                }

                try
                {
                    int rcvd_len = 0;
                    // ReadTimeout is in milliseconds and becomes the total wait budget for the
                    // reply.
                    TimeSpan timeout = new TimeSpan(0, 0, 0, 0, pcPort.ReadTimeout);
                    DateTime timeoutBegin = DateTime.Now;

                    //wait for data arriving  - break if data arrives or time is out. keep looping until the last 2 buffer length isn't same
                    //read the port in 20ms interval...after getting buffer length wait till no more bytes appear in the buffer

                    int pTmpBufPrevLen = 0;
                    // Polls every 20 ms and stops once two readings in a row are equal and
                    // non-zero. For example, readings 0, 12, 30, 30 stop at 30 after about 80 ms.
                    // If time runs out while the count is still changing, the last reading is
                    // used.
                    while (DateTime.Now < timeoutBegin + timeout)
                    {
                        try
                        {
                            pTmpBufPrevLen = rcvd_len;
                            //wait till no more bytes appear in the buffer
                            System.Threading.Thread.Sleep(20);

                            rcvd_len = pcPort.BytesToRead;
                            if ((rcvd_len == pTmpBufPrevLen) && (rcvd_len > 0)) break;
                        }
                        catch (System.IO.IOException ioexp)
                        {
                            SerialPortClose(pcPort);
                            return Transaction.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                        catch (System.InvalidOperationException intexp)
                        {
                            SerialPortClose(pcPort);
                            return Transaction.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                    }
                    //if buf length still  == 0 then timeout
                    if (rcvd_len == 0)
                    {
                        // Nothing arrived within the read timeout.
                        SerialPortClose(pcPort);
                        return Transaction.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }

                    // The buffer is sized to the last BytesToRead reading, so bytes that arrive
                    // after that reading are left unread.
                    byte[] rxDataBuff = new byte[rcvd_len];
                    int rd_len = 0;
                    try
                    {
                        // Read exceptions are mapped as for writing, and the port is closed on
                        // each failure path.
                        rd_len = pcPort.Read(rxDataBuff, 0, rcvd_len);
                    }
                    catch (ArgumentNullException argexp)
                    {
                        SerialPortClose(pcPort);
                        return Transaction.return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                    }
                    catch (InvalidOperationException intexp)
                    {
                        SerialPortClose(pcPort);
                        return Transaction.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    }
                    catch (ArgumentOutOfRangeException argexp)
                    {
                        SerialPortClose(pcPort);
                        return Transaction.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    }
                    catch (ArgumentException argexp)
                    {
                        SerialPortClose(pcPort);
                        return Transaction.return_codes.ERR_PC_INVALID_PORT_NAME;
                    }
                    catch (TimeoutException timeexp)
                    {
                        SerialPortClose(pcPort);
                        return Transaction.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }

                    // The port is closed before the reply is decoded, so decoding errors cannot
                    // leave it open.
                    SerialPortClose(pcPort);
                    misc_ret = ExtractReceiveBytes(rxDataBuff, transType, TotalAmount);
                }
                catch (Exception se)
                {
                    // Any other exception in the receive stage, including one thrown by
                    // ExtractReceiveBytes, closes the port and is reported as a receive error.
                    SerialPortClose(pcPort);
                    return Transaction.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                }
            }
            if (communicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                // On TCP the connection stays open after a decoded result unless IS_FATAL_ERROR
                // classes that result as fatal.
                if (IS_FATAL_ERROR(misc_ret))
                {
                    TCPSocketClose();
                }
            }
            
            return misc_ret;
            
        }
        /// <summary>
        /// Same flow as the two-argument overload, plus tag B8 carrying PrintDetail, which is
        /// always sent, and tag B9 carrying merchant text, which is sent only when non-empty.
        /// MerchantadditionalData is read with .Length before the request list is checked.
        /// </summary>
        public Transaction.return_codes MultiPayment(string TotalAmount, Transaction.MultiPaymentReqDataSet[] RequestList, byte PrintDetail, string MerchantadditionalData)
        {
            Transaction.return_codes misc_ret = Transaction.return_codes.ERR_POS_PC_OTHER;
            string transType = "";
            UInt64 totalAmt = 0;
            string accountID = "";
            string txn_amt = "";
            string payerID = "";
            string merField = "";
            // Holds the UTF-8 bytes of the merchant text. It is set only when that text is
            // non-empty, and tag B9 is written under the same condition.
            byte[] AdditionalField = null;

            int multiPayment_loop = 0;

            Transaction.return_codes chk_iscardswipe = Transaction.return_codes.ERR_POS_CARD_SWIPE_FAILED;

            Transaction.return_codes check_ret = Transaction.return_codes.ERR_POS_PC_OTHER;
            byte[] txn_bytearray = new byte[1024];

            byte[] messageByte = null;

            byte[] bcdByteConvert = null;
            byte[] bcdString = null;
            int messageLenght, i;
            int message_to_be_sent_len = 0;
            string communicationType = Globals.POSPC_CommunicationType;

            check_ret = CheckCommuType();
            if (check_ret != Transaction.return_codes.RET_OK) return check_ret;

            if (!AmountValidity(TotalAmount))
            {
                return Transaction.return_codes.ERR_PC_INVALID_AMOUNT;
            }

            // The text is limited to 100 characters and also to 255 UTF-8 bytes, because tag B9
            // has a single length byte. For example, 100 characters that each take 3 bytes give
            // 300 bytes and are rejected.
            if (MerchantadditionalData.Length!=0)
            { 
                try {
                    //Lenth checperformed here as a byte shd be used instead of UInt16
                    int Len = MerchantadditionalData.Length;
                    if ((Len > 100))
                        return Transaction.return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;                 

                    byte[] tempb = Encoding.UTF8.GetBytes(MerchantadditionalData);
                    if (tempb.Length > 255)
                        return Transaction.return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                    AdditionalField = new byte[tempb.Length];
                    Array.Copy(tempb, AdditionalField, tempb.Length);
                    


                }catch(Exception ex){
                    // An encoding exception is shown to the user in a message box before the error
                    // code is returned.
                    MessageBox.Show(ex.Message);
                    return Transaction.return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                 }
            }


         



            // The list checks, summing and entry text below match the other overload; merchant
            // data is validated before them.
            if ((RequestList.Length == 0) || (RequestList.Length > 10))
            {
                return Transaction.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;
            }

            // Entries are accepted up to the first null AccountID, as in the other overload.
            for (multiPayment_loop = 0; multiPayment_loop < RequestList.Length; multiPayment_loop++)
            {
                if (RequestList[multiPayment_loop].AccountID == null)
                {
                    break;
                }
                accountID = RequestList[multiPayment_loop].AccountID;
                if (!multiPayment_AccountIDValidity(accountID)) return Transaction.return_codes.ERR_PC_INVALID_INPUT_ACCOUNTID;

                txn_amt = RequestList[multiPayment_loop].Amount;

                if (!multiPayment_AmountValidity(txn_amt)) return Transaction.return_codes.ERR_PC_INVALID_AMOUNT;

                totalAmt = ulong.Parse(txn_amt) + totalAmt;

                payerID = RequestList[multiPayment_loop].PayerID;

                if (!PayerIDValidity(payerID)) return Transaction.return_codes.ERR_PC_INVALID_INPUT_PAYERID;

                merField = merField + RequestList[multiPayment_loop].AccountID + ',' + RequestList[multiPayment_loop].Amount + ',' + RequestList[multiPayment_loop].PayerID + ';';

            }

            // The sum must equal TotalAmount exactly.
            if (totalAmt != ulong.Parse(TotalAmount)) return Transaction.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_AMOUNT;

            // The 400-character cap applies only to the entry text; merchant data has its own
            // limits above.
            if ((merField.Length <= 0) || (merField.Length > 400)) return Transaction.return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;

            // This uses the same shared swipe flag as the other overload, so a swipe accepted by
            // either one is reused by both.
            if (!IsCardSwipedFlag)
            {
                chk_iscardswipe = IsCardSwiped();
                if (chk_iscardswipe == Transaction.return_codes.RET_OK)
                    IsCardSwipedFlag = true;
                else
                    return chk_iscardswipe;
            }
            try
            {
                //Need to put DLL version & Type in buffer and clear before each trans..........
                int array_index = 0;
                bcdString = System.Text.Encoding.ASCII.GetBytes(this.dllType);
                txn_bytearray[array_index++] = 0xA0;
                txn_bytearray[array_index++] = (byte)bcdString.Length;

                for (i = 0; i < bcdString.Length; i++)
                {
                    txn_bytearray[array_index++] = bcdString[i];
                }

                bcdString = System.Text.Encoding.ASCII.GetBytes(this.dllVersion);
                bcdByteConvert = ByteArray2BCD(bcdString);
                txn_bytearray[array_index++] = 0xA1;
                txn_bytearray[array_index++] = (byte)bcdByteConvert.Length;

                for (i = 0; i < bcdByteConvert.Length; i++)
                {
                    txn_bytearray[array_index++] = bcdByteConvert[i];
                }

                //Convert to ASCII
                //Convert to "04"
                transType = "04";
                bcdString = System.Text.Encoding.ASCII.GetBytes(transType);
                //Conver to BCD
                bcdByteConvert = ByteArray2BCD(bcdString);
                txn_bytearray[array_index++] = 0xA2;
                txn_bytearray[array_index++] = (byte)bcdByteConvert.Length;

                for (i = 0; i < bcdByteConvert.Length; i++)
                {
                    txn_bytearray[array_index++] = bcdByteConvert[i];
                }

                //Convert to ASCII
                bcdString = System.Text.Encoding.ASCII.GetBytes(TotalAmount);
                //Conver to BCD
                bcdByteConvert = ByteArray2BCD(bcdString);
                txn_bytearray[array_index++] = (byte)0xB0;
                txn_bytearray[array_index++] = (byte)bcdByteConvert.Length;

                for (i = 0; i < bcdByteConvert.Length; i++)
                {
                    txn_bytearray[array_index++] = bcdByteConvert[i];
                }

                bcdString = System.Text.Encoding.ASCII.GetBytes(merField);

                txn_bytearray[array_index++] = 0xB7;

                UInt16 temp_len = (UInt16)bcdString.Length;

                if (temp_len >= 255)
                {
                    txn_bytearray[array_index++] = (byte)0xFF;
                    byte[] len_byte = new byte[2];

                    len_byte = BitConverter.GetBytes(temp_len);
                    for (i = 0; i < len_byte.Length; i++)
                    {
                        txn_bytearray[array_index++] = len_byte[i];
                    }
                }
                else
                {
                    txn_bytearray[array_index++] = (byte)temp_len;
                }

                for (i = 0; i < bcdString.Length; i++)
                {
                    txn_bytearray[array_index++] = bcdString[i];
                }

                
                //Printmerchant Copy Setting 
                txn_bytearray[array_index++] = 0xB8;
                // Tag B8 always has length 1 and carries the caller's PrintDetail byte unchanged.
                txn_bytearray[array_index++] = (byte)1;
                txn_bytearray[array_index++] = PrintDetail;

                //Put the merchant additional data
                if (MerchantadditionalData.Length != 0)
                {
                    // The single length byte is safe here because AdditionalField was limited to
                    // 255 bytes.
                    txn_bytearray[array_index++] = 0xB9;
                    txn_bytearray[array_index++] = (byte)AdditionalField.Length;

                    for (i = 0; i < AdditionalField.Length; i++)
                    {
                        txn_bytearray[array_index++] = AdditionalField[i];
                    }
                }


                try
                {
                    // Here the CRC also covers tags B8 and B9, since they are written before it.
                    CRCTool myCRCTool = new CRCTool();
                    byte[] tempData = new byte[array_index];
                    for (i = 0; i < array_index; i++)
                    {
                        tempData[i] = txn_bytearray[i];
                    }
                    myCRCTool.Init(CRCTool.CRCCode.CRC16);
                    UInt16 crcValue = (UInt16)myCRCTool.crctablefast(tempData);
                    byte[] crc_byte = new byte[2];

                    crc_byte = BitConverter.GetBytes(crcValue);
                    for (i = 0; i < crc_byte.Length; i++)
                    {
                        txn_bytearray[array_index++] = crc_byte[i];
                    }
                }
                catch (Exception)
                {
                    return Transaction.return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                }

                //TLV = 1byte tag + 1byte(len)+value(len bytes)
                //message Lenght = TLV + 4 bytes (len)
                messageLenght = array_index;
                                
                // The prefix again counts its own 4 bytes, on top of all tags and the CRC.
                message_to_be_sent_len = messageLenght + 4;
                messageByte = new byte[message_to_be_sent_len];
                string temp_str = "";
                temp_str = message_to_be_sent_len.ToString().PadLeft(4, '0');
                bcdString = System.Text.Encoding.ASCII.GetBytes(temp_str);
                for (i = 0; i < bcdString.Length; i++)
                    messageByte[i] = bcdString[i];
                int tlv_index = 0;
                for (i = bcdString.Length; i < message_to_be_sent_len; i++)
                {
                    messageByte[i] = txn_bytearray[tlv_index++];
                }



            }


            catch (Exception e)
            {
                // The socket is closed on build failure, as in the other overload.
                if (communicationType.ToUpper() == "TCP/IP".ToUpper())
                    TCPSocketClose();

                return Transaction.return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;
            }

            if (communicationType.ToUpper() == "TCP/IP".ToUpper())
            {

                try
                {
                    // A send failure closes the socket and returns the send error code.
                    TransactionAcceptDescriptor.Send(messageByte);
                }
                catch (Exception ste)
                {
                    //close the tcp connection
                    TCPSocketClose();
                    return Transaction.return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED;
                }

                try
                {
                    byte[] temp_buff = new byte[1024];
                    //set Socket receive timeout option , seconds = milli_seconds/1000.0
                    TransactionAcceptDescriptor.SetSocketOption(System.Net.Sockets.SocketOptionLevel.Socket, System.Net.Sockets.SocketOptionName.ReceiveTimeout, Globals.POSPC_TCPCOMMU_SocketRecTimeout);
                    int rcvd_len = 0;
                    // A zero-byte first read closes the connection and fails.
                    rcvd_len = TransactionAcceptDescriptor.Receive(temp_buff);
                    if (rcvd_len == 0) //nothing to receive or Socket error
                    {
                        //close the tcp connection
                        TCPSocketClose();
                        return Transaction.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                    }
                    // The reply is completed from its length prefix, then copied to an exact-size
                    // array.
                    rcvd_len = ReceiveRemainingReply(ref temp_buff, rcvd_len);
                    byte[] rxDataBuff = new byte[rcvd_len];

                    for (int u = 0; u < rcvd_len; u++)
                        rxDataBuff[u] = temp_buff[u];

                    misc_ret = ExtractReceiveBytes(rxDataBuff, transType, TotalAmount);

                }
                catch (Exception se)
                {
                    //close the tcp connection
                    TCPSocketClose();
                    return Transaction.return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                }
            }
            else
            {
                // The serial path is unchanged from the other overload: a new port per call, a 15
                // 000 ms write timeout and the configured read timeout.
                SerialPort pcPort = new SerialPort(PC_PORT.PortName, PC_PORT.BaudRate, PC_PORT.Parity, PC_PORT.DataBits, PC_PORT.StopBits);

                pcPort.Handshake = Handshake.None;
                pcPort.WriteTimeout = 15000;
                pcPort.ReadTimeout = PC_PORT.ReadTimeout;
                try
                {
                    pcPort.Open();
                }
                catch (InvalidOperationException intexp)
                {
                    return Transaction.return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException argexp)
                {
                    return Transaction.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException argexp)
                {
                    return Transaction.return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (System.IO.IOException ioexp)
                {
                    return Transaction.return_codes.ERR_PC_INVALID_PORT_STATE;
                }
                catch (UnauthorizedAccessException ioexp)
                {
                    return Transaction.return_codes.ERR_PC_PORT_ACCESS_FAILED;
                }

                try
                {
                    pcPort.Write(messageByte, 0, messageByte.Length);
                }
                catch (ArgumentNullException argexp)
                {
                    SerialPortClose(pcPort);
                    return Transaction.return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                }
                catch (InvalidOperationException intexp)
                {
                    SerialPortClose(pcPort);
                    return Transaction.return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (ArgumentOutOfRangeException argexp)
                {
                    SerialPortClose(pcPort);
                    return Transaction.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException argexp)
                {
                    SerialPortClose(pcPort);
                    return Transaction.return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (TimeoutException timeexp)
                {
                    SerialPortClose(pcPort);
                    return Transaction.return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                }

                try
                {
                    int rcvd_len = 0;
                    TimeSpan timeout = new TimeSpan(0, 0, 0, 0, pcPort.ReadTimeout);
                    DateTime timeoutBegin = DateTime.Now;

                    //wait for data arriving  - break if data arrives or time is out. keep looping until the last 2 buffer length isn't same
                    //read the port in 20ms interval...after getting buffer length wait till no more bytes appear in the buffer

                    int pTmpBufPrevLen = 0;
                    // The same 20 ms polling waits for the byte count to settle between two
                    // readings.
                    while (DateTime.Now < timeoutBegin + timeout)
                    {
                        try
                        {
                            pTmpBufPrevLen = rcvd_len;
                            //wait till no more bytes appear in the buffer
                            System.Threading.Thread.Sleep(20);

                            rcvd_len = pcPort.BytesToRead;
                            if ((rcvd_len == pTmpBufPrevLen) && (rcvd_len > 0)) break;
                        }
                        catch (System.IO.IOException ioexp)
                        {
                            SerialPortClose(pcPort);
                            return Transaction.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                        catch (System.InvalidOperationException intexp)
                        {
                            SerialPortClose(pcPort);
                            return Transaction.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                    }
                    //if buf length still  == 0 then timeout
                    if (rcvd_len == 0)
                    {
                        SerialPortClose(pcPort);
                        return Transaction.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }

                    // The buffer is sized to the settled byte count.
                    byte[] rxDataBuff = new byte[rcvd_len];
                    int rd_len = 0;
                    try
                    {
                        rd_len = pcPort.Read(rxDataBuff, 0, rcvd_len);
                    }
                    catch (ArgumentNullException argexp)
                    {
                        SerialPortClose(pcPort);
                        return Transaction.return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                    }
                    catch (InvalidOperationException intexp)
                    {
                        SerialPortClose(pcPort);
                        return Transaction.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    }
                    catch (ArgumentOutOfRangeException argexp)
                    {
                        SerialPortClose(pcPort);
                        return Transaction.return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    }
                    catch (ArgumentException argexp)
                    {
                        SerialPortClose(pcPort);
                        return Transaction.return_codes.ERR_PC_INVALID_PORT_NAME;
                    }
                    catch (TimeoutException timeexp)
                    {
                        SerialPortClose(pcPort);
                        return Transaction.return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }

                    SerialPortClose(pcPort);
                    // The port is closed first, then the reply is decoded against type "04" and
                    // TotalAmount.
                    misc_ret = ExtractReceiveBytes(rxDataBuff, transType, TotalAmount);
                }
                catch (Exception se)
                {
                    SerialPortClose(pcPort);
                    return Transaction.return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                }
            }
            if (communicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                // Only results that IS_FATAL_ERROR classes as fatal drop the TCP connection.
                if (IS_FATAL_ERROR(misc_ret))
                {
                    TCPSocketClose();
                }
            }

            // The terminal's decoded result is returned to the caller.
            return misc_ret;
        }



    }
    }
