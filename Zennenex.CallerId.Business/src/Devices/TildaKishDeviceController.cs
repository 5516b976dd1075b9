/*
 * Controller whose device needs no connection: Open, Close and IsOpen simply report success. It
 * keeps one CallerIdLine per configured line, updates their state under a lock, and forwards each
 * non-empty message at once as a completed buffer. Parse converts a message's one-based line
 * number and promotes repeated rings to Connected.
 */
using Zennenex.CallerId.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.CallerId.Business.Devices
{
    public class TildaKishDeviceController : IDeviceController
    {
        public Action<ControllerBuffer> BufferCompleted { get; set; }

        private void OnBufferCompleted(TildaKishMessage msg)
        {
            if (BufferCompleted != null && !msg.IsEmpty)
                BufferCompleted(new ControllerBuffer() { Controller = this, Buffer = msg });
        }

        public TildaKishDeviceController(DeviceInfo device, bool isTest = false)
        {
            _isTest = isTest;

            DeviceInfo = device;
            // Lines are zero-based, with indexes 0 to LineCount-1. The lineNumber arguments below
            // index this array directly.
            Lines = new CallerIdLine[device.LineCount];

            for (int i = 0; i < device.LineCount; i++)
                Lines[i] = new CallerIdLine(i);
        }

        public DeviceInfo DeviceInfo { get; private set; }
        public CallerIdLine[] Lines { get; private set; }

        public bool _isTest { get; set; }

        public bool IsOpen
        {
            get { return true; }
        }

        private readonly object _linesLock = new object();

        public bool Open()
        {
            return true;
        }

        public bool Close()
        {
            return true;
        }

        public IEnumerable<CallerIdLine> GetMissedCalls()
        {
            // A line counts as missed when it has stayed in Ring or Connected for more than 60
            // seconds since its last update.
            return Lines.Where(line => (line.State == CallerIdEventType.Ring || line.State == CallerIdEventType.Connected) && DateTime.Now.Subtract(line.Time).TotalSeconds > 60);
        }

        public void OnNewEvent(int callId, int lineNumber, CallerIdEventType eventType)
        {
            lock (_linesLock)
            {
                // A positive callId updates the line only if it matches the stored call. A zero or
                // negative callId updates the line unconditionally.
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
                // Non-positive ids leave the previous CallId in place, while the state still
                // resets to Ring.
                if (callId > 0)
                    Lines[lineNumber].CallId = callId;

                Lines[lineNumber].State = CallerIdEventType.Ring;
                Lines[lineNumber].Time = DateTime.Now;
            }
        }

        public void AddToBuffer(ICidrMessage message)
        {
            // Throws InvalidCastException for any other message type.
            var msg = (TildaKishMessage)message;

            OnBufferCompleted(msg);
        }

        public ParsedBuffer Parse(ICidrMessage buffer)
        {
            var msg = (TildaKishMessage)buffer;

            var line = Lines[msg.LineHRN - 1];

            var res = new ParsedBuffer()
            {
                LineNumber = msg.LineHRN - 1,
                PhoneNumber = PhoneNumberHelper.GetStandardPhoneNumber(msg.PhoneNumber),
                CallId = line.CallId
            };

            // A Ring on a line already ringing or connected is reported as Connected, not as a new
            // ring.
            if (msg.EventType == CallerIdEventType.Ring && (line.State == CallerIdEventType.Ring || line.State == CallerIdEventType.Connected))
                res.EventKind = CallerIdEventType.Connected;
            else
                res.EventKind = msg.EventType;

            return res;
        }
    }
}
