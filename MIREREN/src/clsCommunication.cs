/*
 * Exposes a COM-visible link to a peer over either a serial port or a TCP connection, with port,
 * baud rate, IP address and IP port stored under a per-user registry key. The constructor writes
 * serial defaults to the registry when no port number is stored, then builds the SerialPort from
 * the stored values. Serial use runs open, then send and receive, then close. TCP use is a
 * request-reply pair: ethernetSendMessage opens a fresh connection and keeps its stream, and
 * ethernetRecieveMessage reads a length-prefixed reply from that stream and closes the connection.
 * The timeout and connection type live in static fields shared by every instance.
 */
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using Microsoft.Win32;
using System;
using System.IO.Ports;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace MIREREN
{
    [ClassInterface(ClassInterfaceType.None)]

    [Guid("9d3ba75f-28a6-4b3e-9361-0947410b5dd5")]

    [ComClass(ClassId, InterfaceId, EventsId)]

    public class clsCommunication : clsCommunication._clsCommunication
    {
        /// <summary>
        /// Dispatch interface for COM clients; the DispId on each member and accessor fixes the
        /// number late-bound callers invoke, so changing a number changes what those callers reach.
        /// </summary>
        [ComVisible(true)]
        [Guid("ba9644b6-ab60-43a1-b046-3fffb5aa3674")]

        public interface _clsCommunication
        {
            [DispId(1)]
            int PortNumber
            {
                [DispId(1)]
                get;
                [DispId(1)]
                set;
            }

            [DispId(2)]
            int BaundRate
            {
                [DispId(2)]
                get;
                [DispId(2)]
                set;
            }

            [DispId(3)]
            int TimeOut
            {
                [DispId(3)]
                get;
                [DispId(3)]
                set;
            }

            [DispId(4)]
            int ConnType
            {
                [DispId(4)]
                get;
                [DispId(4)]
                set;
            }

            [DispId(5)]
            string IPAddress
            {
                [DispId(5)]
                get;
                [DispId(5)]
                set;
            }

            [DispId(6)]
            int IPPort
            {
                [DispId(6)]
                get;
                [DispId(6)]
                set;
            }

            [DispId(7)]
            int ethernetSendMessage(byte[] msg);

            [DispId(8)]
            byte[] ethernetRecieveMessage();

            [DispId(9)]
            void open();

            [DispId(10)]
            void close();

            [DispId(11)]

            void send(byte[] buffer, int len);

            [DispId(12)]
            byte[] receive();
        }

        /// <summary>
        /// ClassId and InterfaceId repeat the Guid attributes on the class and interface, and all
        /// three are passed to the ComClass attribute.
        /// </summary>
        public const string ClassId = "9d3ba75f-28a6-4b3e-9361-0947410b5dd5";

        public const string InterfaceId = "ba9644b6-ab60-43a1-b046-3fffb5aa3674";

        public const string EventsId = "3ae47138-9530-4782-b956-f5ed14d411df";

        public enum connectionType
        {
            COM_USB = 0,
            ETHERNET = 1
        }

        private const string userRoot = "HKEY_CURRENT_USER";

        private const string subkey = "PCPOS_Settings";

        private const string keyName = "HKEY_CURRENT_USER\\PCPOS_Settings";

        private static int _TimeOut;

        /// <summary>
        /// Holds the byte that receive waits for, so comreceive_sub can place it at index 0 of the
        /// message.
        /// </summary>
        private byte firstByte;

        private static int _IPPort;

        private static string _IPAddress;

        private static connectionType _connectionType;

        private TcpClient tc;

        private NetworkStream stm;

        private SerialPort srPort;

        private int port;

        private int buadrate;

        /// <summary>
        /// Replaced on each serial receive by a new array sized to the bytes then waiting.
        /// </summary>
        private byte[] bufOut;

        public clsCommunication()
        {
            // Registry.GetValue returns null when the key is missing and the default -1 when the
            // value is missing; either case writes port 1 and 115200 baud before the port is
            // built.
            if (Conversions.ToBoolean(Operators.OrObject(Operators.CompareObjectEqual(Registry.GetValue(keyName, "PortNumber", -1), null, TextCompare: false), Operators.CompareObjectEqual(Registry.GetValue(keyName, "PortNumber", -1), -1, TextCompare: false))))
            {
                COMSetting();
            }

            // The port name comes from the stored number, e.g. 3 gives COM3, with 8 data bits, no
            // parity and one stop bit; the port is not opened here.
            srPort = new SerialPort("COM" + Registry.GetValue(keyName, "PortNumber", 1).ToString(), Conversions.ToInteger(Registry.GetValue(keyName, "BuadRate", 115200).ToString()), Parity.None, 8, StopBits.One);
            tc = new TcpClient();
        }

        public int PortNumber
        {
            get
            {
                // Reads the registry on every call; the setter stores a string and COMSetting an
                // integer, and Conversions.ToInteger accepts both.
                return Conversions.ToInteger(Registry.GetValue(keyName, "PortNumber", 1));
            }
            set
            {
                // A new number only affects SerialPort objects built afterwards, since the
                // constructor reads it once.
                Registry.SetValue(keyName, "PortNumber", value.ToString());
            }
        }


        public int BaundRate
        {
            get
            {
                return Conversions.ToInteger(Registry.GetValue(keyName, "BuadRate", 1));
            }
            set
            {
                Registry.SetValue(keyName, "BuadRate", value.ToString());
            }
        }


        public int TimeOut
        {
            get
            {
                // Seconds, kept only in a static field, so a value set through one instance
                // applies to all and is not persisted.
                return _TimeOut;
            }
            set
            {
                _TimeOut = value;
            }
        }

        public int ConnType
        {
            get
            {
                return (int)_connectionType;
            }
            set
            {
                // The int is cast to connectionType without a range check, so values other than 0
                // and 1 are kept as they are.
                _connectionType = (connectionType)value;
            }
        }

        public string IPAddress
        {
            get
            {
                _IPAddress = Registry.GetValue(keyName, "IPAddress", "0.0.0.0").ToString();
                return _IPAddress;
            }
            set
            {
                _IPAddress = value;
                Registry.SetValue(keyName, "IPAddress", _IPAddress.ToString());
            }
        }

        public int IPPort
        {
            get
            {
                // Falls back to 1 when no port is stored; a non-numeric stored string makes
                // Convert.ToInt32 throw.
                _IPPort = Convert.ToInt32(Registry.GetValue(keyName, "IPPort", 1).ToString());
                return _IPPort;
            }
            set
            {
                _IPPort = value;
                Registry.SetValue(keyName, "IPPort", _IPPort.ToString());
            }
        }

        public static void COMSetting()
        {
            Registry.SetValue(keyName, "PortNumber", 1);
            Registry.SetValue(keyName, "BuadRate", 115200);
        }

        public int ethernetSendMessage(byte[] msg)
        {
            try
            {
                // Each send replaces tc with a new client connected to the address and port read
                // fresh from the registry; stm is the stream ethernetRecieveMessage reads, so a
                // receive must follow a successful send.
                tc = new TcpClient();
                tc.Connect(IPAddress, IPPort);
                if (tc.Connected)
                {
                    stm = tc.GetStream();
                    // TimeOut is in seconds, e.g. 5 gives a 5000 ms read timeout; zero or less
                    // keeps the stream's default. The checked block throws on overflow, and the
                    // catch below turns that into -2.
                    if (TimeOut > 0)
                    {
                        stm.ReadTimeout = checked(TimeOut * 1000);
                    }
                    stm.Write(msg, 0, msg.Length);
                    // Returns 0 when written, -1 when not connected, and -2 on any exception,
                    // after closing the client.
                    return 0;
                }
                return -1;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                tc.Close();
                ProjectData.ClearProjectError();
                return -2;
            }
        }

        public byte[] ethernetRecieveMessage()
        {
            // The buffer has one spare slot, and at most 512 bytes are read.
            byte[] received = new byte[512 + 1];
            byte[] payload = new byte[0];
            ASCIIEncoding ascii = new ASCIIEncoding();
            try
            {
                int total = 0;
                int got;
                do
                {
                    // Reads until the 3-byte ASCII length header has arrived or the peer stops
                    // sending, where Read returns 0.
                    got = stm.Read(received, total, 512 - total);
                    total += got;
                }
                while (got > 0 && total < 3);
                checked
                {
                    // The header is parsed as a decimal count, e.g. the reply 005HELLO gives 5; a
                    // non-numeric header throws, and the empty payload is returned after closing.
                    int payloadLength = int.Parse(ascii.GetString(received, 0, 3));
                    // Sized one larger than the count, so 005HELLO yields six bytes ending in a
                    // zero.
                    payload = new byte[payloadLength + 1];
                    // Keeps reading until header plus payload have arrived, capped at 512 bytes in
                    // total.
                    while (got > 0 && total < Math.Min(payloadLength + 3, 512))
                    {
                        got = stm.Read(received, total, 512 - total);
                        total += got;
                    }
                    int lastIndex = payloadLength + 3 - 1;
                    // Copies indices 3 through payloadLength+2, e.g. 3 to 7 for HELLO.
                    for (int i = 3; i <= lastIndex; i++)
                    {
                        payload[i - 3] = received[i];
                    }
                }
                // The connection is closed after every reply, on success or failure, so the next
                // exchange starts again with ethernetSendMessage.
                tc.Close();
                return payload;
            }
            catch (Exception ex)
            {
                ProjectData.SetProjectError(ex);
                tc.Close();
                ProjectData.ClearProjectError();
                return payload;
            }
        }

        public void open()
        {
            int readTimeout = 0;
            checked
            {
                // Buffer sizes are set before Open because SerialPort rejects changes to them
                // while the port is open.
                srPort.WriteBufferSize = 4096;
                srPort.ReadBufferSize = 2048;
                // Seconds become milliseconds, e.g. 2 gives 2000; zero or negative values pass
                // unchanged, and -1 is SerialPort.InfiniteTimeout.
                if (_TimeOut > 0)
                {
                    readTimeout = _TimeOut * 1000;
                }
                else
                {
                    readTimeout = _TimeOut;
                }

                srPort.ReadTimeout = readTimeout;
                srPort.Open();
            }
        }

        public void close()
        {
            srPort.Close();
        }

        public void send(byte[] buffer, int len)
        {
            // Writes the first len bytes of buffer; the port must already be open.
            srPort.Write(buffer, 0, len);
        }

        private byte[] comreceive_sub()
        {
            checked
            {
                // Reads only the bytes already waiting after firstByte, e.g. 7 waiting gives an
                // 8-byte array; bytes arriving later are left for the next read.
                int length = srPort.BytesToRead + 1;
                bufOut = new byte[length - 1 + 1];
                bufOut[0] = firstByte;
                int lastIndex = length - 1;
                for (int i = 1; i <= lastIndex; i++)
                {
                    bufOut[i] = (byte)srPort.ReadByte();
                }

                return bufOut;
            }
        }

        public byte[] receive()
        {
            checked
            {
                do
                {
                    // ReadByte blocks until a byte arrives or the timeout set by open expires,
                    // which throws TimeoutException to the caller.
                    firstByte = (byte)srPort.ReadByte();
                }
                while (firstByte < 0);

                // After the first byte arrives, the call waits 500 ms and then drains the
                // remaining bytes into bufOut, which holds the message with firstByte at index 0.
                Thread.Sleep(500);
                return comreceive_sub();
            }
        }

        /// <summary>
        /// Schedules one TimerProc call after dueTime milliseconds; a period of 0 keeps the timer
        /// from repeating.
        /// </summary>
        private void StartTimer(int dueTime)
        {
            Timer timer = new Timer(TimerProc);
            timer.Change(dueTime, 0);
        }

        /// <summary>
        /// Casts state to Timer and disposes it, then drains the waiting serial bytes into bufOut.
        /// </summary>
        private void TimerProc(object state)
        {
            ((Timer)state).Dispose();
            comreceive_sub();
        }
    }
}
