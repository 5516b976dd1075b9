/*
 * Models caller-ID activity. CallerIdInfo holds a single call as a device reports it, Call and
 * CallWithInvoiceInfo hold stored call records, and CallerIdLine keeps one line's latest event
 * state. DeviceInfo describes the caller-ID unit, and CallerIdInfo.IsVoIP reads its Id to tell
 * device calls from VoIP ones. CallerIdEventArgs wraps a CallerIdInfo for events, while CallStatus
 * and CallerIdEventType give fixed numeric codes to call and line states.
 */
using System;

namespace Zennenex.CallerId.Model
{
    public class CallerIdInfo
    {
        public int Id { get; set; }
        public CallStatus Status { get; set; }
        public DeviceInfo Device { get; set; }
        public string VoipLineName { get; set; }        
        public int LineNumber { get; set; }        
        public string PhoneNumber { get; set; }
        public int? UserId { get; set; }
        public int CallDurationSeconds { get; set; }


        /// <summary>
        /// Private so instances come only from CreateCallerID, Clone or the device constructor below.
        /// </summary>
        private CallerIdInfo()
        { }

        /// <summary>
        /// A call reported by a device manager: the line as the device names it (a number, a SIP
        /// display name or a label) and the caller's number; rawData is the frame it came from.
        /// </summary>
        public CallerIdInfo(string rawData, string line, string phoneNumber)
        {
            int lineNumber;
            if (int.TryParse(line, out lineNumber))
                LineNumber = lineNumber;
            else
                VoipLineName = line;
            PhoneNumber = phoneNumber;
        }

        public static CallerIdInfo CreateCallerID(int callId, DeviceInfo device, int lineNumber, string phoneNumber, int? userId)
        {
            return new CallerIdInfo
            {
                Id = callId,
                Device = device,
                LineNumber = lineNumber,
                PhoneNumber = phoneNumber,
                UserId = userId
            };
        }

        /// <summary>
        /// Copies Id, Device, VoipLineName, LineNumber and PhoneNumber; DeviceInfo is a class, so
        /// the copy shares the same device object as the original.
        /// </summary>
        public CallerIdInfo Clone()
        {
            return new CallerIdInfo()
            {
                Id = this.Id,
                Device = this.Device,
                VoipLineName = this.VoipLineName,
                LineNumber = this.LineNumber,
                PhoneNumber = this.PhoneNumber
            };
        }
        public override string ToString()
        {
            return string.Format("{0}:{1}", this.LineNumber, this.PhoneNumber);
        }
        public bool IsVoIP()
        {
            // Id -1 marks a VoIP source device; a null Device also counts as VoIP, which covers
            // calls built by the rawData constructor.
            return this.Device == null || this.Device.Id == -1;
        }
    }
    public class Call // Data Representation
    {
        public int Id { get; set; }
        public DeviceInfo DeviceInfo { get; set; }
        public int LineNumber { get; set; }
        public string PhoneNumber { get; set; }
        public int CustomerCode { get; set; }
        public string CustomerName { get; set; }
        public DateTime DateTime { get; set; }
        public TimeSpan Duration { get; set; }
        public CallStatus Status { get; set; }
        public int? UserId { get; set; }
        public string UserName { get; set; }
    }
    public class CallWithInvoiceInfo : Call
    {
        public long TotalPrice { get; set; }
        public int InvoiceCount { get; set; }
    }
    public enum CallStatus
    {
        Incoming = 0,
        Answered = 1,
        Finished = 2,
        Missed = 3,
        Outgoing = 4,
        AutoAnswer = 5,
        // The console names a ringing call Ringing and an answered one InProgress.
        Ringing = Incoming,
        InProgress = Answered
    }

    public enum CallerIdEventType
    {
        NA = 0,
        Ring = 1,
        CID = 2,
        Onhook = 3,
        Offhook = 4,
        OutgoingCall = 5,
        System = 6,
        ExplicitMissedCall = 7,
        Answer = 8,
        End = 9,
        Dail = 10,
        Miss = 11,
        Connected = 12
    }

    public class PhoneLineArg
    {
        public DeviceInfo Device { get; set; }
        public int LineNumber { get; set; }

        public PhoneLineArg(DeviceInfo device, int line)
        {
            Device = device;
            LineNumber = line;
        }
    }

    public class CallerIdLine
    {
        public readonly int LineNumber;
        public int CallId;
        public CallerIdEventType State;        
        public DateTime Time;

        public CallerIdLine(int lineNumber)
        {
            LineNumber = lineNumber;
            // -1 means no call is tied to the line yet.
            CallId = -1;
            State = CallerIdEventType.NA;
            // Local time at construction.
            Time = DateTime.Now;
        }
    }

    public class DeviceInfo
    {
        public const string AutoDetectUsbPortName = "USB";
        public int Id { get; private set; }
        public string PortName { get; set; }
        public int LineCount { get; set; }
        public DeviceType DeviceType { get; set; }
        public string ComputerName { get; set; }
        public int LatestVersion { get; set; }
        // SerialPort's own default rate.
        public int BaudRate { get; set; } = 9600;
        public bool HasError { get; set; }

        /// <summary>
        /// Builds a device with Id 0, two lines and this machine's name; upper-casing the port and
        /// lower-casing the computer name keeps their case uniform, and a null port name throws on
        /// ToUpper.
        /// </summary>
        public DeviceInfo(DeviceType type, string portName = AutoDetectUsbPortName)
        {
            Id = 0;
            DeviceType = type;
            this.PortName = portName.ToUpper();
            this.LineCount = 2;
            this.ComputerName = Environment.MachineName.ToLower();
        }

        /// <summary>
        /// Same case rules as above; a null port or computer name throws.
        /// </summary>
        public DeviceInfo(int id, DeviceType type, string portName, int lineCount, string computerName)
        {
            Id = id;
            DeviceType = type;
            this.PortName = portName.ToUpper();
            this.LineCount = lineCount;
            this.ComputerName = computerName.ToLower();
        }

        public override string ToString()
        {
            // Tilda with 2 lines on COM3 on pc1 prints "Tilda 2Line Port:COM3 on pc1".
            return string.Format("{0} {1}Line Port:{2} on {3}", DeviceType, LineCount, PortName, ComputerName);
        }
    }

    public class CallerIdEventArgs : EventArgs
    {
        public CallerIdInfo Info { get; set; }

        public CallerIdEventArgs(CallerIdInfo info)
        {
            this.Info = info;
        }
    }

    public class LineEventArgs
    {
        public int DeviceId
        {
            get;
            set;
        }

        public int Line
        {
            get;
            set;
        }

        public LineEventArgs(int deviceId, int line)
        {
            this.DeviceId = deviceId;
            this.Line = line;
        }
    }

    #region Caller ID common Models

    public enum DeviceType
    {
        /// <summary>
        /// Numbering starts at 1, so the members run 1 to 7 and default(DeviceType), 0, matches
        /// none of them.
        /// </summary>
        Danjeh = 1,
        Tilda,
        OjeSegal,
        ManshorSimin,
        TildaKish,
        TildaWhite,
        Wireless
    }
    #endregion
}
