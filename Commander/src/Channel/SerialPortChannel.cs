/*
 * Wraps a SerialPort for the request and response exchange with the POS terminal. Init must run
 * before Open because it sets the port name, speed and timeouts. POSManager then opens the port,
 * calls SendCommand, then GetResponse, and closes the port again. Send errors become -1, and read
 * timeouts or other read errors become an empty array, so callers see no exceptions from those two
 * methods.
 */
using System;
using System.IO.Ports;
using System.Threading;
using System.Runtime.InteropServices;
using TosanProtocol.Utility;

namespace Commander.Channel
{
    [ComVisible(false)]
    public class SerialPortChannel
    {
        SerialPort serialPort;
        private bool isOpen;

        public int TimeOut { get; set; }

        public string Port { get; set; }

        public int BaudRate { get; set; }

        public SerialPortChannel()
        {
            // Framing is fixed at 8 data bits, no parity and one stop bit; the port name, speed
            // and real timeouts come later from Init.
            serialPort = new SerialPort();
            serialPort.Parity = Parity.None;
            serialPort.StopBits = StopBits.One;
            serialPort.DataBits = 8;
            serialPort.ReadBufferSize = 10240;
            serialPort.WriteTimeout = 60000;
        }

        /// <summary>
        /// para is positional: port name, baud rate, timeout in seconds. For example
        /// {"COM3","2400","60"} gives a 60000 ms read and write timeout. A non-numeric baud rate or
        /// timeout throws FormatException from int.Parse.
        /// </summary>
        public void Init(string[] para)
        {
            Port = para[0];
            BaudRate = int.Parse(para[1]);
            TimeOut = int.Parse(para[2]) * 1000;

            serialPort.BaudRate = BaudRate;
            serialPort.ReadTimeout = TimeOut;
            serialPort.WriteTimeout = TimeOut;
            serialPort.PortName = Port;
        }

        public bool Open()
        {
            serialPort.Open();

            IsOpen = true;

            return IsOpen;
        }

        public bool Close()
        {
            serialPort.Close();

            IsOpen = false;

            return IsOpen;
        }

        /// <summary>
        /// Sends the command.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>0: Success</returns>
        public int SendCommand(byte[] command)
        {
            try
            {
                // Stale bytes in both buffers are dropped first, so leftovers from an earlier
                // exchange cannot be taken for the header that GetResponse looks for.
                serialPort.DiscardOutBuffer();
                serialPort.DiscardInBuffer();
                serialPort.Write(command, 0, command.Length);
            }
            catch (Exception)
            {

                // Any write failure, such as a timeout or a closed port, is reported as -1, which
                // POSManager maps to SendDataError.
                return -1;
            }
            return 0;
        }
        /// <summary>
        /// Consumes bytes until the three receive-header bytes arrive in sequence; a mismatch at
        /// any position goes back to comparing the next byte with the first header byte. The loop
        /// only ends on a match or when ReadByte throws TimeoutException after ReadTimeout.
        /// </summary>
        public byte[] GetResponse()
        {
            try
            {
                while (true)
                {
                    if (serialPort.ReadByte() == TLVUtility.DataHeader_Receive[0])
                    {
                        if (serialPort.ReadByte() == TLVUtility.DataHeader_Receive[1])
                        {
                            if (serialPort.ReadByte() == TLVUtility.DataHeader_Receive[2])
                            {
                                // Waits a fixed second so the rest of the frame can arrive, then
                                // takes whatever is buffered at that moment. The header is copied
                                // back in front, so with 40 bytes buffered the result is 43 bytes
                                // and starts with the full header.
                                Thread.Sleep(1000);
                                byte[] temp = new byte[serialPort.BytesToRead + TLVUtility.DataHeader_Receive.Length];

                                serialPort.Read(temp, TLVUtility.DataHeader_Receive.Length, temp.Length - TLVUtility.DataHeader_Receive.Length); 
                                Array.Copy(TLVUtility.DataHeader_Receive, temp, TLVUtility.DataHeader_Receive.Length);
                                return temp;
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                // Timeouts and port errors end here; POSManager treats the empty array as
                // ResponseIsNull.
                return new byte[0];
            }
        }

        public void DiscardOutBuffer()
        {
            serialPort.DiscardOutBuffer();
        }

        public void DiscardInBuffer()
        {
            serialPort.DiscardInBuffer();
        }

        /// <summary>
        /// Reflects only the last Open or Close made through this class, not the port's live state.
        /// </summary>
        public bool IsOpen
        {
            get
            {
                return isOpen;
            }
            set
            {
                isOpen = value;
            }
        }
    }
}
