/*
 * Drives a caller-ID unit on a serial port at 57600 baud, 8 data bits, no parity and one stop bit.
 * Text arriving on the port's event thread is appended to a string buffer and cut at each '@', and
 * each non-empty segment is raised through BufferCompleted as a DanjehMessage. Parse turns one
 * segment into a ParsedBuffer by keyword matching. OnNewIncomingCall and OnNewEvent record call
 * ids and states in Lines under a lock, and GetMissedCalls reads that state. With isTest set no
 * port is created, so data only enters through AddToBuffer.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using Zennenex.CallerId.Model;
using Zennenex.CallerId.Business;
using Zennenex.CallerId.Business.SqlServer;
using System.Linq;

namespace Zennenex.CallerId.Business.Devices
{
    public class DanjehMessage : ICidrMessage
    {
        public readonly string Data;

        public DanjehMessage(string data)
        {
            Data = data;
        }

        public bool IsEmpty
        {
            get { return string.IsNullOrWhiteSpace(Data); }
        }

        public override string ToString()
        {
            return Data;
        }
    }


    public class DanjehDeviceController : IDeviceController
    {

        /// <summary>
        /// When true, the constructor creates no SerialPort, and Open and Close return true without
        /// touching hardware.
        /// </summary>
        public bool _isTest { get; set; }
        #region Properties
        public DeviceInfo DeviceInfo { get; private set; }
        public CallerIdLine[] Lines { get; private set; }

        readonly object _bufferLock = new object();
        readonly object _linesLock = new object();

        const int _serialPortWaitForClose = 3000;
        SerialPort _serialPort = null;

        /// <summary>
        /// Holds text received but not yet ended by an '@'. It is only read and written inside the
        /// _bufferLock lock.
        /// </summary>
        string _buff = "";
        public Action<ControllerBuffer> BufferCompleted { get; set; }
        #endregion
        #region Public Methods
        /// <summary>
        /// Drops null or empty segments, so a leading '@' or two '@' in a row raise nothing.
        /// </summary>
        void OnBufferCompleted(string msg)
        {
            if (BufferCompleted != null && !string.IsNullOrEmpty(msg))
                BufferCompleted(new ControllerBuffer
                {
                    Controller = this,
                    Buffer = new DanjehMessage(msg)
                });
        }
        public DanjehDeviceController(DeviceInfo device, bool isTest = false)
        {
            _isTest = isTest;
            DeviceInfo = device;
            // Creates one CallerIdLine per device line, indexed from 0. Parse yields indexes on
            // this 0-based scale by subtracting 1 from the device's number.
            Lines = new CallerIdLine[device.LineCount];
            for (int i = 0; i < device.LineCount; i++)
                Lines[i] = new CallerIdLine(i);

            if (!_isTest)
            {
                _serialPort = new SerialPort(DeviceInfo.PortName, 57600, Parity.None, 8, StopBits.One);
                _serialPort.DataReceived += new SerialDataReceivedEventHandler(_serialPort_DataReceived);
                // Port errors are reported on the port's event thread and only written to the console.
                _serialPort.ErrorReceived += (o, e) => { if (Environment.UserInteractive) Console.WriteLine(e.EventType.ToString() + " PORT ERROR REC"); };

            }
        }

        void _serialPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // ReadExisting returns whatever has arrived so far, which can be part of a message or
            // several messages, so AddToBuffer reassembles them.
            string inline = _serialPort.ReadExisting();
            if (Environment.UserInteractive)
            {
                Console.WriteLine(inline);
            }
            AddToBuffer(new DanjehMessage(inline));
        }

        public bool IsOpen
        {
            get
            {
                return _serialPort != null && _serialPort.IsOpen;
            }
        }

        public bool Close()
        {
            if (_isTest)
                return true;
            if (_serialPort != null && _serialPort.IsOpen)
            {
                _serialPort.Close();
                // Blocks the calling thread for three seconds after closing. When the port is
                // absent or already closed, Close returns false without waiting.
                Thread.Sleep(_serialPortWaitForClose);
                return true;
            }
            return false;
        }



        public bool Open()
        {
            if (_isTest)
                return true;
            if (_serialPort != null)
            {
                // An already open port is closed and given the same three-second pause before it
                // is reopened, so Open also works as a restart.
                if (_serialPort.IsOpen)
                {
                    _serialPort.Close();
                    Thread.Sleep(_serialPortWaitForClose);
                }
                if (!_serialPort.IsOpen)
                {
                    _serialPort.Open();
                    return true;
                }
            }
            return false;
        }

        public void AddToBuffer(ICidrMessage message)
        {
            if (!(message is DanjehMessage))
                return;
            lock (_bufferLock)
            {
                // Sometimes random line breaks are entered to the xml data that mess the xml up, and there are no '@' other that the first and last characters so we can remove all of them (USED for TEST)
                _buff += Regex.Replace(((DanjehMessage)message).Data, @"\r\n?|\n", string.Empty).Replace("EEE", "@");

                // Each pass removes the text up to the first '@' and raises it, while text after
                // the last '@' stays in _buff for the next chunk. Example: "a@b@c" raises "a",
                // then "b", and leaves "c". Because "EEE" was turned into '@' above, it splits
                // segments the same way.
                while (_buff.Contains('@'))
                {
                    string[] parts = _buff.Split('@');
                    // First find and call the event for everything else that signals a certain event
                    if (parts.Any())
                    {
                        // Splitting a string that holds '@' always gives at least two parts, so
                        // this rejoins everything after the first '@' as the new buffer.
                        if (parts.Length > 1)
                            _buff = parts.Skip(1).Aggregate((a, b) => a + "@" + b);
                        string first = parts[0].Trim();
                        OnBufferCompleted(first);
                    }
                }
            }
        }

        public ParsedBuffer Parse(ICidrMessage buffer)
        {
            // Any type other than DanjehMessage throws InvalidCastException here. The exact text
            // "Connect" yields null.
            var msg = (DanjehMessage)buffer;
            if (msg.Data == "Connect")
                return null;
            var result = new ParsedBuffer();
            try
            {
                // Text without ':' returns a ParsedBuffer with its fields at their defaults. The
                // keyword tests run in order, so text holding both "HookOn" and "Ring" becomes
                // Answer.
                if (msg.Data.Contains(":"))
                {
                    string[] part = msg.Data.Split(':');
                    if (msg.Data.Contains("HookOn"))
                    {
                        result.EventKind = CallerIdEventType.Answer;
                    }
                    else if (msg.Data.Contains("HookOff"))
                    {
                        /// dialed duration in voip call = ok
                        /// duration not result in pttc
                        /// on pottc dialing message should not be send!!!!
                        if (msg.Data.Contains("Dialed: Duration"))

                        { result.EventKind = CallerIdEventType.End; }
                        else
                        { result.EventKind = CallerIdEventType.Dail; };

                    }
                    else if (msg.Data.Contains("Ring"))
                    {
                        result.EventKind = CallerIdEventType.Miss;
                    }
                    else if (msg.Data.Contains("Dialed"))
                    {
                        result.EventKind = CallerIdEventType.Dail;
                    }
                    else
                    {
                        result.EventKind = CallerIdEventType.Ring;
                        // Any other text is read as an incoming call. The number is the third
                        // ':'-separated part up to its first space, with non-digits stripped.
                        // Fewer than three parts throws, and the catch below turns that into NA.
                        result.PhoneNumber = PhoneNumberHelper.GetStandardPhoneNumber(Regex.Replace(part[2].Split(' ')[0], @"\D", ""));
                    }

                    // The digits of the first part give the device's line number, made 0-based, so
                    // "3" becomes 2. If no digits parse, TryParse leaves 0 and nothing is
                    // subtracted.
                    if (int.TryParse(Regex.Replace(part[0], "\\D", ""), out result.LineNumber))
                        result.LineNumber--;
                }
            }
            catch
            { result.EventKind = CallerIdEventType.NA; }
            return result;

        }




        public void OnNewIncomingCall(int callId, int lineNumber)
        {
            lock (_linesLock)
            {
                // There is no range check, so lineNumber must be a valid index into Lines.
                // Starting a call overwrites any earlier call id on the line.
                Lines[lineNumber].CallId = callId;
                Lines[lineNumber].State = CallerIdEventType.Ring;
                Lines[lineNumber].Time = DateTime.Now;
            }
        }

        public void OnNewEvent(int callId, int lineNumber, CallerIdEventType eventType)
        {
            lock (_linesLock)
            {
                // A positive callId updates the line only while it is still the line's current
                // call, so an event for an older call is ignored. Zero or a negative id updates
                // the line regardless.
                if (callId > 0)
                {
                    if (callId == Lines[lineNumber].CallId)
                    {
                        Lines[lineNumber].State = eventType;
                        Lines[lineNumber].Time = DateTime.Now;
                    }
                }
                else
                {
                    Lines[lineNumber].State = eventType;
                    Lines[lineNumber].Time = DateTime.Now;
                }
            }
        }

        public IEnumerable<CallerIdLine> GetMissedCalls()
        {
            // This is a deferred query that reads Lines and DateTime.Now each time it is
            // enumerated. A line counts once it has stayed in Miss or Ring for more than
            // MISS_TIMEOUT (60) seconds.
            return from line in Lines
                   where (line.State == CallerIdEventType.Miss || line.State == CallerIdEventType.Ring) &&
                          DateTime.Now.Subtract(line.Time).TotalSeconds > Queries.MISS_TIMEOUT
                   select line;
        }

        #endregion
    }
}
