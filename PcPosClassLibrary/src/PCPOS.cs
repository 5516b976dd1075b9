/*
 * Drives a payment terminal over a serial port. Public command methods build framed requests, and
 * a DataReceived handler reassembles, checks and parses the terminal's replies, then raises
 * DataRecieved with a RecievedData result. Every request uses one frame layout: a 4-byte
 * big-endian payload length, a 4-byte command code, eight zero bytes, a payload of ASCII fields
 * split by byte 28, and a 20-byte SHA-1 digest of everything before it. sp_DataReceived rebuilds
 * replies in the same layout. It reads the 16-byte header first, then waits for payload plus
 * digest, then runs the header check, handleTransactionStatus and parsResponse in that order. The
 * readHeader flag links the two sides: each command method clears it so the next reply starts with
 * a header read, and the handler sets it once a header is in hand. Write failures and exceptions
 * on the receive path are reported through the event, while invalid prices and close failures are
 * shown in a MessageBox.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Windows.Forms;
using System.Security.Cryptography;

namespace PcPosClassLibrary
{
    /// <summary>
    /// Owns one SerialPort for its whole life. The port is opened in the constructor and closed by
    /// Close, Dispose or the finalizer. Requests are sent synchronously from the caller's thread,
    /// and replies arrive later on the port's own thread.
    /// </summary>
    public class PCPOS : IDisposable
    {
        #region Events
        /// <summary>
        /// Raised once for each complete reply frame. It is also raised for errors caught while
        /// writing or receiving. Handlers run on whichever thread hit the event; for replies that
        /// is the SerialPort's background thread, not the UI thread.
        /// </summary>
        public event DataRecievedEventHandler DataRecieved;
        /// <summary>
        /// Passes this instance as sender to every subscriber of DataRecieved.
        /// </summary>
        protected virtual void OnDataRecieved(DataRecievedArgs e)
        {
            // With no subscriber, a reply is still read and parsed, and its result is then
            // dropped.
            if (DataRecieved != null)
                DataRecieved(this, e);
        }
        #endregion

        #region Properties
        /// <summary>
        /// Reads and writes PortName directly on the SerialPort. System.IO.Ports throws
        /// InvalidOperationException when PortName is set on an open port, and the constructor
        /// opens the port, so changing ports needs Close first. After Dispose, sp is null and both
        /// accessors throw NullReferenceException.
        /// </summary>
        public string ComPort
        {
            get { return sp.PortName; }
            set { sp.PortName = value; }
        }
        #endregion

        #region Variables
        /// <summary>
        /// Text codec for every outgoing field and most parsed reply fields. ASCII turns each
        /// character into exactly one byte, which is why the command methods can use a string's
        /// Length as its byte count.
        /// </summary>
        private System.Text.ASCIIEncoding encoding = new ASCIIEncoding();
        /// <summary>
        /// Monitor object that sp_DataReceived holds for a whole run. Overlapping DataReceived
        /// callbacks therefore cannot interleave their reads into header, payloadLen and
        /// readHeader.
        /// </summary>
        private object lockThis = new object();
        /// <summary>
        /// Reused 16-byte buffer for the reply header. Bytes 0–3 hold the big-endian payload
        /// length, and bytes 4–7 are checked for terminal error markers. Its contents persist
        /// between events, so phase two can copy them in front of the payload.
        /// </summary>
        byte[] header = new byte[16];
        /// <summary>
        /// Two-phase receive flag. False means the next 16 bytes are a header. True means a header
        /// is in hand and the handler is waiting for payloadLen + 20 more bytes. Command methods
        /// set it false before sending, and the handler sets it true but never clears it.
        /// </summary>
        private bool readHeader = false;
        private byte[] remain = new byte[7];
        /// <summary>
        /// The single port used for all traffic. It is set in the constructor and set to null by
        /// Dispose.
        /// </summary>
        private SerialPort sp;
        /// <summary>
        /// Payload size decoded from the last header. It is kept across DataReceived events so that
        /// a later event can finish reading the frame.
        /// </summary>
        private int payloadLen;
        #endregion

        #region Constructor & Destructor
        /// <summary>
        /// Opens the port at once. Construction therefore fails with whatever SerialPort.Open
        /// throws, for example when the port name does not exist or is already in use.
        /// </summary>
        public PCPOS(String portName)
        {
            // Process-wide WinForms switch. With it off, DataRecieved handlers running on the
            // serial thread can touch controls without the cross-thread InvalidOperationException
            // that debug runs otherwise raise.
            Control.CheckForIllegalCrossThreadCalls = false;
            // The port is created closed, so the settings below are applied before Open.
            sp = new SerialPort(portName);
            // Only the baud rate and handshake lines are set. Data bits, parity and stop bits stay
            // at the SerialPort defaults of 8, none and one.
            sp.BaudRate = 9600;
            // Both DTR and RTS are held active for as long as the port is open.
            sp.DtrEnable = true;
            sp.RtsEnable = true;
            // Assigns the same name again through the property. This is still allowed because the
            // port is not yet open.
            this.ComPort = portName;
            // The handler is attached before Open, so bytes that arrive right after opening also
            // raise the event.
            sp.DataReceived += new SerialDataReceivedEventHandler(sp_DataReceived);
            // From here on, DataReceived can fire on another thread before the caller has
            // subscribed to DataRecieved; any such reply is parsed and dropped.
            sp.Open();
        }

        /// <summary>
        /// Finalizer path: closes the port if the object is collected without Dispose or Close
        /// having run.
        /// </summary>
        ~PCPOS()
        {
            // The null test covers the case where Dispose has already cleared sp before the
            // finalizer thread runs this.
            if (sp != null && sp.IsOpen)
                sp.Close();
        }

        /// <summary>
        /// Closes the port and drops the reference only when the port is open. If Close ran first,
        /// sp stays non-null. GC.SuppressFinalize is not called, so the finalizer still runs later
        /// and finds the port closed.
        /// </summary>
        public void Dispose()
        {
            if (sp != null && sp.IsOpen)
            {
                sp.Close();
                // From now on, members that use sp, including the command methods and ComPort,
                // throw NullReferenceException.
                sp = null;
            }
        }
        /// <summary>
        /// Unlike Dispose, keeps the SerialPort object so it could be reopened. Any exception from
        /// closing, including the NullReferenceException seen after Dispose, is shown in a
        /// MessageBox and not rethrown.
        /// </summary>
        public void Close()
        {
            try
            {
                if (sp.IsOpen)
                    sp.Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "خطا");
            }
        }
        #endregion

        #region Private Handlers

        /// <summary>
        /// Runs on the SerialPort's background thread whenever bytes arrive, and may run several
        /// times for one reply; the header, payloadLen and readHeader fields carry state between
        /// runs. Phase one reads the header. Phase two waits until payload and digest are fully
        /// buffered, then checks, parses and raises DataRecieved once per complete frame.
        /// </summary>
        private void sp_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Holds the numeric value of the errorTypes member that is passed to setError.
            int ErrorCode = 0;
            var lockWasTaken = false;
            // This is the same pattern the C# lock statement expands to. The flag tells the
            // finally block whether Monitor.Enter actually took the lock, so Exit is never called
            // on a lock that is not held.
            var temp = lockThis;
            System.Threading.Monitor.Enter(temp, ref lockWasTaken);
            try
            {
                try
                {
                    // The Console lines in this handler trace byte counts at each step and do not
                    // affect the protocol.
                    Console.WriteLine("bytes to read = " + ((SerialPort)sender).BytesToRead);
                    // Nothing happens until at least a full header is buffered; a later
                    // DataReceived event tries again. In phase two the stricter payloadLen + 20
                    // test below decides.
                    if (((SerialPort)sender).BytesToRead >= 16)
                    {
                        // Starts as the no-error result. The header check may replace it with an
                        // error, and that error then makes the handler skip the status check.
                        RecievedData recievedData = new RecievedData();
                        Console.WriteLine("Start to process" + ((SerialPort)sender).BytesToRead);
                        // Skipped when an earlier event has already taken the header and is
                        // waiting for the payload.
                        if (readHeader == false)
                        {
                            int length = 0;
                            // Read can return fewer bytes than requested, so the loop continues
                            // until all 16 header bytes are in. The ≥16 test above means it does
                            // not wait here.
                            while (length < 16)
                                length += sp.Read(header, length, 16 - length);
                            Console.WriteLine("header read" + ((SerialPort)sender).BytesToRead);

                            Console.WriteLine("header[0] = " + header[0]);
                            // Builds the big-endian length from header bytes 0–3. For example, 0,
                            // 0, 0, 45 gives 45, and 0, 0, 1, 2 gives 256 + 2 = 258. The value
                            // counts payload bytes only, without the 16 header bytes or the 20
                            // digest bytes.
                            payloadLen = header[0] * 256 * 256 * 256 + header[1] * (256 * 256) + header[2] * 256 + header[3];
                            Console.WriteLine("payloadLen = " + payloadLen);
                            // Header bytes 4–5 equal to 1 and 119 mark a rejection by the
                            // terminal, and bytes 6–7 then choose which errorTypes member goes to
                            // setError. Any other values in bytes 4–5 leave the result without an
                            // error.
                            if (header[4] == 1 && header[5] == 119)
                            {
                                if (header[6] == 1 && header[7] == 112)
                                {
                                    // Bytes 6–7 of 1 and 112 select errorTypes.Payload.
                                    ErrorCode = Convert.ToInt16(errorTypes.Payload);
                                    recievedData = setError(ErrorCode);
                                }
                                else if (header[6] == 1 && header[7] == 85)
                                {
                                    // Bytes 6–7 of 1 and 85 select errorTypes.Mac.
                                    ErrorCode = Convert.ToInt16(errorTypes.Mac);
                                    recievedData = setError(ErrorCode);
                                }
                                else
                                {
                                    // Any other pair under the 1, 119 marker falls back to
                                    // errorTypes.Other.
                                    ErrorCode = Convert.ToInt16(errorTypes.Other);
                                    recievedData = setError(ErrorCode);
                                }
                            }
                            // Set even after an error header, so the rest of that frame is still
                            // read and parsed before the event is raised.
                            readHeader = true;
                        }
                        // Phase two needs the payload and its 20 digest bytes fully buffered; for
                        // example, payloadLen 45 needs 65 bytes waiting. Otherwise the handler
                        // returns with readHeader true, and a later event resumes here without
                        // rereading the header.
                        if (readHeader == true && sp.BytesToRead >= payloadLen + 20)
                        {
                            readHeader = true;
                            // Rebuilds the whole frame as it was sent: 16 header bytes, the
                            // payload, then the digest. For payloadLen 45 this is 81 bytes, the
                            // layout whose offsets and digest range parsResponse relies on.
                            byte[] receivedData = new byte[payloadLen + 20 + 16];
                            // header still holds the phase-one bytes, even when phase one ran in
                            // an earlier event.
                            System.Buffer.BlockCopy(header, 0, receivedData, 0, 16);
                            int length = 0;
                            // Uses the same partial-read loop as the header. Writing starts at
                            // offset 16, just after the copied header.
                            while (length < payloadLen + 20)
                                length += sp.Read(receivedData, 16 + length, (payloadLen + 20 - length));
                            // Logs the full frame as dash-separated hex, including the digest.
                            Console.WriteLine("receivedData= " + BitConverter.ToString(receivedData));
                            Console.WriteLine("parse response" + ((SerialPort)sender).BytesToRead);
                            // The status check runs only when the header reported no error, so a
                            // header error takes precedence over any status code.
                            if (!recievedData.HasError)
                                recievedData = handleTransactionStatus(receivedData);
                            // Parsed whatever the earlier checks found, so field values are filled
                            // wherever the digest and the layout allow.
                            RecievedData parsedData = parsResponse(receivedData);
                            Console.WriteLine(BitConverter.ToString(receivedData));
                            // The error fields of the parsed result are replaced with those from
                            // the header or status check. The event therefore carries that check's
                            // HasError, ErrorCode and ErrorMessage.
                            parsedData.HasError = recievedData.HasError;
                            parsedData.ErrorCode = recievedData.ErrorCode;
                            parsedData.ErrorMessage = recievedData.ErrorMessage;
                            if (parsedData.HasError)
                            {
                                // On error, any bytes still waiting are discarded so they are not
                                // read as the start of the next reply.
                                sp.DiscardInBuffer();
                            }
                            // Raised while the lock is held on the serial thread, so a slow
                            // subscriber delays processing of the next reply.
                            this.OnDataRecieved(new DataRecievedArgs { recievedData = parsedData });

                            Console.WriteLine("processing finiished");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception during reading or parsing becomes an error event carrying the
                    // exception message, so nothing escapes onto the serial thread. This includes
                    // index errors from a malformed frame. readHeader keeps whatever value it had
                    // at that moment.
                    this.OnDataRecieved(new DataRecievedArgs { recievedData = new RecievedData { ErrorMessage = ex.Message, HasError = true } });
                }
                Console.WriteLine("end lock");
            }
            finally
            {
                // Runs after the catch, so the monitor is released on both the success path and
                // the failure path.
                if (lockWasTaken) System.Threading.Monitor.Exit(temp);
            }
        }
        #endregion

        #region Private Functions

        /// <summary>
        /// Writes the first length bytes of data to the port. The copy is turned into two lowercase
        /// hex digits per byte and parsed back, which gives the same bytes at the same length; for
        /// example, bytes 0, 11 become "000b" and then 0, 11 again. A write exception is reported
        /// through DataRecieved on the caller's thread instead of being thrown.
        /// </summary>
        private void sendData(byte[] data, int length)
        {
            // Limits the write to length bytes, although data is the full 100-byte command buffer.
            Byte[] sendBytes = new Byte[length];
            System.Buffer.BlockCopy(data, 0, sendBytes, 0, length);

            String hexString = "";
            for (int j = 0; j < length; j++)
                hexString += String.Format("{0:x2}", sendBytes[j]);
            // Each byte produced exactly two hex characters, so length keeps its value here.
            length = hexString.Length / 2;
            sendBytes = new Byte[length];
            for (int i = 0; i < hexString.Length - 1; i += 2)
            {
                String hex = hexString.Substring(i, 2);
                Byte bytevalue = Convert.ToByte(hex, 16);
                sendBytes[i / 2] = bytevalue;
            }
            try
            {
                // SerialPort.WriteTimeout defaults to no timeout, so with default settings this
                // call can block the calling thread until the driver accepts the bytes.
                sp.Write(sendBytes, 0, sendBytes.Length);
            }
            catch (Exception ex)
            {
                // Subscribers can be called from this thread as well as from the serial thread,
                // and the command method then returns normally.
                this.OnDataRecieved(new DataRecievedArgs { recievedData = new RecievedData { ErrorMessage = ex.Message, HasError = true } });
            }

        }
        /// <summary>
        /// Computes SHA-1 over the first length bytes and writes the digest straight after them.
        /// The packet must have room for length + 20 bytes, or BlockCopy throws ArgumentException.
        /// </summary>
        private void addDigestToPacket(byte[] packet, int length)
        {
            // SHA-1 digests are always 20 bytes, which is the length copied below and the space
            // every frame reserves after its payload.
            SHA1CryptoServiceProvider sha = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            byte[] hash = sha.ComputeHash(packet, 0, length);
            System.Buffer.BlockCopy(hash, 0, packet, length, 20);
        }
        #endregion
        /// <summary>
        /// Sends command code 80, 80, 80, 81 with the payload "1234", a separator, "10" and four
        /// separators. The payload length is 4 + 1 + 2 + 4 = 11, so the frame is 16 + 11 + 20 = 47
        /// bytes. The reply arrives later through DataRecieved.
        /// </summary>
        public void Report()
        {
            Console.WriteLine("Start cancel  Transaction Command");
            // Clearing the flag before sending makes sp_DataReceived treat the next 16 incoming
            // bytes as a new header.
            this.readHeader = false;
            // The 100-byte buffer caps a frame at 16 header bytes plus payload plus 20 digest
            // bytes, so the payload can be at most 64 bytes.
            byte[] packet = new byte[100];
            // Bytes 4–7 hold the command code. Bytes 8–15 stay zero from array creation.
            int index = 4;
            packet[index++] = 80;
            packet[index++] = 80;
            packet[index++] = 80;
            packet[index++] = 81;
            // The payload starts at offset 16. index moves forward after each field, so it ends
            // one past the last payload byte.
            index = 16;
            // The sequence text is the fixed "1234", so every frame from this overload carries the
            // same four characters.
            string sequencenum = "";
            sequencenum = "1234";
            System.Buffer.BlockCopy(encoding.GetBytes(sequencenum), 0, packet, index, 4);
            index += 4;
            // Byte 28 is the field separator in both directions; parsResponse splits replies on
            // it.
            packet[index++] = 28;
            // A fixed two-character field, also sent by cancelTrans and Finish.
            System.Buffer.BlockCopy(encoding.GetBytes("10"), 0, packet, index, 2);
            index += 2;
            packet[index++] = 28;
            packet[index++] = 28;
            packet[index++] = 28;
            packet[index++] = 28;
            // Converts the end offset into the payload length: 27 − 16 = 11.
            index -= 16;
            // Splits the length into four big-endian bytes. tmp first holds the upper 16 bits,
            // which go into bytes 0 and 1, then the lower 16 bits, which go into bytes 2 and 3.
            // For 11 this gives 0, 0, 0, 11. Convert.ToByte would throw OverflowException above
            // 255, but no payload that fits the buffer reaches that.
            int tmp = index / 65536;
            packet[0] = System.Convert.ToByte(tmp / 256);
            packet[1] = System.Convert.ToByte(tmp % 256);
            // The lower 16 bits; for 11 this is 11, giving a high byte of 0 and a low byte of 11.
            tmp = index % 65536;
            packet[2] = System.Convert.ToByte(tmp / 256);
            packet[3] = System.Convert.ToByte(tmp % 256);
            // The digest covers the header and payload, 27 bytes here, and is placed at offsets
            // 27–46.
            addDigestToPacket(packet, index + 16);
            // Passes 47, the header, payload and digest together.
            sendData(packet, index + 16 + 20);
            Console.WriteLine("End Cancel  Transaction Command");

        }
        /// <summary>
        /// Uses the same command code and opening fields as Report(), but puts five separators
        /// after "10" and then exactly 8 bytes of the date string. The payload is 4 + 1 + 2 + 5 + 8
        /// = 20, and the frame is 56 bytes. A date shorter than 8 characters makes BlockCopy throw
        /// ArgumentException to the caller.
        /// </summary>
        public void Report(string date)
        {
            Console.WriteLine("Start cancel  Transaction Command");

            // Cleared before anything can throw, so a bad date still leaves the handler expecting
            // a fresh header.
            this.readHeader = false;
            byte[] packet = new byte[100];
            int index = 4;
            packet[index++] = 80;
            packet[index++] = 80;
            packet[index++] = 80;
            packet[index++] = 81;


            index = 16;
            string sequencenum = "";

            sequencenum = "1234";

            System.Buffer.BlockCopy(encoding.GetBytes(sequencenum), 0, packet, index, 4);
            index += 4;

            packet[index++] = 28;


            System.Buffer.BlockCopy(encoding.GetBytes("10"), 0, packet, index, 2);
            index += 2;

            packet[index++] = 28;

            packet[index++] = 28;

            packet[index++] = 28;

            packet[index++] = 28;
            packet[index++] = 28;
            // Copies only the first 8 encoded bytes. The field has a fixed width and no closing
            // separator, and characters beyond the eighth are not sent.
            System.Buffer.BlockCopy(encoding.GetBytes(date), 0, packet, index, 8);
            index += 8;

            // The end offset is 36, so the payload length is 36 − 16 = 20.
            index -= 16;
            int tmp = index / 65536;
            packet[0] = System.Convert.ToByte(tmp / 256);
            packet[1] = System.Convert.ToByte(tmp % 256);
            tmp = index % 65536;
            packet[2] = System.Convert.ToByte(tmp / 256);
            packet[3] = System.Convert.ToByte(tmp % 256);
            // The digest covers 36 bytes and sits at offsets 36–55, so 56 bytes are sent.
            addDigestToPacket(packet, index + 16);
            sendData(packet, index + 16 + 20);
            Console.WriteLine("End Report  Transaction Command");


        }
        /// <summary>
        /// Purchase request: sequence text "1245", a separator, the price as decimal digits, then
        /// four separators. For price 15000 the field is "15000", the payload is 4 + 1 + 5 + 4 =
        /// 14, and the frame is 50 bytes. A zero or negative price shows a MessageBox and sends
        /// nothing.
        /// </summary>
        public void Sale(long price)
        {
            if (price > 0)
            {
                // Reset inside the price test, so an invalid price leaves readHeader unchanged.
                this.readHeader = false;
                byte[] packet = new byte[100];
                int index = 4;
                // Code bytes 2 and 249 are shared with InsurranceSale, eVoucher, BalanceEnquiry,
                // Refund, BillPayment and MerchantBalance; only bytes 6–7 differ between these
                // commands.
                packet[index++] = 2;
                packet[index++] = 249;
                packet[index++] = 69;
                packet[index++] = 112;


                index = 16;
                string sequencenum = "";

                // A fixed sequence text, the same on every Sale and InsurranceSale call.
                sequencenum = "1245";

                System.Buffer.BlockCopy(encoding.GetBytes(sequencenum), 0, packet, index, 4);
                index += 4;
                packet[index++] = 28;

                // The ToString of a positive long contains only digits, so its Length equals the
                // encoded byte count. Even 19 digits gives a 44-byte payload, which fits the
                // buffer.
                System.Buffer.BlockCopy(encoding.GetBytes(price.ToString()), 0, packet, index, price.ToString().Length);
                index += price.ToString().Length;
                packet[index++] = 28;

                packet[index++] = 28;

                packet[index++] = 28;
                packet[index++] = 28;
                // For price 15000 the end offset is 30, so the payload length is 30 − 16 = 14.
                index -= 16;
                int tmp = index / 65536;
                packet[0] = System.Convert.ToByte(tmp / 256);
                packet[1] = System.Convert.ToByte(tmp % 256);
                tmp = index % 65536;
                packet[2] = System.Convert.ToByte(tmp / 256);
                packet[3] = System.Convert.ToByte(tmp % 256);
                // The digest covers 30 bytes, and sendData then writes all 50.
                addDigestToPacket(packet, index + 16);
                sendData(packet, index + 16 + 20);

            }
            else
                MessageBox.Show("invalid price");
        }
        /// <summary>
        /// Works like Sale with its own command code, but after the price come five separators and
        /// then the insurance id digits, with no closing separator. For price 15000 and id 987 the
        /// payload is 4 + 1 + 5 + 5 + 3 = 18, and the frame is 54 bytes. Only the price is checked
        /// before sending.
        /// </summary>
        public void InsurranceSale(long price, long insuranceId)
        {

            if (price > 0)
            {
                this.readHeader = false;
                byte[] packet = new byte[100];
                int index = 4;
                packet[index++] = 2;
                packet[index++] = 249;
                packet[index++] = 80;
                packet[index++] = 82;


                index = 16;
                string sequencenum = "";

                sequencenum = "1245";

                System.Buffer.BlockCopy(encoding.GetBytes(sequencenum), 0, packet, index, 4);
                index += 4;
                packet[index++] = 28;

                System.Buffer.BlockCopy(encoding.GetBytes(price.ToString()), 0, packet, index, price.ToString().Length);
                index += price.ToString().Length;
                packet[index++] = 28;

                packet[index++] = 28;

                packet[index++] = 28;
                packet[index++] = 28;
                packet[index++] = 28;

                // The insurance id is the last field, so its length alone moves index to the end
                // of the payload.
                System.Buffer.BlockCopy(encoding.GetBytes(insuranceId.ToString()), 0, packet, index, insuranceId.ToString().Length);
                index += insuranceId.ToString().Length;

                // For the 15000 and 987 example the end offset is 34, so the payload length is 34
                // − 16 = 18.
                index -= 16;
                int tmp = index / 65536;
                packet[0] = System.Convert.ToByte(tmp / 256);
                packet[1] = System.Convert.ToByte(tmp % 256);
                tmp = index % 65536;
                packet[2] = System.Convert.ToByte(tmp / 256);
                packet[3] = System.Convert.ToByte(tmp % 256);
                addDigestToPacket(packet, index + 16);
                sendData(packet, index + 16 + 20);


            }
            else
                MessageBox.Show("invalid price");

        }


        /// <summary>
        /// Command with code 15, 248, 1, 112; it differs from Finish only in bytes 5 and 6. The
        /// sequence field is four '0' characters, followed by a separator, "10" and four
        /// separators. The payload is 11 bytes and the frame 47 bytes, the same shape as Report().
        /// </summary>
        public void cancelTrans()
        {
            Console.WriteLine("Start cancel  Transaction Command");

            this.readHeader = false;
            byte[] packet = new byte[100];
            int index = 4;
            packet[index++] = 15;
            packet[index++] = 248;
            packet[index++] = 1;
            packet[index++] = 112;


            index = 16;
            string sequencenum = "";
            // PadLeft(4, '0') on an empty string gives "0000", so the BlockCopy below always has
            // four bytes to copy. BalanceEnquiry, Refund, BillPayment, MerchantBalance and
            // eVoucher build their sequence field the same way.
            sequencenum = sequencenum.PadLeft(4, '0');
            System.Buffer.BlockCopy(encoding.GetBytes(sequencenum), 0, packet, index, 4);
            index += 4;

            packet[index++] = 28;


            System.Buffer.BlockCopy(encoding.GetBytes("10"), 0, packet, index, 2);
            index += 2;

            packet[index++] = 28;

            packet[index++] = 28;

            packet[index++] = 28;

            packet[index++] = 28;
            // The end offset is 27, so the payload length is 27 − 16 = 11.
            index -= 16;
            int tmp = index / 65536;
            packet[0] = System.Convert.ToByte(tmp / 256);
            packet[1] = System.Convert.ToByte(tmp % 256);
            tmp = index % 65536;
            packet[2] = System.Convert.ToByte(tmp / 256);
            packet[3] = System.Convert.ToByte(tmp % 256);
            addDigestToPacket(packet, index + 16);
            sendData(packet, index + 16 + 20);
            Console.WriteLine("End Cancel  Transaction Command");

        }
        /// <summary>
        /// Same layout as cancelTrans under code 15, 255, 69, 112: "0000", a separator, "10" and
        /// four separators, making an 11-byte payload and a 47-byte frame.
        /// </summary>
        public void Finish()
        {
            Console.WriteLine("Start Finish  Transaction Command");

            this.readHeader = false;
            byte[] packet = new byte[100];
            int index = 4;
            packet[index++] = 15;
            packet[index++] = 255;
            packet[index++] = 69;
            packet[index++] = 112;


            index = 16;

            string sequencenum = "";

            sequencenum = sequencenum.PadLeft(4, '0');
            System.Buffer.BlockCopy(encoding.GetBytes(sequencenum), 0, packet, index, 4);
            index += 4;

            packet[index++] = 28;

            System.Buffer.BlockCopy(encoding.GetBytes("10"), 0, packet, index, 2);
            index += 2;

            packet[index++] = 28;

            packet[index++] = 28;

            packet[index++] = 28;

            packet[index++] = 28;
            // The payload length is 27 − 16 = 11, the same as cancelTrans.
            index -= 16;
            int tmp = index / 65536;
            packet[0] = System.Convert.ToByte(tmp / 256);
            packet[1] = System.Convert.ToByte(tmp % 256);
            tmp = index % 65536;
            packet[2] = System.Convert.ToByte(tmp / 256);
            packet[3] = System.Convert.ToByte(tmp % 256);
            addDigestToPacket(packet, index + 16);
            sendData(packet, index + 16 + 20);
            Console.WriteLine("End Finish  Transaction Command");

        }

        /// <summary>
        /// Voucher request: "0000", then 4 operator bytes chosen by voucherOperator, a separator,
        /// an amount string chosen by price, and four separators. Here price selects an entry
        /// rather than giving an amount: 1, 2, 5, 10 and 50 map to fixed strings. For
        /// voucherOperator 1 and price 10 the payload is 4 + 4 + 1 + 6 + 4 = 19, and the frame is
        /// 55 bytes.
        /// </summary>
        public void eVoucher(int voucherOperator, int price)
        {
            // Only the sign of price is checked here. The chain below then accepts just five
            // values, and any other positive value returns silently without sending.
            if (price > 0)
            {
                this.readHeader = false;
                byte[] packet = new byte[100];
                int index = 4;
                packet[index++] = 2;
                packet[index++] = 249;
                packet[index++] = 82;
                packet[index++] = 118;


                index = 16;

                string sequencenum = "";

                sequencenum = sequencenum.PadLeft(4, '0');
                System.Buffer.BlockCopy(encoding.GetBytes(sequencenum), 0, packet, index, 4);
                index += 4;
                // For a voucherOperator other than 1 or 2 nothing is written, so these 4 bytes
                // stay zero while index still moves past them.
                if (voucherOperator == 1)
                {
                    System.Buffer.BlockCopy(encoding.GetBytes("9912"), 0, packet, index, 4);
                }
                else if (voucherOperator == 2)
                {
                    System.Buffer.BlockCopy(encoding.GetBytes("9935"), 0, packet, index, 4);
                }
                // No separator lies between the sequence field and the operator field, so those 8
                // bytes form one run.
                index += 4;

                packet[index++] = 28;
                if (price == 1)
                {


                    // A five-character amount; the selectors 10 and 50 below use six characters.
                    System.Buffer.BlockCopy(encoding.GetBytes("10000"), 0, packet, index, 5);
                    index += 5;
                }
                else if (price == 2)
                {
                    System.Buffer.BlockCopy(encoding.GetBytes("20000"), 0, packet, index, 5);
                    index += 5;
                }
                else if (price == 5)
                {
                    System.Buffer.BlockCopy(encoding.GetBytes("50000"), 0, packet, index, 5);
                    index += 5;
                }
                else if (price == 10)
                {


                    System.Buffer.BlockCopy(encoding.GetBytes("100000"), 0, packet, index, 6);
                    index += 6;
                }
                else if (price == 50)
                {


                    System.Buffer.BlockCopy(encoding.GetBytes("500000"), 0, packet, index, 6);
                    index += 6;
                }
                else
                {
                    // Leaves without sending and without a message, although readHeader has
                    // already been set false above.
                    return;

                }
                packet[index++] = 28;

                packet[index++] = 28;

                packet[index++] = 28;

                packet[index++] = 28;
                // For voucherOperator 1 and price 10 the end offset is 35, so the payload length
                // is 35 − 16 = 19.
                index -= 16;
                int tmp = index / 65536;
                packet[0] = System.Convert.ToByte(tmp / 256);
                packet[1] = System.Convert.ToByte(tmp % 256);
                tmp = index % 65536;
                packet[2] = System.Convert.ToByte(tmp / 256);
                packet[3] = System.Convert.ToByte(tmp % 256);
                addDigestToPacket(packet, index + 16);
                sendData(packet, index + 16 + 20);


            }
            else
                MessageBox.Show("invalid price");
        }
        /// <summary>
        /// Sends "0000", a separator, "0" and four separators; the payload is 4 + 1 + 1 + 4 = 10,
        /// and the frame is 46 bytes. It takes no inputs, so nothing is validated.
        /// </summary>
        public void BalanceEnquiry()
        {
            this.readHeader = false;
            byte[] packet = new byte[100];
            int index = 4;
            packet[index++] = 2;
            packet[index++] = 249;
            packet[index++] = 89;
            packet[index++] = 98;


            index = 16;

            string sequencenum = "";

            sequencenum = sequencenum.PadLeft(4, '0');
            System.Buffer.BlockCopy(encoding.GetBytes(sequencenum), 0, packet, index, 4);
            index += 4;

            packet[index++] = 28;

            // A single fixed character, also used as the second field by Refund, BillPayment and
            // MerchantBalance.
            System.Buffer.BlockCopy(encoding.GetBytes("0"), 0, packet, index, 1);
            index += 1;

            packet[index++] = 28;

            packet[index++] = 28;

            packet[index++] = 28;

            packet[index++] = 28;
            // The end offset is 26, so the payload length is 26 − 16 = 10.
            index -= 16;
            int tmp = index / 65536;
            packet[0] = System.Convert.ToByte(tmp / 256);
            packet[1] = System.Convert.ToByte(tmp % 256);
            tmp = index % 65536;
            packet[2] = System.Convert.ToByte(tmp / 256);
            packet[3] = System.Convert.ToByte(tmp % 256);
            addDigestToPacket(packet, index + 16);
            sendData(packet, index + 16 + 20);


        }
        /// <summary>
        /// Refund request: "0000", a separator, "0", three separators, the transaction's sequence
        /// number padded with '0' to at least 4 digits, a separator, then the terminal password.
        /// For sequenceNumber 7 and password "1234" the payload is 4 + 1 + 1 + 3 + 4 + 1 + 4 = 18,
        /// and the frame is 54 bytes. A payload over 64 bytes makes a BlockCopy throw, and a null
        /// password throws at GetBytes.
        /// </summary>
        public void Refund(string terminalPassword, int sequenceNumber)
        {
            this.readHeader = false;
            byte[] packet = new byte[100];
            int index = 4;
            packet[index++] = 2;
            packet[index++] = 249;
            packet[index++] = 68;
            packet[index++] = 114;


            index = 16;
            string sequencenum = "";

            sequencenum = sequencenum.PadLeft(4, '0');
            System.Buffer.BlockCopy(encoding.GetBytes(sequencenum), 0, packet, index, 4);
            index += 4;
            packet[index++] = 28;

            System.Buffer.BlockCopy(encoding.GetBytes("0"), 0, packet, index, 1);
            index += 1;
            packet[index++] = 28;

            packet[index++] = 28;
            packet[index++] = 28;
            // PadLeft only widens. For example, 7 becomes "0007", while 12345 stays "12345" and
            // index moves by its real length of 5.
            string sequenceNum = sequenceNumber.ToString().PadLeft(4, '0');
            System.Buffer.BlockCopy(encoding.GetBytes(sequenceNum), 0, packet, index, sequenceNum.Length);
            index += sequenceNum.Length;
            packet[index++] = 28;
            // The password's Length serves as the byte count, which holds because ASCII encoding
            // gives one byte per character.
            System.Buffer.BlockCopy(encoding.GetBytes(terminalPassword), 0, packet, index, terminalPassword.Length);
            index += terminalPassword.Length;

            // For the 7 and "1234" example the end offset is 34, so the payload length is 34 − 16
            // = 18.
            index -= 16;
            int tmp = index / 65536;
            packet[0] = System.Convert.ToByte(tmp / 256);
            packet[1] = System.Convert.ToByte(tmp % 256);
            tmp = index % 65536;
            packet[2] = System.Convert.ToByte(tmp / 256);
            packet[3] = System.Convert.ToByte(tmp % 256);
            addDigestToPacket(packet, index + 16);
            sendData(packet, index + 16 + 20);
        }
        /// <summary>
        /// Bill request: "0000", a separator, "0", a separator, the bill id, a separator, the
        /// payment id, then two separators. For ids of 13 and 10 characters the payload is 4 + 1 +
        /// 1 + 1 + 13 + 1 + 10 + 2 = 33, and the frame is 69 bytes. Both strings must be non-null
        /// and together at most 54 characters, or the copy into the 100-byte buffer throws.
        /// </summary>
        public void BillPayment(string billId, string billPaymentId)
        {
            this.readHeader = false;
            byte[] packet = new byte[100];
            int index = 4;
            packet[index++] = 2;
            packet[index++] = 249;
            packet[index++] = 76;
            packet[index++] = 98;
            index = 16;

            string sequencenum = "";

            sequencenum = sequencenum.PadLeft(4, '0');
            System.Buffer.BlockCopy(encoding.GetBytes(sequencenum), 0, packet, index, 4);
            index += 4;
            packet[index++] = 28;

            System.Buffer.BlockCopy(encoding.GetBytes("0"), 0, packet, index, 1);
            index += 1;
            packet[index++] = 28;
            // Uses the character count as the byte count, matching ASCII's one byte per character.
            System.Buffer.BlockCopy(encoding.GetBytes(billId), 0, packet, index, billId.Length);
            index += billId.Length;
            packet[index++] = 28;
            System.Buffer.BlockCopy(encoding.GetBytes(billPaymentId), 0, packet, index, billPaymentId.Length);
            index += billPaymentId.Length;

            packet[index++] = 28;
            packet[index++] = 28;

            // For the 13- and 10-character example the end offset is 49, so the payload length is
            // 49 − 16 = 33.
            index -= 16;
            int tmp = index / 65536;
            packet[0] = System.Convert.ToByte(tmp / 256);
            packet[1] = System.Convert.ToByte(tmp % 256);
            tmp = index % 65536;
            packet[2] = System.Convert.ToByte(tmp / 256);
            packet[3] = System.Convert.ToByte(tmp % 256);
            addDigestToPacket(packet, index + 16);
            sendData(packet, index + 16 + 20);
        }
        /// <summary>
        /// Merchant balance request: "0000", a separator, "0", four separators, then the terminal
        /// password with no closing separator. A password of "1234" gives a payload of 4 + 1 + 1 +
        /// 4 + 4 = 14 and a frame of 50 bytes. A password over 54 characters does not fit the
        /// 100-byte buffer.
        /// </summary>
        public void MerchantBalance(string terminalPassword)
        {
            this.readHeader = false;
            byte[] packet = new byte[100];
            int index = 4;
            packet[index++] = 2;
            packet[index++] = 249;
            packet[index++] = 84;
            packet[index++] = 109;


            index = 16;

            string sequencenum = "";

            sequencenum = sequencenum.PadLeft(4, '0');
            System.Buffer.BlockCopy(encoding.GetBytes(sequencenum), 0, packet, index, 4);
            index += 4;
            packet[index++] = 28;

            System.Buffer.BlockCopy(encoding.GetBytes("0"), 0, packet, index, 1);
            index += 1;
            packet[index++] = 28;
            packet[index++] = 28;
            packet[index++] = 28;

            packet[index++] = 28;
            System.Buffer.BlockCopy(encoding.GetBytes(terminalPassword), 0, packet, index, terminalPassword.Length);
            index += terminalPassword.Length;
            // For password "1234" the end offset is 30, so the payload length is 30 − 16 = 14.
            index -= 16;
            int tmp = index / 65536;
            packet[0] = System.Convert.ToByte(tmp / 256);
            packet[1] = System.Convert.ToByte(tmp % 256);
            tmp = index % 65536;
            packet[2] = System.Convert.ToByte(tmp / 256);
            packet[3] = System.Convert.ToByte(tmp % 256);
            addDigestToPacket(packet, index + 16);
            sendData(packet, index + 16 + 20);
        }

        /// <summary>
        /// Turns a full reply frame into a RecievedData. The result starts as an error and becomes
        /// success only at an exit where the payload ends right after a completed field group. A
        /// digest mismatch, an empty payload, an overlong field or leftover bytes all return that
        /// error. Fields are read in order, each running up to byte 28 or to the end of the
        /// payload.
        /// </summary>
        private RecievedData parsResponse(byte[] data)
        {
            byte[] vData = new byte[data.Length - 20];
            for (int i = 0; i < vData.Length; i++)
            {
                vData[i] = data[i];
            }

            // This object also serves as the failure result: every early return hands it back with
            // HasError still true and the fixed message set.
            RecievedData recievedData = new RecievedData();
            recievedData.ErrorMessage = "خطا در دریافت اطلاعات";
            recievedData.HasError = true;
            var sha = new System.Security.Cryptography.SHA1CryptoServiceProvider();
            // Recomputes SHA-1 over the header and payload, the same range addDigestToPacket
            // covers when sending, and compares it byte by byte with the last 20 bytes. A single
            // differing byte returns the error result.
            byte[] ComputedHash = sha.ComputeHash(data, 0, data.Length - 20);
            byte[] ReceivedHash = new byte[20];
            System.Buffer.BlockCopy(data, data.Length - 20, ReceivedHash, 0, 20);
            for (int i = 0; i < 20; i++)
            {
                if (ComputedHash[i] != ReceivedHash[i])
                {
                    return recievedData;
                }
            }
            // 36 bytes is just the header plus the digest, so a frame of exactly 36 bytes has an
            // empty payload and goes straight to the final error return.
            if (data.Length > 36)
            {
                // max − 20 is the offset where the digest starts, so each "index > max − 20" test
                // means a read has run past the payload.
                int index = 16, max = data.Length;
                byte[] requestCode = new byte[4];
                // Payload bytes 0–3 (frame 16–19) are the request code. Bytes 4–6 (frame 20–22)
                // are the transaction status, which handleTransactionStatus also inspects, and a
                // separator must follow it directly.
                Buffer.BlockCopy(data, index, requestCode, 0, 4); index += 4;
                if (index > max - 20)
                    return recievedData;
                byte[] transactionCode = new byte[3];
                Buffer.BlockCopy(data, index, transactionCode, 0, 3); index += 3;
                if (index > max - 20)
                    return recievedData;
                // Any byte other than 28 straight after the 3-byte status rejects the frame.
                if (data[index++] != (byte)28)
                    return recievedData;
                if (index > max - 20)
                    return recievedData;
                byte[] amount = new byte[12]; int end = 0;
                // The amount runs to the next separator and may hold at most 12 bytes; a 13th
                // returns the error. This scan and the card scan stop only at a separator. If one
                // is missing, the scan runs on into the digest and can end in
                // IndexOutOfRangeException, which the catch in sp_DataReceived reports.
                while (data[index] != 28)
                {
                    if (end >= 12) return recievedData;
                    amount[end++] = data[index++];
                }
                // Steps over the separator that ended the amount.
                index++;
                if (index > max - 20)
                    return recievedData;
                byte[] cardNumber = new byte[19]; end = 0;
                while (data[index] != 28)
                {
                    if (end >= 19) return recievedData;
                    cardNumber[end++] = data[index++];
                }
                // Masks the middle of the card number with '*', keeping the first 6 bytes and the
                // last 3. For 16 digits, end is 16 and j runs from 12 down to 6, so positions 6–12
                // become '*'. For 9 digits or fewer the loop does not run.
                for (int j = end - 4; j > 5; j--)
                {
                    cardNumber[j] = (byte)'*';
                }
                index++;
                if (index > max - 20)
                    return recievedData;
                byte[] sequenceNumber = new byte[4];
                // The sequence number is optional. When the next byte is a separator, the 4-byte
                // buffer stays zero; otherwise exactly 4 bytes are taken without checking what
                // follows them.
                if (data[index] != 28)
                {
                    Buffer.BlockCopy(data, index, sequenceNumber, 0, 4);
                    index += 4;
                }
                index += 1;
                // This bounds test applies only when the card number was empty.
                if (end == 0 && index > max - 20)
                    return recievedData;
                // From here on, each scan also stops at the start of the digest, so a frame may
                // end after any field; the test that follows then returns success with the fields
                // read so far.
                byte[] date = new byte[10]; end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 10) return recievedData;
                    date[end++] = data[index++];
                }
                index += 1;
                // First success exit, taken when the payload ended after the date. The buffers are
                // zero-filled, so Amount, CardNumber and Date keep trailing '\0' characters; for
                // example, "15000" in the 12-byte amount buffer becomes five digits followed by
                // seven '\0'.
                if (index > max - 20)
                {
                    recievedData.RequestCode = encoding.GetString(requestCode);
                    recievedData.TransactionStatus = encoding.GetString(transactionCode);
                    recievedData.Amount = encoding.GetString(amount);
                    recievedData.CardNumber = encoding.GetString(cardNumber);
                    recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
                    recievedData.Date = encoding.GetString(date);
                    // A success result clears the error message set at the start.
                    recievedData.ErrorMessage = string.Empty;
                    recievedData.HasError = false;
                    return recievedData;
                }
                // Optional reference number of at most 14 bytes; its trailing zero bytes are
                // trimmed when it is stored.
                byte[] referenceNumber = new byte[14]; end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 14) return recievedData;
                    referenceNumber[end++] = data[index++];
                }
                index += 1;
                if (index > max - 20)
                {
                    recievedData.RequestCode = encoding.GetString(requestCode);
                    recievedData.TransactionStatus = encoding.GetString(transactionCode);
                    recievedData.Amount = encoding.GetString(amount);
                    recievedData.CardNumber = encoding.GetString(cardNumber);
                    recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
                    recievedData.Date = encoding.GetString(date);
                    string x = encoding.GetString(referenceNumber);
                    recievedData.ReferenceNumber = x.TrimEnd('\0');
                    recievedData.ErrorMessage = string.Empty;
                    recievedData.HasError = false;
                    return recievedData;
                }
                // Optional terminal code of at most 8 bytes.
                byte[] terminalCode = new byte[8]; end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 8) return recievedData;
                    terminalCode[end++] = data[index++];
                }

                // Strips leading '0' characters, so "00012345" becomes "12345". Trailing zero
                // bytes from unused buffer space survive this step and are trimmed when the code
                // is stored.
                string s = System.Text.Encoding.UTF8.GetString(terminalCode);
                s = s.TrimStart('0');
                terminalCode = System.Text.Encoding.UTF8.GetBytes(s);
                index += 1;
                // Success exit after the terminal code. The reference and terminal strings are
                // trimmed of trailing '\0'.
                if (index > max - 20)
                {
                    recievedData.RequestCode = encoding.GetString(requestCode);
                    recievedData.TransactionStatus = encoding.GetString(transactionCode);
                    recievedData.Amount = encoding.GetString(amount);
                    recievedData.CardNumber = encoding.GetString(cardNumber);
                    recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
                    recievedData.Date = encoding.GetString(date);
                    string x = encoding.GetString(referenceNumber);
                    recievedData.ReferenceNumber = x.TrimEnd('\0');
                    string y = encoding.GetString(terminalCode);
                    recievedData.TerminalCode = y.TrimEnd('\0');
                    recievedData.ErrorMessage = string.Empty;
                    recievedData.HasError = false;
                    return recievedData;
                }
                // Optional merchant code of at most 16 bytes.
                byte[] merchantCode = new byte[16]; end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 16) return recievedData;
                    merchantCode[end++] = data[index++];
                }
                // If the payload ends here, the merchant code is the last field returned.
                index += 1;
                if (index > max - 20)
                {
                    recievedData.RequestCode = encoding.GetString(requestCode);
                    recievedData.TransactionStatus = encoding.GetString(transactionCode);
                    recievedData.Amount = encoding.GetString(amount);
                    recievedData.CardNumber = encoding.GetString(cardNumber);
                    recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
                    recievedData.Date = encoding.GetString(date);
                    string x = encoding.GetString(referenceNumber);
                    recievedData.ReferenceNumber = x.TrimEnd('\0');
                    string y = encoding.GetString(terminalCode);
                    recievedData.TerminalCode = y.TrimEnd('\0');
                    string z = encoding.GetString(merchantCode);
                    recievedData.MerchantCode = z.TrimEnd('\0');
                    recievedData.ErrorMessage = string.Empty;
                    recievedData.HasError = false;
                    return recievedData;
                }
                // The reserved field's bytes are read and then ignored; the same buffer is reused
                // for every later reserved field.
                byte[] ReservedField = new byte[16]; end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 16) return recievedData;
                    ReservedField[end++] = data[index++];
                }
                // There is no end test after the reserved field, so three report counters follow
                // straight away: a success count and a failure count of at most 16 bytes each, and
                // a total of at most 30 bytes.
                index += 1;
                byte[] ReportPurchaseSucc = new byte[16],
                    ReportPurchaseUnSucc = new byte[16], ReportPurchaseTotal = new byte[30];
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 16) return recievedData;
                    ReportPurchaseSucc[end++] = data[index++];
                }
                index += 1;
                // end is reset before each counter so that each one gets its own size limit.
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 16) return recievedData;
                    ReportPurchaseUnSucc[end++] = data[index++];
                }
                index += 1;
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 30) return recievedData;
                    ReportPurchaseTotal[end++] = data[index++];
                }
                index += 1;
                // Success exit after the purchase report group. The report strings keep trailing
                // '\0' from their buffers.
                if (index > max - 20)
                {
                    recievedData.RequestCode = encoding.GetString(requestCode);
                    recievedData.TransactionStatus = encoding.GetString(transactionCode);
                    recievedData.Amount = encoding.GetString(amount);
                    recievedData.CardNumber = encoding.GetString(cardNumber);
                    recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
                    recievedData.Date = encoding.GetString(date);
                    string x = encoding.GetString(referenceNumber);
                    recievedData.ReferenceNumber = x.TrimEnd('\0');
                    string y = encoding.GetString(terminalCode);
                    recievedData.TerminalCode = y.TrimEnd('\0');
                    string z = encoding.GetString(merchantCode);
                    recievedData.MerchantCode = z.TrimEnd('\0');
                    recievedData.ReportPurchaseSucc = encoding.GetString(ReportPurchaseSucc);
                    recievedData.ReportPurchaseUnSucc = encoding.GetString(ReportPurchaseUnSucc);
                    recievedData.ReportPurchaseTotal = encoding.GetString(ReportPurchaseTotal);
                    recievedData.ErrorMessage = string.Empty;
                    recievedData.HasError = false;
                    return recievedData;
                }
                // The next group: another reserved field, then bill success, failure and total
                // counters with the same size limits as the purchase group.
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 16) return recievedData;
                    ReservedField[end++] = data[index++];
                }
                index += 1;
                byte[] ReportBillSucc = new byte[16],
                    ReportBillUnSucc = new byte[16], ReportBillTotal = new byte[30];
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 16) return recievedData;
                    ReportBillSucc[end++] = data[index++];
                }
                index += 1;
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 16) return recievedData;
                    ReportBillUnSucc[end++] = data[index++];
                }
                index += 1;
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 30) return recievedData;
                    ReportBillTotal[end++] = data[index++];
                }
                index += 1;
                if (index > max - 20)
                {
                    recievedData.RequestCode = encoding.GetString(requestCode);
                    recievedData.TransactionStatus = encoding.GetString(transactionCode);
                    recievedData.Amount = encoding.GetString(amount);
                    recievedData.CardNumber = encoding.GetString(cardNumber);
                    recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
                    recievedData.Date = encoding.GetString(date);
                    string x = encoding.GetString(referenceNumber);
                    recievedData.ReferenceNumber = x.TrimEnd('\0');
                    string y = encoding.GetString(terminalCode);
                    recievedData.TerminalCode = y.TrimEnd('\0');
                    string z = encoding.GetString(merchantCode);
                    recievedData.MerchantCode = z.TrimEnd('\0');
                    recievedData.ReportPurchaseSucc = encoding.GetString(ReportPurchaseSucc);
                    recievedData.ReportPurchaseUnSucc = encoding.GetString(ReportPurchaseUnSucc);
                    recievedData.ReportPurchaseTotal = encoding.GetString(ReportPurchaseTotal);
                    recievedData.ReportBillSucc = encoding.GetString(ReportBillSucc);
                    recievedData.ReportBillUnSucc = encoding.GetString(ReportBillUnSucc);
                    recievedData.ReportBillTotal = encoding.GetString(ReportBillTotal);
                    recievedData.ErrorMessage = string.Empty;
                    recievedData.HasError = false;
                    return recievedData;
                }
                // Balance group, with the same reserved-field-then-three-counters shape.
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 16) return recievedData;
                    ReservedField[end++] = data[index++];
                }
                index += 1;
                byte[] ReportBalanceSucc = new byte[16],
                   ReportBalanceUnSucc = new byte[16], ReportBalanceTotal = new byte[30];
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 16) return recievedData;
                    ReportBalanceSucc[end++] = data[index++];
                }
                index += 1;
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 16) return recievedData;
                    ReportBalanceUnSucc[end++] = data[index++];
                }
                index += 1;
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 30) return recievedData;
                    ReportBalanceTotal[end++] = data[index++];
                }
                index += 1;
                if (index > max - 20)
                {
                    recievedData.RequestCode = encoding.GetString(requestCode);
                    recievedData.TransactionStatus = encoding.GetString(transactionCode);
                    recievedData.Amount = encoding.GetString(amount);
                    recievedData.CardNumber = encoding.GetString(cardNumber);
                    recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
                    recievedData.Date = encoding.GetString(date);
                    string x = encoding.GetString(referenceNumber);
                    recievedData.ReferenceNumber = x.TrimEnd('\0');
                    string y = encoding.GetString(terminalCode);
                    recievedData.TerminalCode = y.TrimEnd('\0');
                    string z = encoding.GetString(merchantCode);
                    recievedData.MerchantCode = z.TrimEnd('\0');
                    recievedData.ReportPurchaseSucc = encoding.GetString(ReportPurchaseSucc);
                    recievedData.ReportPurchaseUnSucc = encoding.GetString(ReportPurchaseUnSucc);
                    recievedData.ReportPurchaseTotal = encoding.GetString(ReportPurchaseTotal);
                    recievedData.ReportBillSucc = encoding.GetString(ReportBillSucc);
                    recievedData.ReportBillUnSucc = encoding.GetString(ReportBillUnSucc);
                    recievedData.ReportBillTotal = encoding.GetString(ReportBillTotal);
                    recievedData.ReportBalanceSucc = encoding.GetString(ReportBalanceSucc);
                    recievedData.ReportBalanceUnSucc = encoding.GetString(ReportBalanceUnSucc);
                    recievedData.ReportBalanceTotal = encoding.GetString(ReportBalanceTotal);
                    recievedData.ErrorMessage = string.Empty;
                    recievedData.HasError = false;
                    return recievedData;
                }
                // eVoucher group; the test after it is the last success exit.
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 16) return recievedData;
                    ReservedField[end++] = data[index++];
                }
                index += 1;
                byte[] ReportEVoucherSucc = new byte[16],
                    ReportEVoucherUnSucc = new byte[16], ReportEVoucherTotal = new byte[30];
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 16) return recievedData;
                    ReportEVoucherSucc[end++] = data[index++];
                }
                index += 1;
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 16) return recievedData;
                    ReportEVoucherUnSucc[end++] = data[index++];
                }
                index += 1;
                end = 0;
                while (data[index] != 28 && index != max - 20)
                {
                    if (end >= 30) return recievedData;
                    ReportEVoucherTotal[end++] = data[index++];
                }
                index += 1;
                if (index > max - 20)
                {
                    recievedData.RequestCode = encoding.GetString(requestCode);
                    recievedData.TransactionStatus = encoding.GetString(transactionCode);
                    recievedData.Amount = encoding.GetString(amount);
                    recievedData.CardNumber = encoding.GetString(cardNumber);
                    recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
                    recievedData.Date = encoding.GetString(date);
                    string x = encoding.GetString(referenceNumber);
                    recievedData.ReferenceNumber = x.TrimEnd('\0');
                    string y = encoding.GetString(terminalCode);
                    recievedData.TerminalCode = y.TrimEnd('\0');
                    string z = encoding.GetString(merchantCode);
                    recievedData.MerchantCode = z.TrimEnd('\0');
                    recievedData.ReportPurchaseSucc = encoding.GetString(ReportPurchaseSucc);
                    recievedData.ReportPurchaseUnSucc = encoding.GetString(ReportPurchaseUnSucc);
                    recievedData.ReportPurchaseTotal = encoding.GetString(ReportPurchaseTotal);
                    recievedData.ReportBillSucc = encoding.GetString(ReportBillSucc);
                    recievedData.ReportBillUnSucc = encoding.GetString(ReportBillUnSucc);
                    recievedData.ReportBillTotal = encoding.GetString(ReportBillTotal);
                    recievedData.ReportBalanceSucc = encoding.GetString(ReportBalanceSucc);
                    recievedData.ReportBalanceUnSucc = encoding.GetString(ReportBalanceUnSucc);
                    recievedData.ReportBalanceTotal = encoding.GetString(ReportBalanceTotal);
                    recievedData.ReportEVoucherSucc = encoding.GetString(ReportEVoucherSucc);
                    recievedData.ReportEVoucherUnSucc = encoding.GetString(ReportEVoucherUnSucc);
                    recievedData.ReportEVoucherTotal = encoding.GetString(ReportEVoucherTotal);
                    recievedData.ErrorMessage = string.Empty;
                    recievedData.HasError = false;
                    return recievedData;
                }


            }
            // Reached for an empty payload or when bytes remain after the eVoucher group; the
            // result still carries the initial error.
            return recievedData;



        }


		/// <summary>
		/// Performs the same digest check and field walk as parsResponse, with two differences.
		/// There is no minimum-length test before the walk, and the bounds test after the sequence
		/// number applies whatever the card length. The success exits and the error result are
		/// otherwise the same.
		/// </summary>
		private RecievedData parsResponseReport(byte[] data)
		{
			byte[] vData = new byte[data.Length - 20];
			for (int i = 0; i < vData.Length; i++)
			{
				vData[i] = data[i];
			}

			RecievedData recievedData = new RecievedData();
			recievedData.ErrorMessage = "خطا در دریافت اطلاعات";
			recievedData.HasError = true;
			var sha = new System.Security.Cryptography.SHA1CryptoServiceProvider();
			byte[] ComputedHash = sha.ComputeHash(data, 0, data.Length - 20);
			byte[] ReceivedHash = new byte[20];
			System.Buffer.BlockCopy(data, data.Length - 20, ReceivedHash, 0, 20);
			for (int i = 0; i < 20; i++)
			{
				if (ComputedHash[i] != ReceivedHash[i])
				{
					return recievedData;
				}
			}
			
			

				// Without the length guard, a 36-byte frame takes its 4 request-code bytes from
				// the digest and then returns the error at the next test.
				int index = 16, max = data.Length;
				byte[] requestCode = new byte[4];
				Buffer.BlockCopy(data, index, requestCode, 0, 4); index += 4;
				if (index > max - 20)
					return recievedData;
				byte[] transactionCode = new byte[3];
				Buffer.BlockCopy(data, index, transactionCode, 0, 3); index += 3;
				if (index > max - 20)
					return recievedData;
				if (data[index++] != 28)
					return recievedData;
				if (index > max - 20)
					return recievedData;
				// Same 12-byte amount limit and separator-only scan as parsResponse.
				byte[] amount = new byte[12]; int end = 0;
				while (data[index] != 28)
				{
					if (end >= 12) return recievedData;
					amount[end++] = data[index++];
				}
				index++;
				if (index > max - 20)
					return recievedData;
				byte[] cardNumber = new byte[19]; end = 0;
				while (data[index] != 28)
				{
					if (end >= 19) return recievedData;
					cardNumber[end++] = data[index++];
				}
				// Same masking as parsResponse: the first 6 and last 3 bytes stay visible.
				for (int j = end - 4; j > 5; j--)
				{
					cardNumber[j] = (byte)'*';
				}
				index++;
				if (index > max - 20)
					return recievedData;
				byte[] sequenceNumber = new byte[4];
				if (data[index] != 28)
				{
					Buffer.BlockCopy(data, index, sequenceNumber, 0, 4);
					index += 4;
				}
				index += 1;
				// Unlike parsResponse, this test runs whatever the card number's length.
				if (index > max - 20)
					return recievedData;
				byte[] date = new byte[10]; end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 10) return recievedData;
					date[end++] = data[index++];
				}
				index += 1;
				// First success exit, taken when the payload ends after the date, with the same
				// trailing '\0' behaviour as parsResponse.
				if (index > max - 20)
				{
					recievedData.RequestCode = encoding.GetString(requestCode);
					recievedData.TransactionStatus = encoding.GetString(transactionCode);
					recievedData.Amount = encoding.GetString(amount);
					recievedData.CardNumber = encoding.GetString(cardNumber);
					recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
					recievedData.Date = encoding.GetString(date);
					recievedData.ErrorMessage = string.Empty;
					recievedData.HasError = false;
					return recievedData;
				}
				byte[] referenceNumber = new byte[14]; end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 14) return recievedData;
					referenceNumber[end++] = data[index++];
				}
				index += 1;
				if (index > max - 20)
				{
					recievedData.RequestCode = encoding.GetString(requestCode);
					recievedData.TransactionStatus = encoding.GetString(transactionCode);
					recievedData.Amount = encoding.GetString(amount);
					recievedData.CardNumber = encoding.GetString(cardNumber);
					recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
					recievedData.Date = encoding.GetString(date);
					string x = encoding.GetString(referenceNumber);
					recievedData.ReferenceNumber = x.TrimEnd('\0');
					recievedData.ErrorMessage = string.Empty;
					recievedData.HasError = false;
					return recievedData;
				}
				byte[] terminalCode = new byte[8]; end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 8) return recievedData;
					terminalCode[end++] = data[index++];
				}

				string s = System.Text.Encoding.UTF8.GetString(terminalCode);
				s = s.TrimStart('0');
				terminalCode = System.Text.Encoding.UTF8.GetBytes(s);
				index += 1;
				if (index > max - 20)
				{
					recievedData.RequestCode = encoding.GetString(requestCode);
					recievedData.TransactionStatus = encoding.GetString(transactionCode);
					recievedData.Amount = encoding.GetString(amount);
					recievedData.CardNumber = encoding.GetString(cardNumber);
					recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
					recievedData.Date = encoding.GetString(date);
					string x = encoding.GetString(referenceNumber);
					recievedData.ReferenceNumber = x.TrimEnd('\0');
					string y = encoding.GetString(terminalCode);
					recievedData.TerminalCode = y.TrimEnd('\0');
					recievedData.ErrorMessage = string.Empty;
					recievedData.HasError = false;
					return recievedData;
				}
				byte[] merchantCode = new byte[16]; end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 16) return recievedData;
					merchantCode[end++] = data[index++];
				}
				index += 1;
				if (index > max - 20)
				{
					recievedData.RequestCode = encoding.GetString(requestCode);
					recievedData.TransactionStatus = encoding.GetString(transactionCode);
					recievedData.Amount = encoding.GetString(amount);
					recievedData.CardNumber = encoding.GetString(cardNumber);
					recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
					recievedData.Date = encoding.GetString(date);
					string x = encoding.GetString(referenceNumber);
					recievedData.ReferenceNumber = x.TrimEnd('\0');
					string y = encoding.GetString(terminalCode);
					recievedData.TerminalCode = y.TrimEnd('\0');
					string z = encoding.GetString(merchantCode);
					recievedData.MerchantCode = z.TrimEnd('\0');
					recievedData.ErrorMessage = string.Empty;
					recievedData.HasError = false;
					return recievedData;
				}
				// From here on, the reserved field and counter groups follow the same order and
				// size limits as parsResponse.
				byte[] ReservedField = new byte[16]; end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 16) return recievedData;
					ReservedField[end++] = data[index++];
				}
				index += 1;
				byte[] ReportPurchaseSucc = new byte[16],
					ReportPurchaseUnSucc = new byte[16], ReportPurchaseTotal = new byte[30];
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 16) return recievedData;
					ReportPurchaseSucc[end++] = data[index++];
				}
				index += 1;
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 16) return recievedData;
					ReportPurchaseUnSucc[end++] = data[index++];
				}
				index += 1;
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 30) return recievedData;
					ReportPurchaseTotal[end++] = data[index++];
				}
				index += 1;
				if (index > max - 20)
				{
					recievedData.RequestCode = encoding.GetString(requestCode);
					recievedData.TransactionStatus = encoding.GetString(transactionCode);
					recievedData.Amount = encoding.GetString(amount);
					recievedData.CardNumber = encoding.GetString(cardNumber);
					recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
					recievedData.Date = encoding.GetString(date);
					string x = encoding.GetString(referenceNumber);
					recievedData.ReferenceNumber = x.TrimEnd('\0');
					string y = encoding.GetString(terminalCode);
					recievedData.TerminalCode = y.TrimEnd('\0');
					string z = encoding.GetString(merchantCode);
					recievedData.MerchantCode = z.TrimEnd('\0');
					recievedData.ReportPurchaseSucc = encoding.GetString(ReportPurchaseSucc);
					recievedData.ReportPurchaseUnSucc = encoding.GetString(ReportPurchaseUnSucc);
					recievedData.ReportPurchaseTotal = encoding.GetString(ReportPurchaseTotal);
					recievedData.ErrorMessage = string.Empty;
					recievedData.HasError = false;
					return recievedData;
				}
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 16) return recievedData;
					ReservedField[end++] = data[index++];
				}
				index += 1;
				byte[] ReportBillSucc = new byte[16],
					ReportBillUnSucc = new byte[16], ReportBillTotal = new byte[30];
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 16) return recievedData;
					ReportBillSucc[end++] = data[index++];
				}
				index += 1;
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 16) return recievedData;
					ReportBillUnSucc[end++] = data[index++];
				}
				index += 1;
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 30) return recievedData;
					ReportBillTotal[end++] = data[index++];
				}
				index += 1;
				if (index > max - 20)
				{
					recievedData.RequestCode = encoding.GetString(requestCode);
					recievedData.TransactionStatus = encoding.GetString(transactionCode);
					recievedData.Amount = encoding.GetString(amount);
					recievedData.CardNumber = encoding.GetString(cardNumber);
					recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
					recievedData.Date = encoding.GetString(date);
					string x = encoding.GetString(referenceNumber);
					recievedData.ReferenceNumber = x.TrimEnd('\0');
					string y = encoding.GetString(terminalCode);
					recievedData.TerminalCode = y.TrimEnd('\0');
					string z = encoding.GetString(merchantCode);
					recievedData.MerchantCode = z.TrimEnd('\0');
					recievedData.ReportPurchaseSucc = encoding.GetString(ReportPurchaseSucc);
					recievedData.ReportPurchaseUnSucc = encoding.GetString(ReportPurchaseUnSucc);
					recievedData.ReportPurchaseTotal = encoding.GetString(ReportPurchaseTotal);
					recievedData.ReportBillSucc = encoding.GetString(ReportBillSucc);
					recievedData.ReportBillUnSucc = encoding.GetString(ReportBillUnSucc);
					recievedData.ReportBillTotal = encoding.GetString(ReportBillTotal);
					recievedData.ErrorMessage = string.Empty;
					recievedData.HasError = false;
					return recievedData;
				}
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 16) return recievedData;
					ReservedField[end++] = data[index++];
				}
				index += 1;
				byte[] ReportBalanceSucc = new byte[16],
				   ReportBalanceUnSucc = new byte[16], ReportBalanceTotal = new byte[30];
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 16) return recievedData;
					ReportBalanceSucc[end++] = data[index++];
				}
				index += 1;
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 16) return recievedData;
					ReportBalanceUnSucc[end++] = data[index++];
				}
				index += 1;
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 30) return recievedData;
					ReportBalanceTotal[end++] = data[index++];
				}
				index += 1;
				if (index > max - 20)
				{
					recievedData.RequestCode = encoding.GetString(requestCode);
					recievedData.TransactionStatus = encoding.GetString(transactionCode);
					recievedData.Amount = encoding.GetString(amount);
					recievedData.CardNumber = encoding.GetString(cardNumber);
					recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
					recievedData.Date = encoding.GetString(date);
					string x = encoding.GetString(referenceNumber);
					recievedData.ReferenceNumber = x.TrimEnd('\0');
					string y = encoding.GetString(terminalCode);
					recievedData.TerminalCode = y.TrimEnd('\0');
					string z = encoding.GetString(merchantCode);
					recievedData.MerchantCode = z.TrimEnd('\0');
					recievedData.ReportPurchaseSucc = encoding.GetString(ReportPurchaseSucc);
					recievedData.ReportPurchaseUnSucc = encoding.GetString(ReportPurchaseUnSucc);
					recievedData.ReportPurchaseTotal = encoding.GetString(ReportPurchaseTotal);
					recievedData.ReportBillSucc = encoding.GetString(ReportBillSucc);
					recievedData.ReportBillUnSucc = encoding.GetString(ReportBillUnSucc);
					recievedData.ReportBillTotal = encoding.GetString(ReportBillTotal);
					recievedData.ReportBalanceSucc = encoding.GetString(ReportBalanceSucc);
					recievedData.ReportBalanceUnSucc = encoding.GetString(ReportBalanceUnSucc);
					recievedData.ReportBalanceTotal = encoding.GetString(ReportBalanceTotal);
					recievedData.ErrorMessage = string.Empty;
					recievedData.HasError = false;
					return recievedData;
				}
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 16) return recievedData;
					ReservedField[end++] = data[index++];
				}
				index += 1;
				byte[] ReportEVoucherSucc = new byte[16],
					ReportEVoucherUnSucc = new byte[16], ReportEVoucherTotal = new byte[30];
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 16) return recievedData;
					ReportEVoucherSucc[end++] = data[index++];
				}
				index += 1;
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 16) return recievedData;
					ReportEVoucherUnSucc[end++] = data[index++];
				}
				index += 1;
				end = 0;
				while (data[index] != 28 && index != max - 20)
				{
					if (end >= 30) return recievedData;
					ReportEVoucherTotal[end++] = data[index++];
				}
				index += 1;
				// Last success exit; any bytes beyond the eVoucher group fall through to the error
				// return.
				if (index > max - 20)
				{
					recievedData.RequestCode = encoding.GetString(requestCode);
					recievedData.TransactionStatus = encoding.GetString(transactionCode);
					recievedData.Amount = encoding.GetString(amount);
					recievedData.CardNumber = encoding.GetString(cardNumber);
					recievedData.SequenceNumber = encoding.GetString(sequenceNumber);
					recievedData.Date = encoding.GetString(date);
					string x = encoding.GetString(referenceNumber);
					recievedData.ReferenceNumber = x.TrimEnd('\0');
					string y = encoding.GetString(terminalCode);
					recievedData.TerminalCode = y.TrimEnd('\0');
					string z = encoding.GetString(merchantCode);
					recievedData.MerchantCode = z.TrimEnd('\0');
					recievedData.ReportPurchaseSucc = encoding.GetString(ReportPurchaseSucc);
					recievedData.ReportPurchaseUnSucc = encoding.GetString(ReportPurchaseUnSucc);
					recievedData.ReportPurchaseTotal = encoding.GetString(ReportPurchaseTotal);
					recievedData.ReportBillSucc = encoding.GetString(ReportBillSucc);
					recievedData.ReportBillUnSucc = encoding.GetString(ReportBillUnSucc);
					recievedData.ReportBillTotal = encoding.GetString(ReportBillTotal);
					recievedData.ReportBalanceSucc = encoding.GetString(ReportBalanceSucc);
					recievedData.ReportBalanceUnSucc = encoding.GetString(ReportBalanceUnSucc);
					recievedData.ReportBalanceTotal = encoding.GetString(ReportBalanceTotal);
					recievedData.ReportEVoucherSucc = encoding.GetString(ReportEVoucherSucc);
					recievedData.ReportEVoucherUnSucc = encoding.GetString(ReportEVoucherUnSucc);
					recievedData.ReportEVoucherTotal = encoding.GetString(ReportEVoucherTotal);
					recievedData.ErrorMessage = string.Empty;
					recievedData.HasError = false;
					return recievedData;
				}

			// Reached only when the payload continues past every known group.
			return recievedData;



		}



		/// <summary>
		/// Builds the header-error result: 1, 2 and 3 give ErrorCode 4, 5 and 6 with fixed
		/// messages. Any other number returns a plain new RecievedData, which sp_DataReceived then
		/// uses as its header result.
		/// </summary>
		private RecievedData setError(int errorNum)
        {
            RecievedData recievedData = new RecievedData();
            switch (errorNum)
            {
                case 1:
                    recievedData = new RecievedData
                    {
                        ErrorMessage = "اطلاعات دریافتی در ترمینال نامعتبر است Payload",
                        HasError = true,
                        ErrorCode = 4
                    };
                    break;
                case 2:
                    recievedData = new RecievedData
                    {
                        ErrorMessage = "اطلاعات دریافتی در ترمینال نامعتبر است MAC",
                        HasError = true,
                        ErrorCode = 5
                    };
                    break;
                case 3:
                    recievedData = new RecievedData { ErrorMessage = "اطلاعات دریافتی در ترمینال نامعتبر است", HasError = true, ErrorCode = 6 };
                    break;
            }
            return recievedData;
        }
        /// <summary>
        /// Maps a responseCodes value to a result with a fixed message and ErrorCode; values with
        /// no case return a plain new RecievedData. The codes are not unique: AlreadyReversed and
        /// RecordNotFound both give 25, and OtherErrorTE and CancelByPos both give 129, so only
        /// ErrorMessage tells those pairs apart.
        /// </summary>
        private RecievedData setErrorTransactionStatus(int errorNum)
        {
            RecievedData recievedData = new RecievedData();
            switch (errorNum)
            {
                // Each case casts a responseCodes member to int, matching the number
                // handleTransactionStatus gets from Convert.ToInt16 of the same member.
                case (int)responseCodes.AlreadyReversed:
                        recievedData = new RecievedData { ErrorMessage = "خطا : already reversed", HasError = true, ErrorCode = 25 };                     
                    break;
                case (int)responseCodes.InvalidMerchant:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Invalid Merchant", HasError = true, ErrorCode = 3 };
                    break;
                case (int)responseCodes.SystemBusy:
                     recievedData = new RecievedData { ErrorMessage = "خطا : System Busy", HasError = true, ErrorCode = 9 };
                    break;
                case (int)responseCodes.TransactionInvalid:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Transaction Invalid", HasError = true, ErrorCode = 12 };
                    break;
                case (int)responseCodes.IncorrectAmount:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Incorrect Amount", HasError = true, ErrorCode = 13 };
                    break;
                case (int)responseCodes.InvalidCardNumber:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Invalid Card Number", HasError = true, ErrorCode = 14 };
                    break;
                case (int)responseCodes.ReenterTransaction:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Reenter Transaction", HasError = true, ErrorCode = 19 };
                    break;
                case (int)responseCodes.RecordNotFound:
                     // Shares ErrorCode 25 with AlreadyReversed above.
                     recievedData = new RecievedData { ErrorMessage = "خطا : Record Not Found", HasError = true, ErrorCode = 25 };
                    break;
                case (int)responseCodes.InvalidRequiredData:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Invalid Required Data", HasError = true, ErrorCode = 30 };
                    break;
                case (int)responseCodes.InvalidAquirer:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Invalid Acquirer", HasError = true, ErrorCode = 31 };
                    break;
                case (int)responseCodes.ExpiredCard33:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Expired Card 33", HasError = true, ErrorCode = 33 };
                    break;
                case (int)responseCodes.NotApproval:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Not Approval", HasError = true, ErrorCode = 34 };
                    break;
                case (int)responseCodes.RestrictedCard36:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Restricted Card 36", HasError = true, ErrorCode = 36 };
                    break;
                case (int)responseCodes.ExceededPinRetry:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Exceeded Pin Retry", HasError = true, ErrorCode = 38 };
                    break;
                case (int)responseCodes.UnrecognizedAccountInfo:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Unrecognized Account Info", HasError = true, ErrorCode = 39 };
                    break;
                case (int)responseCodes.LostCard:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Lost Card", HasError = true, ErrorCode = 41 };
                    break;
                case (int)responseCodes.StolenCard:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Stolen Card", HasError = true, ErrorCode = 43 };
                    break;
                case (int)responseCodes.InsufficientFunds:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Insufficient Funds", HasError = true, ErrorCode = 51 };
                    break;
                case (int)responseCodes.ExpiredCard54:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Expired Card 54", HasError = true, ErrorCode = 54 };
                    break;
                case (int)responseCodes.IncorrectPIN:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Incorrect PIN", HasError = true, ErrorCode = 55 };
                    break;
                case (int)responseCodes.NoCardRecord:
                     recievedData = new RecievedData { ErrorMessage = "خطا : No Card Record", HasError = true, ErrorCode = 56 };
                    break;
                case (int)responseCodes.ServiceNotAllowedOnCard:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Service Not Allowed On Card", HasError = true, ErrorCode = 57 };
                    break;
                case (int)responseCodes.CardNotAllowedOnTerminal:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Card Not Allowed On Terminal", HasError = true, ErrorCode = 58 };
                    break;
                case (int)responseCodes.WithdrawalAmount:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Withdrawal Amount", HasError = true, ErrorCode = 61 };
                    break;
                case (int)responseCodes.RestrictedCard62:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Restricted Card 62", HasError = true, ErrorCode = 62 };
                    break;
                case (int)responseCodes.RestrictedWithdrawalNo:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Restricted Withdrawal No", HasError = true, ErrorCode = 65 };
                    break;
                case (int)responseCodes.InactiveAccount:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Inactive Account", HasError = true, ErrorCode = 66 };
                    break;
                case (int)responseCodes.CaptureCard:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Capture Card", HasError = true, ErrorCode = 67 };
                    break;
                case (int)responseCodes.ReceivedTooLate:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Received Too Late", HasError = true, ErrorCode = 68 };
                    break;
                case (int)responseCodes.ExceededPasswordRetry:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Exceeded Password Retry", HasError = true, ErrorCode = 75 };
                    break;
                case (int)responseCodes.IncorrectInterchangeAmount:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Incorrect Interchange Amount", HasError = true, ErrorCode = 76 };
                    break;
                case (int)responseCodes.InvalidWorkingDay:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Invalid Working Day", HasError = true, ErrorCode = 77 };
                    break;
                case (int)responseCodes.InactiveCard:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Inactive Card", HasError = true, ErrorCode = 78 };
                    break;
                case (int)responseCodes.UndefinedAccount:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Undefined Account", HasError = true, ErrorCode = 79 };
                    break;
                case (int)responseCodes.InternalError:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Internal Error", HasError = true, ErrorCode = 80 };
                    break;
                case (int)responseCodes.NoResponse:
                     recievedData = new RecievedData { ErrorMessage = "خطا : No Response", HasError = true, ErrorCode = 84 };
                    break;
                case (int)responseCodes.CutoffInProgress:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Cutoff In Progress", HasError = true, ErrorCode = 90 };
                    break;
                case (int)responseCodes.TimeOut:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Time Out", HasError = true, ErrorCode = 91 };
                    break;
                case (int)responseCodes.InvalidCardIssuer:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Invalid Card Issuer", HasError = true, ErrorCode = 92 };
                    break;
                case (int)responseCodes.IncompleteTransaction:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Incomplete Transaction", HasError = true, ErrorCode = 93 };
                    break;
                case (int)responseCodes.DuplicateMessage:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Duplicate Message", HasError = true, ErrorCode = 94 };
                    break;
                case (int)responseCodes.IncorrectOldPIN:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Incorrect Old PIN", HasError = true, ErrorCode = 95 };
                    break;
                case (int)responseCodes.AllChargeSold:
                     recievedData = new RecievedData { ErrorMessage = "خطا : All Charge Sold", HasError = true, ErrorCode = 97 };
                    break;
                case (int)responseCodes.ChargeNotAvailable:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Charge Not Available", HasError = true, ErrorCode = 98 };
                    break;
                case (int)responseCodes.IncorrectBillPaymentID:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Incorrect Bill Payment ID", HasError = true, ErrorCode = 99 };
                    break;
                case (int)responseCodes.InvalidTransactionAmountTE:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Invalid Transaction Amount (Terminal Error)", HasError = true, ErrorCode = 120 };
                    break;
                case (int)responseCodes.InvalidTerminalPasswordTE:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Invalid Terminal Password (Terminal Error)", HasError = true, ErrorCode = 121 };
                    break;
                case (int)responseCodes.InvalidBillIDTE:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Invalid Bill ID (Terminal Error)", HasError = true, ErrorCode = 122 };
                    break;
                case (int)responseCodes.InvalidPaymentIDTE:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Invalid Payment ID (Terminal Error)", HasError = true, ErrorCode = 123 };
                    break;
                case (int)responseCodes.InsufficientTransactionDataTE:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Insufficient Transaction Data (Terminal Error)", HasError = true, ErrorCode = 124 };
                    break;
                case (int)responseCodes.InvalideVoucherCodeTE:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Invalid eVoucher Code (Terminal Error) ", HasError = true, ErrorCode = 125 };
                    break;
                case (int)responseCodes.TransactionNotFoundTE:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Transaction Not Found (Terminal Error) ", HasError = true, ErrorCode = 126 };
                    break;
                case (int)responseCodes.CardReaderOrGetPinTimeoutTE:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Card Reader Or Get Pin Time out(Terminal Error)", HasError = true, ErrorCode = 127 };
                    break;
                case (int)responseCodes.TransactionCancelByUserTE:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Transaction Cancel By User(Terminal Error)", HasError = true, ErrorCode = 128 };
                    break;
                case (int)responseCodes.OtherErrorTE:
                     recievedData = new RecievedData { ErrorMessage = "خطا : Other Error(Terminal Error)", HasError = true, ErrorCode = 129 };
                    break;
                // Shares ErrorCode 129 with OtherErrorTE. In this file CancelByPos is passed in
                // only by the header test in handleTransactionStatus.
                case (int)responseCodes.CancelByPos:
                    recievedData = new RecievedData { ErrorMessage = "خطا : cancel by pos", HasError = true, ErrorCode = 129 };
                   break;
            }
            return recievedData;
        }

        /// <summary>
        /// Classifies a full reply frame by fixed offsets, so it needs at least 23 bytes; every
        /// frame from sp_DataReceived has 36 or more. Header bytes 4–5 of 3 and 99 are tested
        /// first. Otherwise the three status bytes at 20–22 are matched against the chain below,
        /// and the first match wins. With no match, a plain new RecievedData is returned.
        /// </summary>
        private RecievedData handleTransactionStatus(byte[] receivedData)
        {
            RecievedData recievedData = new RecievedData();
            // Holds the responseCodes member as a number only so it can be passed to
            // setErrorTransactionStatus.
            int ErrorCode = 0;
            // byte.ToString() gives the decimal value as text, so comparing with "3" or "99" is
            // the same as comparing the byte values 3 and 99.
            if (receivedData[4].ToString() == "3" && receivedData[5].ToString() == "99")
            {
                // Because the header bytes are tested before the status bytes, a 3, 99 header
                // gives CancelByPos whatever the status says.
                ErrorCode = Convert.ToInt16(responseCodes.CancelByPos);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
           
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "48" && receivedData[22].ToString() == "50")
            {
                // Frame bytes 20–22 are payload bytes 4–6, the status that parsResponse stores as
                // TransactionStatus. Every compared value lies in 48–57, the ASCII digit range.
                // For example, 48, 48, 50 selects this branch.
                ErrorCode = Convert.ToInt16(responseCodes.AlreadyReversed);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "48" && receivedData[22].ToString() == "51")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InvalidMerchant);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "48" && receivedData[22].ToString() == "57")
            {
                ErrorCode = Convert.ToInt16(responseCodes.SystemBusy);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "49" && receivedData[22].ToString() == "50")
            {
                ErrorCode = Convert.ToInt16(responseCodes.TransactionInvalid);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "49" && receivedData[22].ToString() == "51")
            {
                ErrorCode = Convert.ToInt16(responseCodes.IncorrectAmount);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "49" && receivedData[22].ToString() == "52")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InvalidCardNumber);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "49" && receivedData[22].ToString() == "57")
            {
                ErrorCode = Convert.ToInt16(responseCodes.ReenterTransaction);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "50" && receivedData[22].ToString() == "53")
            {
                ErrorCode = Convert.ToInt16(responseCodes.RecordNotFound);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "51" && receivedData[22].ToString() == "48")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InvalidRequiredData);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "51" && receivedData[22].ToString() == "49")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InvalidAquirer);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "51" && receivedData[22].ToString() == "51")
            {
                ErrorCode = Convert.ToInt16(responseCodes.ExpiredCard33);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "51" && receivedData[22].ToString() == "52")
            {
                ErrorCode = Convert.ToInt16(responseCodes.NotApproval);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "51" && receivedData[22].ToString() == "54")
            {
                ErrorCode = Convert.ToInt16(responseCodes.RestrictedCard36);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "51" && receivedData[22].ToString() == "56")
            {
                ErrorCode = Convert.ToInt16(responseCodes.ExceededPinRetry);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "51" && receivedData[22].ToString() == "57")
            {
                ErrorCode = Convert.ToInt16(responseCodes.UnrecognizedAccountInfo);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
           
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "52" && receivedData[22].ToString() == "49")
            {
                ErrorCode = Convert.ToInt16(responseCodes.LostCard);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "52" && receivedData[22].ToString() == "51")
            {
                ErrorCode = Convert.ToInt16(responseCodes.StolenCard);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "53" && receivedData[22].ToString() == "49")
            {
                // For example, status bytes 48, 53, 49 select InsufficientFunds, which
                // setErrorTransactionStatus reports with ErrorCode 51.
                ErrorCode = Convert.ToInt16(responseCodes.InsufficientFunds);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "53" && receivedData[22].ToString() == "52")
            {
                ErrorCode = Convert.ToInt16(responseCodes.ExpiredCard54);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "53" && receivedData[22].ToString() == "53")
            {
                ErrorCode = Convert.ToInt16(responseCodes.IncorrectPIN);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "53" && receivedData[22].ToString() == "54")
            {
                ErrorCode = Convert.ToInt16(responseCodes.NoCardRecord);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "53" && receivedData[22].ToString() == "55")
            {
                ErrorCode = Convert.ToInt16(responseCodes.ServiceNotAllowedOnCard);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "53" && receivedData[22].ToString() == "56")
            {
                ErrorCode = Convert.ToInt16(responseCodes.CardNotAllowedOnTerminal);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "54" && receivedData[22].ToString() == "49")
            {
                ErrorCode = Convert.ToInt16(responseCodes.WithdrawalAmount);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "54" && receivedData[22].ToString() == "50")
            {
                ErrorCode = Convert.ToInt16(responseCodes.RestrictedCard62);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "54" && receivedData[22].ToString() == "53")
            {
                ErrorCode = Convert.ToInt16(responseCodes.RestrictedWithdrawalNo);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "54" && receivedData[22].ToString() == "54")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InactiveAccount);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "54" && receivedData[22].ToString() == "55")
            {
                ErrorCode = Convert.ToInt16(responseCodes.CaptureCard);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "54" && receivedData[22].ToString() == "56")
            {
                ErrorCode = Convert.ToInt16(responseCodes.ReceivedTooLate);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "55" && receivedData[22].ToString() == "53")
            {
                ErrorCode = Convert.ToInt16(responseCodes.ExceededPasswordRetry);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "55" && receivedData[22].ToString() == "54")
            {
                ErrorCode = Convert.ToInt16(responseCodes.IncorrectInterchangeAmount);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "55" && receivedData[22].ToString() == "55")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InvalidWorkingDay);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "55" && receivedData[22].ToString() == "56")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InactiveCard);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "55" && receivedData[22].ToString() == "57")
            {
                ErrorCode = Convert.ToInt16(responseCodes.UndefinedAccount);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "56" && receivedData[22].ToString() == "48")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InternalError);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "56" && receivedData[22].ToString() == "52")
            {
                ErrorCode = Convert.ToInt16(responseCodes.NoResponse);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "57" && receivedData[22].ToString() == "48")
            {
                ErrorCode = Convert.ToInt16(responseCodes.CutoffInProgress);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
           
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "57" && receivedData[22].ToString() == "49")
            {
                ErrorCode = Convert.ToInt16(responseCodes.TimeOut);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "57" && receivedData[22].ToString() == "50")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InvalidCardIssuer);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "57" && receivedData[22].ToString() == "51")
            {
                ErrorCode = Convert.ToInt16(responseCodes.IncompleteTransaction);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "57" && receivedData[22].ToString() == "52")
            {
                ErrorCode = Convert.ToInt16(responseCodes.DuplicateMessage);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "57" && receivedData[22].ToString() == "53")
            {
                ErrorCode = Convert.ToInt16(responseCodes.IncorrectOldPIN);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "57" && receivedData[22].ToString() == "55")
            {
                ErrorCode = Convert.ToInt16(responseCodes.AllChargeSold);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "57" && receivedData[22].ToString() == "56")
            {
                ErrorCode = Convert.ToInt16(responseCodes.ChargeNotAvailable);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "48" && receivedData[21].ToString() == "57" && receivedData[22].ToString() == "57")
            {
                ErrorCode = Convert.ToInt16(responseCodes.IncorrectBillPaymentID);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "49" && receivedData[21].ToString() == "50" && receivedData[22].ToString() == "48")
            {
                // From here the first status byte is 49 rather than 48. These branches map to the
                // codes that setErrorTransactionStatus labels as terminal errors, with ErrorCodes
                // 120 to 129.
                ErrorCode = Convert.ToInt16(responseCodes.InvalidTransactionAmountTE);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "49" && receivedData[21].ToString() == "50" && receivedData[22].ToString() == "49")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InvalidTerminalPasswordTE);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "49" && receivedData[21].ToString() == "50" && receivedData[22].ToString() == "50")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InvalidBillIDTE);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "49" && receivedData[21].ToString() == "50" && receivedData[22].ToString() == "51")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InvalidPaymentIDTE);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "49" && receivedData[21].ToString() == "50" && receivedData[22].ToString() == "52")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InsufficientTransactionDataTE);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "49" && receivedData[21].ToString() == "50" && receivedData[22].ToString() == "53")
            {
                ErrorCode = Convert.ToInt16(responseCodes.InvalideVoucherCodeTE);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "49" && receivedData[21].ToString() == "50" && receivedData[22].ToString() == "54")
            {
                ErrorCode = Convert.ToInt16(responseCodes.TransactionNotFoundTE);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "49" && receivedData[21].ToString() == "50" && receivedData[22].ToString() == "55")
            {
                ErrorCode = Convert.ToInt16(responseCodes.CardReaderOrGetPinTimeoutTE);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "49" && receivedData[21].ToString() == "50" && receivedData[22].ToString() == "56")
            {
                ErrorCode = Convert.ToInt16(responseCodes.TransactionCancelByUserTE);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            
            else if (receivedData[20].ToString() == "49" && receivedData[21].ToString() == "50" && receivedData[22].ToString() == "57")
            {
                // The last branch, matching 49, 50, 57; any status not listed above leaves the
                // plain result.
                ErrorCode = Convert.ToInt16(responseCodes.OtherErrorTE);
                recievedData = setErrorTransactionStatus(ErrorCode);
            }
            // When nothing matched, the caller takes this plain result's error fields and copies
            // them onto the parsed reply.
            return recievedData;
        }
    }
}
