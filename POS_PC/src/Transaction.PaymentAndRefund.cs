/*
 * Builds payment and refund requests, sends them to a terminal and returns a result code, either
 * from ExtractReceiveBytes on the terminal's reply or from the first failed step. Each method
 * checks the transport with CheckCommuType, validates its inputs and makes sure a card has been
 * swiped. It then writes tag-length-value fields into a 1024-byte buffer, appends a 16-bit CRC and
 * puts a four-digit ASCII length in front. The request goes over the TransactionAcceptDescriptor
 * socket when Globals.POSPC_CommunicationType is "TCP/IP" in any letter case, and otherwise over a
 * serial port built from PC_PORT. Both methods share IsCardSwipedFlag and the socket with the rest
 * of the class.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Net.Sockets;
using Microsoft.Win32;

namespace POS_PC
{
    public partial class Transaction
    {

        /// <summary>
        /// Sends a payment request with transaction type "01", an amount, an optional payer ID and
        /// an account ID. Each failed step returns its own code at once, so a caller gets one code
        /// that names the first step that went wrong.
        /// </summary>
        public Transaction.return_codes Payment(string Amount, string PayerID, string AccountID)
        {
            // ret keeps ERR_POS_PC_OTHER only until ExtractReceiveBytes assigns it; every other
            // exit returns its own code directly.
            return_codes ret = return_codes.ERR_POS_PC_OTHER;
            string wTransType = "";
            return_codes ret1 = Transaction.return_codes.ERR_POS_CARD_SWIPE_FAILED;
            Transaction.return_codes CheckCommuTypeRet = return_codes.ERR_POS_PC_OTHER;
            // The request is built in this fixed 1024-byte buffer, with data1 as the write index.
            // If the fields run past 1024 bytes, the index throws and the outer catch returns
            // ERR_PC_PREPARE_TLV_MSG_FAILED.
            Byte[] SendMsg = new Byte[1024];
            Byte[] SendMsg2 = null;
            Byte[] Temp = null;
            Byte[] Temp2 = null;
            Byte[] Temp3 = null;
            int data1;
            int i, j;
            int iLen = 0;
            int iLen2 = 0;
            string lengthPrefix = "";
            // The transport is read once here and compared case-insensitively with "TCP/IP" at
            // each branch below; any other value takes the serial path.
            string CommunicationType = POS_PC.Globals.POSPC_CommunicationType;

            // The transport check comes first, then the input checks, then the swipe check, so bad
            // input is rejected before the card is asked for.
            CheckCommuTypeRet = CheckCommuType();
            if (CheckCommuTypeRet != return_codes.RET_OK)
            {
                return CheckCommuTypeRet;
            }

            if (!AmountValidity(Amount))
            {
                return return_codes.ERR_PC_INVALID_AMOUNT;
            }
            if (!PayerIDValidity(PayerID))
            {
                return return_codes.ERR_PC_INVALID_INPUT_PAYERID;
            }
            if (!AccountIDValidity(AccountID))
            {
                return return_codes.ERR_PC_INVALID_INPUT_ACCOUNTID;
            }
            // IsCardSwipedFlag lives outside this method. Once a swipe succeeds it stays true, so
            // later Payment or Refund calls skip IsCardSwiped; a failed swipe returns its code and
            // leaves the flag false.
            if (!IsCardSwipedFlag)
            {
                ret1 = IsCardSwiped();
                if (ret1 == return_codes.RET_OK)
                    IsCardSwipedFlag=true;
                else
                {
                    return ret1;
                }
            }

            try
            {
                //prepare the dllType field.
                data1 = 0;
                Temp = null;
                Temp = System.Text.Encoding.ASCII.GetBytes(dllType);
                // Each field is a tag byte, one length byte, then the value bytes. dllType is sent
                // as plain ASCII, while the later fields in this method pass through ByteArray2BCD
                // first, and their length byte is the length after that step.
                SendMsg[data1] = 0xA0;
                data1++;
                SendMsg[data1] = (Byte)(Temp.Length);
                data1++;
                for (i = 0; i < Temp.Length; i++)
                {
                    SendMsg[data1] = Temp[i];
                    data1++;
                }

                //prepare the DllVersionID field.
                Temp = null;
                Temp = System.Text.Encoding.ASCII.GetBytes(dllVersion);
                Temp2 = null;
                Temp2 = ByteArray2BCD(Temp);
                SendMsg[data1] = 0xA1;
                data1++;
                SendMsg[data1] = (Byte)(Temp2.Length);
                data1++;
                for (i = 0; i < Temp2.Length; i++)
                {
                    SendMsg[data1] = Temp2[i];
                    data1++;
                }

                // "01" is the payment type. The same string is later handed to ExtractReceiveBytes
                // together with the reply.
                wTransType = "01";
                Temp = null;
                Temp = System.Text.Encoding.ASCII.GetBytes(wTransType);
                Temp2 = null;
                Temp2 = ByteArray2BCD(Temp);
                SendMsg[data1] = 0xA2;
                data1++;
                SendMsg[data1] = (Byte)(Temp2.Length);
                data1++;
                for (i = 0; i < Temp2.Length; i++)
                {
                    SendMsg[data1] = Temp2[i];
                    data1++;
                }

                //prepare the Amount field.
                Temp = null;
                Temp = System.Text.Encoding.ASCII.GetBytes(Amount);
                Temp2 = null;
                Temp2 = ByteArray2BCD(Temp);
                SendMsg[data1] = 0xB0;
                data1++;
                SendMsg[data1] = (Byte)(Temp2.Length);
                data1++;
                for (i = 0; i < Temp2.Length; i++)
                {
                    SendMsg[data1] = Temp2[i];
                    data1++;
                }

                // The B1 field is left out entirely when PayerID is empty, whereas B2 below is
                // always written, even for an empty AccountID.
                if (PayerID.Length != 0)
                {
                    //prepare the PayerID field.
                    Temp = null;
                    Temp = System.Text.Encoding.ASCII.GetBytes(PayerID);
                    Temp2 = null;
                    Temp2 = ByteArray2BCD(Temp);
                    SendMsg[data1] = 0xB1;
                    data1++;
                    SendMsg[data1] = (Byte)(Temp2.Length);
                    data1++;
                    for (i = 0; i < Temp2.Length; i++)
                    {
                        SendMsg[data1] = Temp2[i];
                        data1++;
                    }
                }

                //prepare the AccountId field.
                Temp = null;
                Temp = System.Text.Encoding.ASCII.GetBytes(AccountID);
                Temp2 = null;
                Temp2 = ByteArray2BCD(Temp);
                SendMsg[data1] = 0xB2;
                data1++;
                SendMsg[data1] = (Byte)(Temp2.Length);
                data1++;
                for (i = 0; i < Temp2.Length; i++)
                {
                    SendMsg[data1] = Temp2[i];
                    data1++;
                }


                //append crc value to the SendMsg 
                try
                {
                    // The CRC covers every byte written so far, tags and length bytes included,
                    // but not the length prefix added after it.
                    Transaction.CRCTool mycrctool = new Transaction.CRCTool();
                    Byte[] TempCRCmsg = new Byte[data1];
                    for (i = 0; i < data1; i++)
                    {
                        TempCRCmsg[i] = SendMsg[i];
                    }
                    mycrctool.Init(CRCTool.CRCCode.CRC16);
                    // The result of crctablefast is cut to 16 bits, and BitConverter returns its
                    // two bytes in machine byte order, which is low byte first on little-endian
                    // hardware.
                    UInt16 crc = (UInt16)mycrctool.crctablefast(TempCRCmsg);
                    Byte[] crcByte = new Byte[2];
                    crcByte = BitConverter.GetBytes(crc);
                    for (i = 0; i < crcByte.Length; i++)
                    {
                        SendMsg[data1] = crcByte[i];
                        data1++;
                    }
                }
                catch (System.Exception e)
                {
                    // This return leaves the TCP socket as it is; only the outer catch below
                    // closes it.
                    return return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                }

                //after prepare the tlv buf to be sent, then prepare the length field:4 ASCII digits for describe the length of the DllTlvCommand
                iLen = data1;
                // The prefix counts its own four digits as well as the fields and CRC. Example: 38
                // field bytes plus 2 CRC bytes give data1 = 40, so iLen2 = 44 and the message
                // starts with ASCII "0044".
                iLen2 = iLen + 4;
                SendMsg2 = new Byte[iLen2];
                lengthPrefix = "";
                // PadLeft only adds zeros and never cuts digits. Because SendMsg holds at most
                // 1024 bytes, iLen2 is at most 1028, so four digits are always enough.
                lengthPrefix = iLen2.ToString().PadLeft(4, '0');
                Temp3 = null;
                Temp3 = System.Text.Encoding.ASCII.GetBytes(lengthPrefix);
                for (j = 0; j < Temp3.Length; j++)
                    SendMsg2[j] = Temp3[j];
                // After the prefix loop j is 4, so the fields and CRC follow the prefix directly.
                for (i = 0; i < iLen; i++)
                    SendMsg2[j++] = SendMsg[i];


            }
            catch (System.Exception e)
            {
                // On the TCP path a failure while building closes the socket before returning,
                // even though nothing has been sent yet.
                if (CommunicationType.ToUpper() == "TCP/IP".ToUpper())
                    TCPSocketClose();
                return return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;
            }


            if (CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                //-------------------------------------------------send SendMsg2 via TCPIP--------------
                try
                {
                    // Any exception from Send closes the socket and is reported as a send failure,
                    // whatever its type.
                    TransactionAcceptDescriptor.Send(SendMsg2);
                }
                catch (System.Exception e)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED;
                }
                //---------------------------------------------------------------------------------------

                //----------------------------------------- receive the whole package --------------------
                //receive the whole package after send the transaction request package to TransactionAcceptDescriptor.
                try
                {
                    Byte[] buffer = new Byte[1024];
                    // SocketOptionName.ReceiveTimeout is in milliseconds. When it runs out,
                    // Receive throws a SocketException, which the catch below turns into
                    // ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED.
                    TransactionAcceptDescriptor.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, POS_PC.Globals.POSPC_TCPCOMMU_SocketRecTimeout); 
                    int iRet = 0;
                    // The first Receive reads up to 1024 bytes, the rest of the reply is read up to
                    // the length in its 4-digit prefix. A return of 0 means the peer closed the connection.
                    iRet = TransactionAcceptDescriptor.Receive(buffer);
                    if (iRet == 0)
                    {
                        TCPSocketClose();
                        return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                    }
                    else
                    {
                        // ReceiveRemainingReply gets the buffer by ref and the count read so far,
                        // and returns the total count. That count, not buffer.Length, tells how
                        // many bytes are valid.
                        iRet = ReceiveRemainingReply(ref buffer, iRet);
                        // Copying into an array of exactly iRet bytes keeps the unused tail of the
                        // buffer out of what ExtractReceiveBytes sees.
                        Byte[] buffer_receive = new Byte[iRet];
                        for (i = 0; i < iRet; i++)
                        {
                            buffer_receive[i] = buffer[i];
                        }
                        ret = ExtractReceiveBytes(buffer_receive, wTransType, Amount);
                    }
                }
                catch (System.Exception e)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                }

            }
            else
            {
                //open port, actually, we apply the port exclusively here, so, the port is use one time after the transaction started. 
                SerialPort WorkPort = new SerialPort(PC_PORT.PortName, PC_PORT.BaudRate, PC_PORT.Parity, PC_PORT.DataBits, PC_PORT.StopBits);
                // Each call builds and opens its own SerialPort from the PC_PORT settings and
                // closes it before parsing, so the port is held only for one request and its
                // reply.
                WorkPort.Handshake = System.IO.Ports.Handshake.None;
                // A write may block for up to 15 seconds before it throws TimeoutException.
                WorkPort.WriteTimeout = 15000;
                //the application polls the port every 20 ms until the read timeout has passed.
                WorkPort.ReadTimeout = PC_PORT.ReadTimeout;
                // The port is not open in these handlers, so they return without SerialPortClose.
                // ArgumentOutOfRangeException must be caught before ArgumentException because it
                // derives from it, and C# rejects a catch that can never be reached.
                try
                {
                    //open port
                    WorkPort.Open();
                }
                catch (System.InvalidOperationException e)
                {
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (System.ArgumentOutOfRangeException e)
                {
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException e)
                {
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (System.IO.IOException e)
                {
                    return return_codes.ERR_PC_INVALID_PORT_STATE;
                }
                catch (System.UnauthorizedAccessException e)
                {
                    return return_codes.ERR_PC_PORT_ACCESS_FAILED;
                }

                // From here on the port is open, so every failure path calls SerialPortClose
                // before returning.
                try
                {
                    //send the transaction request package after open the specific port.
                    WorkPort.Write(SendMsg2, 0, SendMsg2.Length);
                }
                catch (System.ArgumentNullException e)
                {
                    SerialPortClose(WorkPort);
                    return return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                }
                catch (System.InvalidOperationException e)
                {
                    SerialPortClose(WorkPort);
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (System.ArgumentOutOfRangeException e)
                {
                    SerialPortClose(WorkPort);
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException e)
                {
                    SerialPortClose(WorkPort);
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (System.TimeoutException e)
                {
                    SerialPortClose(WorkPort);
                    return return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                }


                //receive the whole package after send the transaction request package to the port.
                //waiting for the reply from the terminal.
                try
                {
                    int TryBytesToRead = 0, prebytes = 0;
                    // The wait window equals the port's ReadTimeout in milliseconds. A ReadTimeout
                    // of zero or less gives no window, so the loop never runs and the call returns
                    // ERR_PC_PORT_TIMEOUT_FOR_REC.
                    TimeSpan waitedtime = new TimeSpan(0, 0, 0, 0, WorkPort.ReadTimeout);
                    DateTime RecMsgTimeBegin = System.DateTime.Now;
                   
                    // The reply counts as complete once BytesToRead is non-zero and unchanged
                    // across one 20 ms sleep. Example: polls of 0, 12, 30, 30 stop on the fourth
                    // poll with 30 bytes. If bytes are still arriving when the window closes, the
                    // last count seen is used.
                    while (DateTime.Now < (RecMsgTimeBegin + waitedtime))
                    {
                        try
                        {
                            prebytes = TryBytesToRead;
                            System.Threading.Thread.Sleep(20);
                            TryBytesToRead = WorkPort.BytesToRead;
                            if ((TryBytesToRead == prebytes && TryBytesToRead != 0))
                            {
                                break;
                            }
                        }
                        catch (System.IO.IOException e)
                        {
                            SerialPortClose(WorkPort);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                        catch (System.InvalidOperationException e)
                        {
                            SerialPortClose(WorkPort);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }

                    }
                    // A count of zero after the loop means nothing arrived within the window.
                    if (TryBytesToRead == 0)
                    {
                        SerialPortClose(WorkPort);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }

                    // The buffer is sized to the settled count, so Read asks for exactly the bytes
                    // the driver already holds.
                    Byte[] buffer = new Byte[TryBytesToRead];
                    int iRet = 0;
                    try
                    {
                        iRet = WorkPort.Read(buffer, 0, TryBytesToRead);
                    }
                    catch (System.ArgumentNullException e)
                    {
                        SerialPortClose(WorkPort);
                        return return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                    }
                    catch (System.InvalidOperationException e)
                    {
                        SerialPortClose(WorkPort);
                        return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    }
                    catch (System.ArgumentOutOfRangeException e)
                    {
                        SerialPortClose(WorkPort);
                        return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    }
                    catch (ArgumentException e)
                    {
                        SerialPortClose(WorkPort);
                        return return_codes.ERR_PC_INVALID_PORT_NAME;
                    }
                    catch (System.TimeoutException e)
                    {
                        SerialPortClose(WorkPort);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }
                    // The port is closed before parsing, so ExtractReceiveBytes runs without
                    // holding it.
                    SerialPortClose(WorkPort);
                    ret = ExtractReceiveBytes(buffer, wTransType, Amount);
                }
                catch (System.Exception e)
                {
                    SerialPortClose(WorkPort);
                    return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                }
            }


            //close TransactionAcceptDescriptor unless the result is a fatal error.
            if (CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                // Only a result from ExtractReceiveBytes reaches this test, because every earlier
                // TCP failure path has already closed the socket itself. On the serial path this
                // block is skipped.
                if (IS_FATAL_ERROR(ret) == false)
                {
                    TCPSocketClose();
                }
            }
            return ret;

        }

        /// <summary>
        /// Sends a refund request with transaction type "02", an amount, a reference number and
        /// optional merchant data. It follows the same build, CRC, prefix, send and receive steps
        /// as Payment, but carries the B5 and B9 fields instead of the payer and account fields.
        /// </summary>
        public Transaction.return_codes Refund(string Amount, string ReferenceNumber, string MerchantadditionalData)
        {
            return_codes ret = return_codes.ERR_POS_PC_OTHER;
            string wTransType = "";
            return_codes ret1 = Transaction.return_codes.ERR_POS_CARD_SWIPE_FAILED;
            Transaction.return_codes CheckCommuTypeRet = return_codes.ERR_POS_PC_OTHER;
            Byte[] SendMsg = new Byte[1024];
            Byte[] Merchantadditionalata = null;
            Byte[] SendMsg2 = null;
            Byte[] Temp = null;
            Byte[] Temp2 = null;
            Byte[] Temp3 = null;
            int data1;
            int i, j;
            int iLen = 0;
            int iLen2 = 0; 
            string lengthPrefix = "";
            string CommunicationType = POS_PC.Globals.POSPC_CommunicationType;

            CheckCommuTypeRet = CheckCommuType();
            if (CheckCommuTypeRet != return_codes.RET_OK)
            {
                  return CheckCommuTypeRet;
            }
            if (!AmountValidity(Amount))
            {
                return return_codes.ERR_PC_INVALID_AMOUNT;
            }
            if (!ReferenceNumberValidity(ReferenceNumber))
            {
                return return_codes.ERR_PC_INVALID_INPUT_REFERENCE_NUMBER;
            }

            // The merchant data is checked before the swipe, so a bad value is rejected without a
            // card. An empty string skips this block, and B9 is then not sent.
            if (MerchantadditionalData.Length != 0)
            {
                try
                {

                    // Two limits apply: at most 100 characters, then at most 255 UTF-8 bytes,
                    // which keeps the value's length within the single length byte. Example: 100
                    // characters that take 3 UTF-8 bytes each pass the first test but give 300
                    // bytes and are rejected.
                    if (MerchantadditionalData.Length > 100)
                        return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;
                    data1 = MerchantadditionalData.Length;
                    // UTF-8 keeps non-ASCII text, and these bytes are sent as they are, without
                    // ByteArray2BCD.
                    Byte[] result = System.Text.Encoding.UTF8.GetBytes(MerchantadditionalData);
                    if (result.Length > 255)
                        return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;

                    Merchantadditionalata = new Byte[result.Length];
                    System.Array.Copy(result, Merchantadditionalata, result.Length);
                }
                catch(System.Exception e)
                {
                    // MessageBox.Show is modal, so this return waits until the user closes the
                    // dialog.
                    MessageBox.Show(e.Message);
                    return return_codes.ERR_PC_INVALID_INPUT_MERCHANT_FIELD;   
                }
            }

            // This is the same shared flag as in Payment, so a swipe accepted for an earlier call
            // is reused here.
            if (!IsCardSwipedFlag)
            {
                ret1 = IsCardSwiped();
                if (ret1 == return_codes.RET_OK)
                    IsCardSwipedFlag = true;
                else
                {
                    return ret1;
                }
            }

            try
            {
                //prepare the dllType field.
                data1 = 0;
                Temp = null;
                Temp = System.Text.Encoding.ASCII.GetBytes(dllType);
                SendMsg[data1] = 0xA0;
                data1++;
                SendMsg[data1] = (Byte)(Temp.Length);
                data1++;
                for (i = 0; i < Temp.Length; i++)
                {
                    SendMsg[data1] = Temp[i];
                    data1++;
                }

                //prepare the DllVersionID field.
                Temp = null;
                Temp = System.Text.Encoding.ASCII.GetBytes(dllVersion);
                Temp2 = null;
                Temp2 = ByteArray2BCD(Temp);
                SendMsg[data1] = 0xA1;
                data1++;
                SendMsg[data1] = (Byte)(Temp2.Length);
                data1++;
                for (i = 0; i < Temp2.Length; i++)
                {
                    SendMsg[data1] = Temp2[i];
                    data1++;
                }

                // "02" is the refund type, and like Payment's "01" it is handed to
                // ExtractReceiveBytes with the reply.
                wTransType = "02";
                Temp = null;
                Temp = System.Text.Encoding.ASCII.GetBytes(wTransType);
                Temp2 = null;
                Temp2 = ByteArray2BCD(Temp);
                SendMsg[data1] = 0xA2;
                data1++;
                SendMsg[data1] = (Byte)(Temp2.Length);
                data1++;
                for (i = 0; i < Temp2.Length; i++)
                {
                    SendMsg[data1] = Temp2[i];
                    data1++;
                }

                //prepare the Amount field.
                Temp = null;
                Temp = System.Text.Encoding.ASCII.GetBytes(Amount);
                Temp2 = null;
                Temp2 = ByteArray2BCD(Temp);
                SendMsg[data1] = 0xB0;
                data1++;
                SendMsg[data1] = (Byte)(Temp2.Length);
                data1++;
                for (i = 0; i < Temp2.Length; i++)
                {
                    SendMsg[data1] = Temp2[i];
                    data1++;
                }

                //prepare the ReferenceNumber field.
                Temp = null;
                Temp = System.Text.Encoding.ASCII.GetBytes(ReferenceNumber);
                Temp2 = null;
                Temp2 = ByteArray2BCD(Temp);
                // The B5 reference-number field is always written once ReferenceNumberValidity has
                // accepted the value.
                SendMsg[data1] = 0xB5;
                data1++;
                SendMsg[data1] = (Byte)(Temp2.Length);
                data1++;
                for (i = 0; i < Temp2.Length; i++)
                {
                    SendMsg[data1] = Temp2[i];
                    data1++;
                }

                // This tests the string, not the byte array. Merchantadditionalata was filled
                // under the same condition above, so it is not null here, and its length fits the
                // length byte because of the 255-byte limit.
                if (MerchantadditionalData.Length != 0)
                {
                    SendMsg[data1] = 0xB9;
                    data1++;
                    SendMsg[data1] = (Byte)(Merchantadditionalata.Length);
                    data1++;
                    for (i = 0; i < Merchantadditionalata.Length; i++)
                    {
                        SendMsg[data1] = Merchantadditionalata[i];
                        data1++;
                    }
                }

                //append crc value to the SendMsg 
                try
                {
                    // As in Payment, the CRC covers tags, length bytes and values, including B9
                    // when it is present.
                    Transaction.CRCTool mycrctool = new Transaction.CRCTool();
                    Byte[] TempCRCmsg = new Byte[data1];
                    for (i = 0; i < data1; i++)
                    {
                        TempCRCmsg[i] = SendMsg[i];
                    }
                    mycrctool.Init(CRCTool.CRCCode.CRC16);
                    UInt16 crc = (UInt16)mycrctool.crctablefast(TempCRCmsg);
                    Byte[] crcByte = new Byte[2];
                    crcByte = BitConverter.GetBytes(crc);
                    for (i = 0; i < crcByte.Length; i++)
                    {
                        SendMsg[data1] = crcByte[i];
                        data1++;
                    }
                }
                catch (System.Exception e)
                {
                    return return_codes.ERR_PC_CALCULATE_CRC_ERROR;
                }

                //after prepare the tlv buf to be sent, then prepare the length field:4 ASCII digits for describe the length of the DllTlvCommand
                iLen = data1;
                // The prefix works as in Payment: for example, 60 bytes of fields and CRC give
                // iLen2 = 64 and the prefix "0064".
                iLen2 = iLen + 4;
                SendMsg2 = new Byte[iLen2];
                lengthPrefix = "";
                lengthPrefix = iLen2.ToString().PadLeft(4, '0');
                Temp3 = null;
                Temp3 = System.Text.Encoding.ASCII.GetBytes(lengthPrefix);  
                for (j = 0; j < Temp3.Length; j++)
                    SendMsg2[j] = Temp3[j];

                //fill SendMsg2's others bytes using the content from SendMsg[].
                for (i = 0; i < iLen; i++)
                    SendMsg2[j++] = SendMsg[i];


            }
            catch (System.Exception e)
            {
                // A building failure on the TCP path closes the socket before returning, as in
                // Payment.
                if (CommunicationType.ToUpper() == "TCP/IP".ToUpper())
                    TCPSocketClose();
                return return_codes.ERR_PC_PREPARE_TLV_MSG_FAILED;
            }


            if (CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                //-------------------------------------------------send SendMsg2 via TCPIP--------------
                try
                {
                   
                    // Any exception from Send closes the socket and returns the send-failure code.
                    TransactionAcceptDescriptor.Send(SendMsg2);
                }
                catch (System.Exception e)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_SEND_MSG_FAILED;
                }

                //---------------------------------------------------------------------------------------

                //----------------------------------------- receive the whole package --------------------
                //receive the whole package after send the transaction request package to TransactionAcceptDescriptor.
                try
                {
                    Byte[] buffer = new Byte[1024];
                    // The timeout is in milliseconds; when it runs out, Receive throws and the
                    // catch below returns the receive-failure code.
                    TransactionAcceptDescriptor.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.ReceiveTimeout, POS_PC.Globals.POSPC_TCPCOMMU_SocketRecTimeout); 
                    int iRet = 0;
                    // The first Receive reads up to 1024 bytes, the rest up to the declared length.
                    iRet = TransactionAcceptDescriptor.Receive(buffer);
                    if (iRet == 0)
                    {
                        TCPSocketClose();
                        return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                    }
                    else
                    {
                        // The returned total, not the buffer's length, is the number of valid
                        // reply bytes.
                        iRet = ReceiveRemainingReply(ref buffer, iRet);
                        Byte[] buffer_receive = new Byte[iRet];    
                        for (i = 0; i < iRet; i++)
                        {
                             buffer_receive[i] = buffer[i];
                        }
                        ret = ExtractReceiveBytes(buffer_receive, wTransType, Amount);
                    }
                }
                catch (System.Exception e)
                {
                    TCPSocketClose();
                    return return_codes.ERR_PC_TCP_SOCKET_RECEIVED_MSG_FAILED;
                } 

            }
            else
            {
                //open port, actually, we apply the port exclusively here, so, the port is use one time after the transaction started. 
                SerialPort WorkPort = new SerialPort(PC_PORT.PortName, PC_PORT.BaudRate, PC_PORT.Parity, PC_PORT.DataBits, PC_PORT.StopBits);
                // As in Payment, this SerialPort exists only for this call and is closed before
                // the reply is parsed.
                WorkPort.Handshake = System.IO.Ports.Handshake.None;
                WorkPort.WriteTimeout = 15000;
                //the application polls the port every 20 ms until the read timeout has passed.
                WorkPort.ReadTimeout = PC_PORT.ReadTimeout;
                // The port is not open in these handlers, so none of them calls SerialPortClose;
                // the more specific ArgumentOutOfRangeException must stay before
                // ArgumentException.
                try
                {

                    //open port
                    WorkPort.Open();

                }
                catch (System.InvalidOperationException e)
                {
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (System.ArgumentOutOfRangeException e)
                {
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException e)
                {
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (System.IO.IOException e)
                {
                    return return_codes.ERR_PC_INVALID_PORT_STATE;
                }
                catch (System.UnauthorizedAccessException e)
                {
                    return return_codes.ERR_PC_PORT_ACCESS_FAILED;
                }

                // Once the port is open, every failure path below closes it before returning.
                try
                {


                    //send the transaction request package after open the specific port.
                    WorkPort.Write(SendMsg2, 0, SendMsg2.Length);

                }
                catch (System.ArgumentNullException e)
                {
                    SerialPortClose(WorkPort);
                    return return_codes.ERR_PC_NULL_STR_TO_WRITE_IN_PORT;
                }
                catch (System.InvalidOperationException e)
                {
                    SerialPortClose(WorkPort);
                    return return_codes.ERR_PC_PORT_OPEN_FAILED;
                }
                catch (System.ArgumentOutOfRangeException e)
                {
                    SerialPortClose(WorkPort);
                    return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                }
                catch (ArgumentException e)
                {
                    SerialPortClose(WorkPort);
                    return return_codes.ERR_PC_INVALID_PORT_NAME;
                }
                catch (System.TimeoutException e)
                {
                    SerialPortClose(WorkPort);
                    return return_codes.ERR_PC_PORT_TIMEOUT_FOR_SEND;
                }


                //receive the whole package after send the transaction request package to the port.
                //waiting for the reply from the terminal.
                try
                {
                    int TryBytesToRead = 0, prebytes = 0;
                    // A ReadTimeout of zero or less leaves no wait window, so the call ends with
                    // ERR_PC_PORT_TIMEOUT_FOR_REC.
                    TimeSpan waitedtime = new TimeSpan(0, 0, 0, 0, WorkPort.ReadTimeout);
                    DateTime RecMsgTimeBegin = System.DateTime.Now;
                   
                    // The loop stops when a non-zero byte count holds steady across one 20 ms
                    // sleep, or when the window ends.
                    while (DateTime.Now < (RecMsgTimeBegin + waitedtime))
                    {
                        try
                        {
                            prebytes = TryBytesToRead;
                            System.Threading.Thread.Sleep(20);
                            TryBytesToRead = WorkPort.BytesToRead;
                            if ((TryBytesToRead == prebytes && TryBytesToRead != 0))
                            {
                                break;
                            }
                        }
                        catch (System.IO.IOException e)
                        {
                            SerialPortClose(WorkPort);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }
                        catch (System.InvalidOperationException e)
                        {
                            SerialPortClose(WorkPort);
                            return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                        }

                    }
                    // Zero here means no reply bytes arrived in time.
                    if (TryBytesToRead == 0)
                    {
                        SerialPortClose(WorkPort);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }

                    // The buffer is sized to the count that settled, and Read asks for exactly
                    // that many bytes.
                    Byte[] buffer = new Byte[TryBytesToRead];
                    int iRet = 0;
                    try
                    {
                        iRet = WorkPort.Read(buffer, 0, TryBytesToRead);
                    }
                    catch (System.ArgumentNullException e)
                    {
                        SerialPortClose(WorkPort);
                        return return_codes.ERR_PC_NULL_STR_IN_READ_PORT;
                    }
                    catch (System.InvalidOperationException e)
                    {
                        SerialPortClose(WorkPort);
                        return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                    }
                    catch (System.ArgumentOutOfRangeException e)
                    {
                        SerialPortClose(WorkPort);
                        return return_codes.ERR_PC_INVALID_PORT_PARAMETERS;
                    }
                    catch (ArgumentException e)
                    {
                        SerialPortClose(WorkPort);
                        return return_codes.ERR_PC_INVALID_PORT_NAME;
                    }
                    catch (System.TimeoutException e)
                    {
                        SerialPortClose(WorkPort);
                        return return_codes.ERR_PC_PORT_TIMEOUT_FOR_REC;
                    }
                    // The port is released before ExtractReceiveBytes parses the reply.
                    SerialPortClose(WorkPort);
                    ret = ExtractReceiveBytes(buffer, wTransType, Amount);
                }
                catch (System.Exception e)
                {
                    SerialPortClose(WorkPort);
                    return return_codes.ERR_PC_PORT_EXCEPTION_FOR_REC;
                }
            }


            //close TransactionAcceptDescriptor unless the result is a fatal error.
            if (CommunicationType.ToUpper() == "TCP/IP".ToUpper())
            {
                // As in Payment, only a parsed result reaches this test, since earlier TCP
                // failures have already closed the socket.
                if (IS_FATAL_ERROR(ret) == false)
                {
                    TCPSocketClose();
                }
            }
            return ret;
        }


    }
}
