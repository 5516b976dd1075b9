/*
 * Builds a refund or a multi-payment request for a payment terminal as a tag-length-value message,
 * sends it over TCP/IP or a serial port, and hands the reply to ExtractReceiveBytes. Both methods
 * follow the same order: check the communication type, validate the inputs, make sure a card swipe
 * was accepted, assemble the TLV fields in a 1024-byte buffer, append a CRC16 and prefix the whole
 * packet with its 4-digit ASCII length. The class-level state they share is IsCardSwipedFlag, the
 * TCP socket TransactionAcceptDescriptor and the PC_PORT serial settings. A TCP socket stays open
 * between calls unless a send or receive fails or the reply is judged fatal. A serial port is
 * opened and closed inside every call.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.IO.Ports;
using System.Net.Sockets;

namespace POS_PC
{
    public partial class Transaction
    {
        #region Refund methods

        /// <summary>
        /// Perform refund transaction.
        /// </summary>
        /// <returns>See return values.</returns>
        public return_codes Refund(string Amount, string ReferenceNumber)
        {
            #region variables declarations
            // Starts as a generic error so that any path reaching the final return without a
            // parsed reply reports failure rather than success.
            return_codes returnCode = return_codes.ERR_POS_PC_OTHER;
            // Holds the transaction code written into the message; the same value is passed to
            // ExtractReceiveBytes so the reply is checked against the request it answers.
            string refundTxnID = "";
            return_codes isCardSwiped = return_codes.ERR_POS_CARD_SWIPE_FAILED;
            return_codes checkCommuType = return_codes.ERR_POS_PC_OTHER;
            // The whole TLV body and its CRC are assembled here; a write past index 1023 throws
            // IndexOutOfRangeException, which the outer catch turns into
            // ERR_PC_PREPARE_TLV_MSG_FAILED.
            Byte[] array = new Byte[1024];

            Byte[] bytDllType = null;
            Byte[] bytDllVersion = null;
            Byte[] bytAmount = null;
            Byte[] bytRefNum = null;
            Byte[] packToSend = null;
            int i, j,k;
            int nIndex = 0;
            int nTransactionSize = 0;
            string strSize = "";
            // Read once per call; every later branch compares it to "TCP/IP" ignoring case, and
            // any other value selects the serial port path.
            string strCommunicationType = Globals.POSPC_CommunicationType;

            #endregion

            // Runs before any validation, so an unusable communication setup is reported even when
            // the amount or reference number is also bad.
            checkCommuType = CheckCommuType();
            if (checkCommuType != return_codes.RET_OK)
                return checkCommuType;

            // Validation happens before the swipe check, so invalid input never waits on the card
            // reader.
            if (AmountValidity(Amount) == false)
            {
                return return_codes.ERR_PC_INVALID_AMOUNT;
            }

            if (ReferenceNumberValidity(ReferenceNumber) == false)
            {
                return return_codes.ERR_PC_INVALID_INPUT_REFERENCE_NUMBER;
            }


            // The swipe check runs only while the flag is false; once a swipe returns RET_OK the
            // flag stays set and later calls on this instance skip IsCardSwiped, since nothing
            // here clears it.
            if (IsCardSwipedFlag == false)
            {
                isCardSwiped = IsCardSwiped();

                if (isCardSwiped == return_codes.RET_OK)
                    IsCardSwipedFlag= true;
                else
                {
                    // The swipe result is returned unchanged, so callers see the reader's own
                    // error code.
                    return isCardSwiped;
                }
            }
            try
            {
                // Each field below is written as one tag byte, one length byte and the value
                // bytes, with nIndex always pointing at the next free byte in array.
                nIndex = 0;

                #region Save DLL type

                bytDllType = null;
                // The library type string is sent as plain ASCII under tag 0xA0, unlike the
                // version, transaction code, amount and reference, which go through ByteArray2BCD
                // first.
                bytDllType = Encoding.ASCII.GetBytes(dllType);
                array[nIndex] = 0XA0;
                nIndex++;
                // The length byte is the length of the bytes actually written, so it must be taken
                // after any conversion of the value.
                array[nIndex] = (byte)(bytDllType.Length);
                nIndex++;
                for (k = 0; k < bytDllType.Length; k++)
                {
                    array[nIndex] = bytDllType[k];
                    nIndex++;
                }
                #endregion

                #region Save Dll version

                bytDllVersion = null;
                bytDllVersion = Encoding.ASCII.GetBytes(dllVersion);
                // The length under tag 0xA1 is taken from the converted array, not from the ASCII
                // string.
                Byte[] bytDllVersionBCD = ByteArray2BCD(bytDllVersion);
                array[nIndex] = 0XA1;
                nIndex++;
                array[nIndex] = (byte)(bytDllVersionBCD.Length);
                nIndex++;
                for (k = 0; k < bytDllVersionBCD.Length; k++)
                {
                    array[nIndex] = bytDllVersionBCD[k];
                    nIndex++;
                }
                #endregion

                #region Save Transaction ID
                // "02" marks the message as a refund under tag 0xA2; MultiPayment writes "04" in
                // the same place.
                refundTxnID = "02";
                Byte[] bytTransactionID = Encoding.ASCII.GetBytes(refundTxnID);
                Byte[] bytTransactionIDBCD = ByteArray2BCD(bytTransactionID);
                array[nIndex] = 0XA2;
                nIndex++;
                array[nIndex] = (byte)(bytTransactionIDBCD.Length);
                nIndex++;
                for (k = 0; k < bytTransactionIDBCD.Length; k++)
                {
                    array[nIndex] = bytTransactionIDBCD[k];
                    nIndex++;
                }
                #endregion

                #region Save Amount

                bytAmount = null;
                bytAmount = Encoding.ASCII.GetBytes(Amount);
                // The amount string is converted from its ASCII digits, so the value under tag
                // 0xB0 depends on the digits passed in, not on a numeric value.
                bytAmount = ByteArray2BCD(bytAmount);
                array[nIndex] = 0XB0;
                nIndex++;
                array[nIndex] = (byte)(bytAmount.Length);
                nIndex++;
                for (k = 0; k < bytAmount.Length; k++)
                {
                    array[nIndex] = bytAmount[k];
                    nIndex++;
                }

                #endregion

                #region Save Reference Number

                bytRefNum = null;
                bytRefNum = Encoding.ASCII.GetBytes(ReferenceNumber);
                // The reference number goes under tag 0xB5 in the same converted form as the
                // amount.
                bytRefNum = ByteArray2BCD(bytRefNum);
                array[nIndex] = 0XB5;
                nIndex++;
                array[nIndex] = (byte)(bytRefNum.Length);
                nIndex++;
                for (k = 0; k < bytRefNum.Length; k++)
                {
                    array[nIndex] = bytRefNum[k];
                    nIndex++;
                }

                #endregion

                #region add CRC
                      
                    // A failure inside the CRC step returns ERR_PC_CALCULATE_CRC_ERROR directly,
                    // without reaching the outer catch, so the TCP socket is not closed on this
                    // path.
                    try
                    {
                          
                           
                            CRCTool crcTool = new CRCTool();            
                            // The CRC input is exactly the bytes written so far, the TLV fields,
                            // so the CRC does not cover the length prefix added later or itself.
                            byte[] crcdata = new byte[nIndex];

                            for (k = 0; k < nIndex; k++)
                            {
                                crcdata[k] = array[k];
                            }

                            crcTool.Init(CRCTool.CRCCode.CRC16);
                            UInt16 crcRegister = (UInt16)crcTool.crctablefast(crcdata);

                            byte[] bytes = new byte[2];
                            // BitConverter yields the 16-bit CRC in the machine's byte order (low
                            // byte first on little-endian hosts) and the two bytes are appended in
                            // that order.
                            bytes = BitConverter.GetBytes(crcRegister);

                            for (k = 0; k < bytes.Length; k++)
                            {
                                array[nIndex] = bytes[k];
                                nIndex++;
                            }

                    }
                    catch (System.Exception exception)
                    {
                        return return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                    }


                #endregion

                #region calculate transaction size

                // The length written in front counts the 4 prefix digits too; for example 40 bytes
                // of TLV and CRC give nLength 44 and the prefix "0044".
                nTransactionSize = nIndex;
                int nLength = nTransactionSize + 4;
                packToSend = new Byte[nLength];
                strSize = "";
                strSize = nLength.ToString();
                // PadLeft only pads and never truncates; within the 1024-byte buffer nLength
                // cannot exceed 1028, so the prefix always has exactly 4 digits.
                strSize = strSize.PadLeft(4, '0');
                bytDllType = null;
                bytDllType = Encoding.ASCII.GetBytes(strSize);

                // After this loop i is 4, the length of the prefix, and the second loop copies the
                // TLV bytes starting at that offset.
                for (i = 0; i < bytDllType.Length; i++)
                {
                    packToSend[i] = bytDllType[i];
                }
                j = 0;
                for (k = i; k < nLength; k++)
                {
                    packToSend[k] = array[j];
                    j++;
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                // A failure while building the message closes the TCP socket before returning, so
                // the next call starts from a fresh connection.
                if (strCommunicationType.ToUpper() == "TCP/IP".ToUpper()) TCPSocketClose();
                return return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;
            }

            
            

            if (strCommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                try
                {
                    // The whole packet, prefix included, goes out in one Send call on the socket
                    // kept in TransactionAcceptDescriptor.
                    TransactionAcceptDescriptor.Send(packToSend);
                }
                catch (System.Exception)
                {
                    TCPSocketClose();
                    // Any send failure closes the socket and returns, so no receive is attempted
                    // on a broken connection.
                    return return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED;
                }

                try
                {
                    Byte[] rec_bytes = new Byte[1024];

                    // The receive timeout comes from configuration and is set on every call; a
                    // Receive that times out throws and lands in the catch below.
                    TransactionAcceptDescriptor.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, Globals.POSPC_TCPCOMMU_SocketRecTimeout);
                    int nRecBytesNum = 0;
                    // The first Receive reads at most 1024 bytes, the rest of the reply is read up to
                    // the length in its 4-digit prefix. A return of 0 means the peer closed the connection.
                    nRecBytesNum = TransactionAcceptDescriptor.Receive(rec_bytes);
                    
                    if (nRecBytesNum == 0)
                    {
                        TCPSocketClose();
                        return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                    }
                    else
                    {
                        nRecBytesNum = ReceiveRemainingReply(ref rec_bytes, nRecBytesNum);
                        // Copies only the bytes actually received, so ExtractReceiveBytes sees no
                        // trailing zeros from the 1024-byte buffer.
                        Byte[] byte_rec_buffer = new Byte[nRecBytesNum];
                        for (int l = 0; l < nRecBytesNum; l++)
                            byte_rec_buffer[l] = rec_bytes[l];

                        // The reply is parsed against the refund code and the requested amount;
                        // its result becomes the method's return value unless the serial or TCP
                        // handling returns first.
                        returnCode = ExtractReceiveBytes(byte_rec_buffer, refundTxnID, Amount);
                    }
                }
                catch (System.Exception exception)
                {
                    // Any exception while receiving or parsing closes the socket and is reported
                    // as a receive failure, hiding the parser's own exception.
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                }

            }
            else
            {
                // A new SerialPort is built from the PC_PORT settings on each call and closed
                // before the method returns on every path after it opens.
                SerialPort mySerialPort = new SerialPort(PC_PORT.PortName, PC_PORT.BaudRate, PC_PORT.Parity, PC_PORT.DataBits, PC_PORT.StopBits);
                mySerialPort.Handshake = Handshake.None;
                // Writes may block for up to 15000 ms before throwing TimeoutException; reads use
                // the configured PC_PORT.ReadTimeout.
                mySerialPort.WriteTimeout = 15000;
                mySerialPort.ReadTimeout = PC_PORT.ReadTimeout;

                try
                {

                    // If Open throws, the port was never opened, so these handlers return without
                    // calling SerialPortClose.
                    mySerialPort.Open();

                }
                catch(System.InvalidOperationException)
                {
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch(System.ArgumentOutOfRangeException)
                {
                    // This handler has to stay above the ArgumentException one, because
                    // ArgumentOutOfRangeException derives from ArgumentException and C# rejects a
                    // base-class catch placed before a derived one.
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch(System.ArgumentException)
                {
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (System.IO.IOException)
                {
                    return return_codes.ERR_PC_INVALID_PORT_STATE;
                }
                catch(System.UnauthorizedAccessException)
                {
                    return return_codes.ERR_PC_PORT_ACCESS_FAILED;
                }

                try
                {
                    // The same packet as on the TCP path is written in one call; each failure
                    // closes the port and maps to its own return code.
                    mySerialPort.Write(packToSend, 0, packToSend.Length);
                }
                catch (System.ArgumentNullException)
                {
                    SerialPortClose(mySerialPort);

                    return return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                }
                catch (System.InvalidOperationException)
                {
                    SerialPortClose(mySerialPort);

                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    SerialPortClose(mySerialPort);

                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (System.ArgumentException)
                {
                    SerialPortClose(mySerialPort);

                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (System.TimeoutException)
                {
                    SerialPortClose(mySerialPort);

                    return return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                }

                try
                {
                    int DataInBufferSize = 0;

                    // The reply is collected by polling rather than by a blocking read, and the
                    // overall wait is bounded by the same ReadTimeout used for the port.
                    TimeSpan rcvTimeSpan = new TimeSpan(0, 0, 0, 0, mySerialPort.ReadTimeout);
                    DateTime rcvStartTime = DateTime.Now;
                    int PreviousRcvNumber = 0;

                    while (DateTime.Now < rcvStartTime + rcvTimeSpan)
                    {
                        try
                        {
                            // The count from the previous poll is kept so the loop can tell
                            // whether bytes are still arriving.
                            PreviousRcvNumber = DataInBufferSize;

                            Thread.Sleep(20);
                            DataInBufferSize = mySerialPort.BytesToRead;

                            // The loop stops once the buffer holds data and did not grow over one
                            // 20 ms sleep; for example counts of 0, 12, 30, 30 stop at the fourth
                            // poll with 30 bytes, while a steady 0 waits until the timeout ends.
                            if (DataInBufferSize == PreviousRcvNumber && DataInBufferSize != 0)
                            {
                                break;
                            }
                        }
                        catch (System.IO.IOException)
                        {
                            SerialPortClose(mySerialPort);

                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                        catch (System.InvalidOperationException)
                        {
                            SerialPortClose(mySerialPort);

                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                    }

                    // Zero bytes after the wait means the terminal sent nothing within
                    // ReadTimeout.
                    if (DataInBufferSize == 0)
                    {
                        SerialPortClose(mySerialPort);

                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }

                    // The receive buffer is sized to the byte count seen in the last poll, so
                    // bytes arriving after that poll are not read here.
                    Byte[] rec_bytes = new Byte[DataInBufferSize];
                    int count = 0;

                    try
                    {
                        // Read asks only for the bytes already buffered, so it returns without
                        // waiting on the port timeout in the normal case.
                        count = mySerialPort.Read(rec_bytes, 0, DataInBufferSize);

                    }
                    catch (System.ArgumentNullException)
                    {
                        SerialPortClose(mySerialPort);

                        return return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                    }
                    catch (System.InvalidOperationException)
                    {
                        SerialPortClose(mySerialPort);

                        return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    }
                    catch (System.ArgumentOutOfRangeException)
                    {
                        SerialPortClose(mySerialPort);

                        return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    }
                    catch (System.ArgumentException)
                    {
                        SerialPortClose(mySerialPort);

                        return return_codes.ERR_PC_INVALID_PORT_NAME;
                    }
                    catch (System.TimeoutException)
                    {
                        SerialPortClose(mySerialPort);

                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }
                    // The port is closed before parsing, so the parse result does not depend on
                    // the port state.
                    SerialPortClose(mySerialPort);


                    // Unlike the TCP path, the whole receive buffer is passed as is, because it
                    // was sized to the received count.
                    returnCode = ExtractReceiveBytes(rec_bytes, refundTxnID, Amount);
                }
                catch (System.Exception)
                {
                    // Any other exception on the receive side, including one from
                    // ExtractReceiveBytes, closes the port and is reported as a receive error.
                    SerialPortClose(mySerialPort);

                    return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                }

            }


            // For TCP a non-fatal result leaves the connection open for later calls, while a
            // result that IS_FATAL_ERROR flags closes it.
            if (strCommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                if (IS_FATAL_ERROR(returnCode) == false)
                {

                }
                else
                {
                    TCPSocketClose();
                }
            }
            // Returns the parsed reply code; early returns above deliver the validation, port and
            // socket errors instead.
            return returnCode;
        }
        #endregion


        #region Multi-Payment methods
        /// <summary>
        /// Sends one payment whose total is split across several accounts: each entry contributes
        /// "AccountID,Amount,PayerID;" to a list sent under tag 0xB7, the entry amounts must add up
        /// to TotalAmount, and an optional merchant text goes under tag 0xB9. Transport, CRC and
        /// length prefix work as in Refund.
        /// </summary>
        public return_codes MultiPayment(string TotalAmount, MultiPaymentReqDataSet[] RequestList, string MerchantadditionalData)
        {
            #region variables declarations
            return_codes returnCode = return_codes.ERR_POS_PC_OTHER;
            string purchaseTxnID = "";
            // Running sum of the entry amounts, compared with TotalAmount once all entries are
            // read.
            ulong totalAmount=0;
            string accountID = "";
            string amount = "";
            string payerID = "";
            // Accumulates the serialized entries in order; it is the value later encoded under tag
            // 0xB7.
            string requestList = "";
            return_codes isCardSwiped = return_codes.ERR_POS_CARD_SWIPE_FAILED;
            return_codes checkCommuType = return_codes.ERR_POS_PC_OTHER;
            Byte[] array = new Byte[1024];
            // Stays null when no merchant text is given; tag 0xB9 is written only when the text is
            // non-empty, which is also when this array is filled.
            Byte[] MerchantfieldArray = null;

            Byte[] bytDllType = null;
            Byte[] bytDllVersion = null;
            Byte[] bytAmount = null;
            Byte[] bytRequestList = null;
            Byte[] packToSend = null;
            int i, j, k;
            int nIndex = 0;
            int nTransactionSize = 0;
            string strSize = "";
            string strCommunicationType = Globals.POSPC_CommunicationType;

            #endregion

            #region Check communication type

                // As in Refund, the communication type is checked before any input is looked at.
                checkCommuType = CheckCommuType();
                if (checkCommuType != return_codes.RET_OK)
                    return checkCommuType;

            #endregion


            #region Validity Conditions
            if (AmountValidity(TotalAmount) == false)
            {
                return return_codes.ERR_PC_INVALID_AMOUNT;
            }

            // The list must hold between 1 and 10 entries; an 11th entry rejects the whole request
            // even if the first ten are valid.
            if ((RequestList.Length == 0) || (RequestList.Length > 10))
            {
                return return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;
            }
            #endregion
            
            #region Parse Invoice (AccountID, Amount, PayerID)
            // Entries are read in order and validated one by one, and the first invalid field
            // returns its specific error code.
            for (i = 0; i < RequestList.Length; i++)
            {
                if (RequestList[i].AccountID == null)
                {
                    // An entry with a null AccountID ends the list, so it and every later entry
                    // are ignored in the total, the serialized list and the message.
                    break;
                }

                accountID = RequestList[i].AccountID;
                if (multiPayment_AccountIDValidity(accountID) == false) return return_codes.ERR_PC_INVALID_INPUT_ACCOUNTID;

                amount = RequestList[i].Amount;
                if (multiPayment_AmountValidity(amount) == false) return return_codes.ERR_PC_INVALID_AMOUNT;
                // Amounts are summed as unsigned 64-bit integers; for example entries "1500" and
                // "2500" give 4000.
                totalAmount = UInt64.Parse(amount) + totalAmount;

                payerID = RequestList[i].PayerID;
                if (PayerIDValidity(payerID) == false) return return_codes.ERR_PC_INVALID_INPUT_PAYERID;


                // Each entry becomes AccountID, Amount and PayerID separated by commas and closed
                // by a semicolon, so two entries yield "id1,1500,p1;id2,2500,p2;".
                requestList = requestList + RequestList[i].AccountID + ',' + RequestList[i].Amount + ',' + RequestList[i].PayerID + ';';
            }

            // The entry amounts must add up exactly to TotalAmount: with entries 1500 and 2500,
            // TotalAmount "4000" passes and "4001" fails.
            if (totalAmount != UInt64.Parse(TotalAmount))
                return return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_AMOUNT;

            // An empty list, possible when the first entry has a null AccountID, is rejected here;
            // the 400-character cap also keeps the 0xB7 value within the 1024-byte buffer.
            if( (requestList.Length <= 0) || (requestList.Length > 400))
                return return_codes.ERR_PC_INVALID_INPUT_MULTI_PAYMENT_REQUEST_LIST;

            #endregion

            #region parse Merchant additional data
            // An empty string means no merchant data, and no 0xB9 field is sent.
            if (MerchantadditionalData.Length != 0)
            {
                try
                {

                    // The character limit alone is not enough: in UTF-8 one character can take up
                    // to 3 bytes, so 100 characters may need 300 bytes.
                    if (MerchantadditionalData.Length > 100)
                        return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;

                    Byte[] arr = Encoding.UTF8.GetBytes(MerchantadditionalData);
                    // The byte count must fit the single length byte written with tag 0xB9, hence
                    // the cap of 255.
                    if (arr.Length > 255)
                        return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                    MerchantfieldArray = new byte[arr.Length];
                    Array.Copy(arr, MerchantfieldArray, arr.Length);
                    }
                catch (Exception e)
                {
                    // An encoding failure is shown to the user in a message box before the error
                    // code is returned.
                    MessageBox.Show(e.Message);
                    return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                }
            }
            #endregion

            // Card swipe handling is the same as in Refund, including the cached flag.
            if (IsCardSwipedFlag == false)
            {
                isCardSwiped = IsCardSwiped();

                if (isCardSwiped == return_codes.RET_OK)
                    IsCardSwipedFlag = true;
                else
                {
                    return isCardSwiped;
                }
            }

            try
            {
                nIndex = 0;

                #region Save DLL type

                bytDllType = null;
                bytDllType = Encoding.ASCII.GetBytes(dllType);
                array[nIndex] = 0XA0;
                nIndex++;
                array[nIndex] = (byte)(bytDllType.Length);
                nIndex++;
                for (k = 0; k < bytDllType.Length; k++)
                {
                    array[nIndex] = bytDllType[k];
                    nIndex++;
                }
                #endregion

                #region Save Dll version
                bytDllVersion = null;
                bytDllVersion = Encoding.ASCII.GetBytes(dllVersion);
                Byte[] bytDllVersionBCD = ByteArray2BCD(bytDllVersion);
                array[nIndex] = 0XA1;
                nIndex++;
                array[nIndex] = (byte)(bytDllVersionBCD.Length);
                nIndex++;
                for (k = 0; k < bytDllVersionBCD.Length; k++)
                {
                    array[nIndex] = bytDllVersionBCD[k];
                    nIndex++;
                }
                #endregion

                #region Save Transaction ID
                // "04" is the code written for this message type, and it is also passed to
                // ExtractReceiveBytes to match the reply.
                purchaseTxnID = "04";
                Byte[] bytTransactionID = Encoding.ASCII.GetBytes(purchaseTxnID);
                Byte[] bytTransactionIDBCD = ByteArray2BCD(bytTransactionID);
                array[nIndex] = 0XA2;
                nIndex++;
                array[nIndex] = (byte)(bytTransactionIDBCD.Length);
                nIndex++;
                for (k = 0; k < bytTransactionIDBCD.Length; k++)
                {
                    array[nIndex] = bytTransactionIDBCD[k];
                    nIndex++;
                }
                #endregion

                #region Save Amount
                bytAmount = null;
                // The total amount, not any single entry amount, is sent under tag 0xB0.
                bytAmount = Encoding.ASCII.GetBytes(TotalAmount);
                bytAmount = ByteArray2BCD(bytAmount);
                array[nIndex] = 0XB0;
                nIndex++;
                array[nIndex] = (byte)(bytAmount.Length);
                nIndex++;
                for (k = 0; k < bytAmount.Length; k++)
                {
                    array[nIndex] = bytAmount[k];
                    nIndex++;
                }
                #endregion

                #region Save Multi-payment request list
                
                    bytRequestList = null;
                    // The request list goes as plain ASCII text, not converted like the amount;
                    // characters outside ASCII are replaced with '?' by the encoder.
                    bytRequestList = Encoding.ASCII.GetBytes(requestList);

                    array[nIndex] = 0xB7;
                    nIndex++;

                    // Lengths up to 254 fit in one byte, while 255 and more are written as the
                    // marker 0xFF followed by two length bytes; for example a 300-byte list gives
                    // FF 2C 01 on a little-endian host.
                    UInt16 tlvValueLen = (ushort)bytRequestList.Length;
                    if (tlvValueLen < 255)
                    {
                        array[nIndex] = (byte)tlvValueLen;
                        nIndex++;
                    }
                    else
                    {
                            array[nIndex] = 0xFF;
                            nIndex++;

                            Byte[] lengthChunk = new Byte[2];
                            // The two length bytes come from BitConverter, so their order is the
                            // machine's byte order, the same as the CRC bytes.
                            lengthChunk = BitConverter.GetBytes(tlvValueLen);
                            for (k = 0; k < lengthChunk.Length; k++)
                            {
                                array[nIndex] = lengthChunk[k];
                                nIndex++;
                            }
                    }

                        // The list bytes follow whichever length form was written above.
                        for (k = 0; k < bytRequestList.Length; k++)
                        {
                            array[nIndex] = bytRequestList[k];
                            nIndex++;
                        }


                #endregion

                #region Merchant data 

                if (MerchantadditionalData.Length != 0)
                {
                    // 0x0B9 is the same value as 0xB9, the tag for the merchant field.
                    array[nIndex] = 0x0B9;
                    nIndex++;
                    // This cast cannot lose bits, because the UTF-8 byte count was capped at 255
                    // during validation.
                    array[nIndex] = (byte)MerchantfieldArray.Length;
                    nIndex++;
                    for (k = 0; k < MerchantfieldArray.Length; k++)
                    {
                        array[nIndex] = MerchantfieldArray[k];
                        nIndex++;
                    }
                }
                #endregion




                #region add CRC
                    try
                    {

                        CRCTool crcTool = new CRCTool();
                        // The CRC covers every TLV field written above, including the optional
                        // merchant field, but not the length prefix.
                        byte[] crcdata = new byte[nIndex];

                        for (k = 0; k < nIndex; k++)
                        {
                            crcdata[k] = array[k];
                        }

                        crcTool.Init(CRCTool.CRCCode.CRC16);
                        UInt16 crcRegister = (UInt16)crcTool.crctablefast(crcdata);

                        byte[] bytes = new byte[2];
                        bytes = BitConverter.GetBytes(crcRegister);

                        for (k = 0; k < bytes.Length; k++)
                        {
                            array[nIndex] = bytes[k];
                            nIndex++;
                        }

                    }
                    catch (System.Exception exception)
                    { 
                        // As in Refund, a CRC failure returns directly without closing the TCP
                        // socket.
                        return return_codes.ERR_PC_CALCULATE_CRC_ERROR; 
                    }
                #endregion

                #region calculate transaction size

                // The prefix again counts itself: for example 300 bytes of TLV and CRC give
                // nLength 304 and the prefix "0304".
                nTransactionSize = nIndex;
                int nLength = nTransactionSize + 4;
                packToSend = new Byte[nLength];
                strSize = "";
                strSize = nLength.ToString();
                strSize = strSize.PadLeft(4, '0');
                bytDllType = null;
                bytDllType = Encoding.ASCII.GetBytes(strSize);

                for (i = 0; i < bytDllType.Length; i++)
                {
                    packToSend[i] = bytDllType[i];
                }
                j = 0;
                for (k = i; k < nLength; k++)
                {
                    packToSend[k] = array[j];
                    j++;
                }
                #endregion
            }
            catch (System.Exception exception)
            {
                // A build failure closes the TCP socket so the next call reconnects.
                if (strCommunicationType.ToUpper() == "TCP/IP".ToUpper()) TCPSocketClose();
                return return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;
            }



            if (strCommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                try
                {
                    // Transport from here on works as in Refund, with only the transaction code
                    // and amount passed to the parser differing.
                    TransactionAcceptDescriptor.Send(packToSend);
                }
                catch (System.Exception)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED;
                }

                try
                {
                    Byte[] rec_bytes = new Byte[1024];

                    // The configured receive timeout is set on each call, so a change in Globals
                    // takes effect on the next transaction.
                    TransactionAcceptDescriptor.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, Globals.POSPC_TCPCOMMU_SocketRecTimeout);
                    int nRecBytesNum = 0;
                    nRecBytesNum = TransactionAcceptDescriptor.Receive(rec_bytes);
                    if (nRecBytesNum == 0)
                    {
                        TCPSocketClose();
                        return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                    }
                    else
                    {
                        // The first Receive may hold only part of the reply, so
                        // ReceiveRemainingReply extends the buffer before the bytes are copied
                        // out.
                        nRecBytesNum = ReceiveRemainingReply(ref rec_bytes, nRecBytesNum);
                        Byte[] byte_rec_buffer = new Byte[nRecBytesNum];
                        for (int l = 0; l < nRecBytesNum; l++)
                            byte_rec_buffer[l] = rec_bytes[l];

                        // The reply is checked against code "04" and the total amount, not the
                        // individual entry amounts.
                        returnCode = ExtractReceiveBytes(byte_rec_buffer, purchaseTxnID, TotalAmount);
                    }
                }
                catch (System.Exception exception)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                }

            }
            else
            {
                // The serial port is created from PC_PORT per call and closed on every path after
                // it opens.
                SerialPort mySerialPort = new SerialPort(PC_PORT.PortName, PC_PORT.BaudRate, PC_PORT.Parity, PC_PORT.DataBits, PC_PORT.StopBits);
                mySerialPort.Handshake = Handshake.None;
                mySerialPort.WriteTimeout = 15000;
                mySerialPort.ReadTimeout = PC_PORT.ReadTimeout;

                try
                {


                    mySerialPort.Open();


                }
                catch (System.InvalidOperationException)
                {
                    // No close is needed here because Open failed and the port is not open.
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    // Must stay before the ArgumentException handler, because
                    // ArgumentOutOfRangeException is derived from it.
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (System.ArgumentException)
                {
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (System.IO.IOException)
                {
                    return return_codes.ERR_PC_INVALID_PORT_STATE;
                }
                catch (System.UnauthorizedAccessException)
                {
                    return return_codes.ERR_PC_PORT_ACCESS_FAILED;
                }
                try
                {
                    // Each write failure closes the port and returns a code specific to the
                    // exception type.
                    mySerialPort.Write(packToSend, 0, packToSend.Length);
                }
                catch (System.ArgumentNullException)
                {
                    SerialPortClose(mySerialPort);

                    return return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                }
                catch (System.InvalidOperationException)
                {
                    SerialPortClose(mySerialPort);

                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (System.ArgumentOutOfRangeException)
                {
                    SerialPortClose(mySerialPort);

                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (System.ArgumentException)
                {
                    SerialPortClose(mySerialPort);

                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (System.TimeoutException)
                {
                    SerialPortClose(mySerialPort);

                    return return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                }
                try
                {
                    int DataInBufferSize = 0;

                    TimeSpan rcvTimeSpan = new TimeSpan(0, 0, 0, 0, mySerialPort.ReadTimeout);
                    DateTime rcvStartTime = DateTime.Now;
                    int PreviousRcvNumber = 0;

                    // Polls BytesToRead every 20 ms and stops at ReadTimeout or when a non-zero
                    // count holds steady across one poll, so a reply is treated as complete after
                    // about 20 ms without new bytes.
                    while (DateTime.Now < rcvStartTime + rcvTimeSpan)
                    {
                        try
                        {
                            PreviousRcvNumber = DataInBufferSize;

                            Thread.Sleep(20);
                            DataInBufferSize = mySerialPort.BytesToRead;

                            if (DataInBufferSize == PreviousRcvNumber && DataInBufferSize != 0)
                            {
                                break;
                            }
                        }
                        catch (System.IO.IOException)
                        {
                            SerialPortClose(mySerialPort);

                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                        catch (System.InvalidOperationException)
                        {
                            SerialPortClose(mySerialPort);

                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                    }

                    // An empty buffer after the wait is reported as a receive timeout.
                    if (DataInBufferSize == 0)
                    {
                        SerialPortClose(mySerialPort);

                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }

                    // The buffer matches the count from the last poll, which is the number of
                    // bytes Read is asked for.
                    Byte[] rec_bytes = new Byte[DataInBufferSize];
                    int count = 0;

                    try
                    {
                        count = mySerialPort.Read(rec_bytes, 0, DataInBufferSize);
                    }
                    catch (System.ArgumentNullException)
                    {
                        SerialPortClose(mySerialPort);

                        return return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                    }
                    catch (System.InvalidOperationException)
                    {
                        SerialPortClose(mySerialPort);

                        return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    }
                    catch (System.ArgumentOutOfRangeException)
                    {
                        SerialPortClose(mySerialPort);

                        return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    }
                    catch (System.ArgumentException)
                    {
                        SerialPortClose(mySerialPort);

                        return return_codes.ERR_PC_INVALID_PORT_NAME;
                    }
                    catch (System.TimeoutException)
                    {
                        SerialPortClose(mySerialPort);

                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }
                    // The port is closed before the reply is parsed.
                    SerialPortClose(mySerialPort);


                    // The whole buffer is parsed against the "04" code and TotalAmount.
                    returnCode = ExtractReceiveBytes(rec_bytes, purchaseTxnID, TotalAmount);
                }
                catch (System.Exception)
                {
                    // Any remaining exception, parser exceptions included, closes the port and is
                    // reported as a receive error.
                    SerialPortClose(mySerialPort);

                    return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                }

            }


            // A fatal reply closes the TCP connection, while a non-fatal one keeps it for the next
            // transaction.
            if (strCommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                if (IS_FATAL_ERROR(returnCode) == false)
                {

                }
                else
                {
                    TCPSocketClose();
                }
            }

            // Returns the parsed reply code, or the generic error when no reply code was set.
            return returnCode;
        }
        #endregion


    }
}
