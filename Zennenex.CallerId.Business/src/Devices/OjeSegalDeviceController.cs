/*
 * Wraps the CIDR interface. Open registers OnBufferCompleted as the event callback, and each
 * callback's line number and text are raised at once through BufferCompleted as an
 * OjeSegalMessage, with no buffering. TryHook asks the library how many lines the unit has, and
 * only then builds Lines and marks the unit validated, so the line-state methods need it to have
 * succeeded first. Parse maps the first character of a message to an event kind. OnNewIncomingCall
 * and OnNewEvent track call state per line under a lock, and GetMissedCalls reads that state.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Zennenex.CallerId.Model;
using Zennenex.CallerId.Business;
using Zennenex.CallerId.Business.SqlServer;
using System.Collections;
using System.Windows;
using Zennenex.CallerId.Business.DeviceManagers;
namespace Zennenex.CallerId.Business.Devices
{
    public class OjeSegalMessage : ICidrMessage
    {
        public readonly string Msg;
        public readonly int LineHRN;
        public OjeSegalMessage(int lineHrn, string msg)
        {
            LineHRN = lineHrn;
            Msg = msg;
        }

        public bool IsEmpty
        {
            get { return string.IsNullOrWhiteSpace(Msg); }
        }
        public override string ToString()
        {
            return string.Format("L{0}:{1}", LineHRN, Msg);
        }
    }


    public class OjeSegalDeviceController : IDeviceController
    {
        public bool _isTest { get; set; }
        private bool _isUsbValidated = false;


        string dllInfo;
        int lines;
        /// <summary>
        /// Static, so the delegate handed to the library stays reachable after Open returns. It is
        /// shared by every instance, so each Open replaces it.
        /// </summary>
        static CIDR.Callback callback_pin;

        #region Properties
        public DeviceInfo DeviceInfo { get; private set; }
        public CallerIdLine[] Lines { get; private set; }
        readonly object _linesLock = new object();
        #endregion
        public Action<ControllerBuffer> BufferCompleted { get; set; }
        #region Public Methods
        void OnBufferCompleted(int line,string msg)
        {
            if (BufferCompleted != null && !string.IsNullOrEmpty(msg))
                BufferCompleted(new ControllerBuffer
                                    {
                                        Controller = this,
                                        Buffer = new OjeSegalMessage(line,msg)
                                    });
        }
        public OjeSegalDeviceController(DeviceInfo device, bool isTest = false)
        {
            _isTest = isTest;
            DeviceInfo = device;
            _isUsbValidated = false;
        }

        /// <summary>
        /// Returns null if already validated, 0 when the library reports no lines, and otherwise
        /// the line count. On 0 the unit stays unvalidated, so a later call retries. Throws when
        /// CIDR_GetInfo fails. On success it replaces Lines and overwrites DeviceInfo.LineCount.
        /// </summary>
        public Nullable<int> TryHook()
        {
            if (_isUsbValidated)
                return null;
            if (!CIDR.CIDR_GetInfo(out dllInfo, out lines))
                throw new Exception("Error POS_CIDR.dll not found");
            if (lines == 0)
            {
                _isUsbValidated = false;
                return 0;
            }
            _isUsbValidated = true;
            DeviceInfo.LineCount = lines;
            Lines = new CallerIdLine[lines];
            for (int i = 0; i < lines; i++)
                Lines[i] = new CallerIdLine(i);
            return lines;
        }
        public bool IsOpen
        {
            get
            {

                // Outside test mode this reflects only TryHook's validation. Open does not change
                // it, and Close clears it.
                if (_isTest)
                    return true;
                return _isUsbValidated;
            }
        }
        public bool Open()
        {
            // The callback is registered even when CIDR_GetInfo fails, and that result only
            // decides the return value.
            bool status = CIDR.CIDR_GetInfo(out dllInfo, out lines);
            callback_pin = new CIDR.Callback(OnBufferCompleted);
            GC.KeepAlive(callback_pin);
            CIDR.CIDR_RegisterEvent(callback_pin, 16389);
            if (!status)
                return false;
            return true;
        }

        public bool Close()
        {
            // Only clears validation. The registered callback is left in place.
            _isUsbValidated = false;
            return true;
        }
        #endregion

        public IEnumerable<CallerIdLine> GetMissedCalls()
        {
            // Lines stays null until TryHook succeeds, so enumerating this earlier throws.
            return from line in Lines
                   where (line.State == CallerIdEventType.Miss || line.State == CallerIdEventType.Ring) &&
                          DateTime.Now.Subtract(line.Time).TotalSeconds > Queries.MISS_TIMEOUT
                   select line;
        }
        public void OnNewEvent(int callId, int lineNumber, CallerIdEventType eventType)
        {
            lock (_linesLock)
            {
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

        public void OnNewIncomingCall(int callId, int lineNumber)
        {
            lock (_linesLock)
            {
                Lines[lineNumber].CallId = callId;
                Lines[lineNumber].State = CallerIdEventType.Ring;
                Lines[lineNumber].Time = DateTime.Now;
            }

        }


        public void AddToBuffer(ICidrMessage message)
        {
            // Passes the message straight to BufferCompleted. The cast throws InvalidCastException
            // for other message types.
            var ojeSegalMessage = (OjeSegalMessage)message;
            OnBufferCompleted(ojeSegalMessage.LineHRN,ojeSegalMessage.Msg);
        }

        public ParsedBuffer Parse(ICidrMessage buffer)
        {
            var msg = (OjeSegalMessage)buffer;
            // LineHRN is 1-based, so 0 is rejected and 3 becomes index 2. Msg must be non-empty,
            // since its first character picks the event.
            if (msg.LineHRN == 0)
                return null; //invalid line num
            int lineNum = msg.LineHRN - 1;
            int commaPos;
            ParsedBuffer retval = new ParsedBuffer { LineNumber = lineNum };
            switch (msg.Msg[0])
            {
                case 'Q':
                    retval.EventKind = CallerIdEventType.Offhook;
                    break;
                case 'X':
                    retval.EventKind = CallerIdEventType.Offhook;
                    break;
                case 'F':
                    retval.EventKind = CallerIdEventType.Answer;
                    break;
                case 'N':
                    retval.EventKind = CallerIdEventType.End;
                    // 'N' text holds a number between the leading 'N' and the first 'D', so
                    // "N12D..." reads 12. With no 'D', Substring throws, and nothing here catches
                    // it.
                    int dIndex = msg.Msg.IndexOf("D");
                    int callId = Convert.ToInt32(msg.Msg.Substring(1, dIndex - 1));
                    string reason = msg.Msg.Substring(dIndex + 1);
                    break;
                case 'C':
                    retval.EventKind = CallerIdEventType.Ring;
                    // 'C' text holds the number between the 'C' and the first comma, so "C123,x"
                    // gives "123". A missing comma makes Substring throw.
                    commaPos = msg.Msg.IndexOf(",");
                    retval.PhoneNumber = PhoneNumberHelper.GetStandardPhoneNumber(msg.Msg.Substring(1, commaPos - 1));
                    break;
                case 'R':
                    retval.EventKind = CallerIdEventType.Miss;
                    break;
                case 'D':
                    retval.EventKind = CallerIdEventType.Offhook;
                    break;
                // 'E', 'O', 'P' and any unlisted character leave EventKind unset, returning only
                // the line number.
                case 'E':
                    break;
                case 'O':
                    break;
                case 'P':
                    break;
            }
            return retval;
        }
    }
}
