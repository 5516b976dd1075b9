/*
 * Turns service events into log messages and sends every one through a single private Log method,
 * which also raises TestEventOccured with a timestamped copy. Log picks a sink from state owned
 * elsewhere. In an interactive run it prints to the console unless UseCustomConsole is set;
 * otherwise it writes to the Windows event log under a source that CreateEventLog must register
 * first. Each helper only formats text and picks an event ID from the nested ID enum and an entry
 * type, so the level of every message is decided here. PeriodicIntegrityLog keeps a static flag so
 * that it writes only when the integrity state changes.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Zennenex.CallerId.Business;
using Zennenex.CallerId.Model;

namespace Zennenex.CallerId.Service
{
    public static class Logger
    {
        /// <summary>
        /// Source name under which every event-log entry is written. CreateEventLog registers it in
        /// the log named below.
        /// </summary>
        public const string EVENTLOG_SOURCENAME = "Zennenex CallerId Service";
        public const string EVENTLOG_LOGNAME = "Application";
        /// <summary>
        /// Raised with a null sender for every Log call, whatever sink is chosen, so a subscriber
        /// sees messages even when the console and event log are skipped.
        /// </summary>
        public static event EventHandler<string> TestEventOccured;
        /// <summary>
        /// Only read in an interactive run, where true suppresses console output and leaves
        /// TestEventOccured as the only output.
        /// </summary>
        public static bool UseCustomConsole { get; set; }

        /// <summary>
        /// Null until PeriodicIntegrityLog first runs, then holds the last result it logged. It is
        /// static, so the whole process shares one state.
        /// </summary>
        static bool? _integrityAllOk = null;

        /// <summary>
        /// The time prefix has the form "14:05:09 - " and goes only to event subscribers.
        /// noEventlog matters only outside an interactive run; interactive runs print to the
        /// console regardless of it.
        /// </summary>
        private static void Log(
            string msg,
            ID id = ID.None,
            EventLogEntryType kind = EventLogEntryType.Information,
            bool noEventlog = false)
        {
            TestEventOccured?.Invoke(null, DateTime.Now.TimeOfDay.ToString(@"hh\:mm\:ss") + " - " + msg);
            if (ZennenexCallerIdService.IsInteractive)
            {
                if (UseCustomConsole)
                    return;
                else
                    Console.WriteLine(msg);
            }
            else if (!noEventlog)
                EventLog.WriteEntry(EVENTLOG_SOURCENAME, msg, kind, (int)id);
        }

        /// <summary>
        /// Subscribers get the message twice: once raw from this line, and once through Log with a
        /// timestamp and the "===&gt; " prefix.
        /// </summary>
        internal static void TestLog(string message) {
            TestEventOccured?.Invoke(null, message);
            Log("===> " + message);
        }

        /// <summary>
        /// Must run before the first event-log write, because WriteEntry needs the source
        /// registered. Creating a source generally needs administrative rights, and the check makes
        /// repeat calls do nothing.
        /// </summary>
        internal static void CreateEventLog()
        {
            if (!EventLog.SourceExists(EVENTLOG_SOURCENAME))
                EventLog.CreateEventSource(EVENTLOG_SOURCENAME, EVENTLOG_LOGNAME);
        }

        /// <summary>
        /// The version comes from the running assembly. Arguments are joined with ", ", so { "test"
        /// } yields "... is starting... test", while null or empty arguments add nothing after the
        /// ellipsis.
        /// </summary>
        internal static void ServiceStarting(string[] args)
        {
            var ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            Log("Zennenex CallerId Service " + ver + " is starting... " + (args == null || !args.Any() ? string.Empty : string.Join(", ", args)), ID.Version);
        }

        internal static void ServiceStarted()
        {
            Log("Zennenex CallerId Service is started.", ID.Service);
        }

        internal static void ServiceStopping()
        {
            Log("Zennenex CallerId Service is stopping...", ID.Service);
        }

        internal static void ServiceStopped()
        {
            Log("Zennenex CallerId Service successfully stopped.", ID.Service);
        }

        /// <summary>
        /// The inner exception's message is appended after two spaces when there is one, or an
        /// empty string when there is none. The two Crash methods below follow the same pattern.
        /// </summary>
        internal static void ServiceStartCrash(Exception ex)
        {
            Log("ERROR - Zennenex CallerId Service crashed (starting): + " + ex.Message + "  " + (ex.InnerException == null ? string.Empty : ex.InnerException.Message), ID.Service, EventLogEntryType.Error);
        }
        internal static void ServiceStopCrash(Exception ex)
        {
            Log("ERROR - Zennenex CallerId Service crashed (stopping): + " + ex.Message + "  " + (ex.InnerException == null ? string.Empty : ex.InnerException.Message), ID.Service, EventLogEntryType.Error);
        }
        internal static void ServiceConfigCrash(Exception ex)
        {
            Log("ERROR - Zennenex CallerId Service crashed (device config): + " + ex.Message + "  " + (ex.InnerException == null ? string.Empty : ex.InnerException.Message), ID.Service, EventLogEntryType.Error);
        }
        /// <summary>
        /// The first entry is the string form of the event args object. The message and the inner
        /// message are added only when ExceptionObject is an Exception, so a non-exception object
        /// produces that single entry.
        /// </summary>
        internal static void UnhandledException(UnhandledExceptionEventArgs e)
        {
            Log(e.ToString(), ID.Service, EventLogEntryType.Error);
            if (e.ExceptionObject is Exception)
            {
                Log((e.ExceptionObject as Exception).Message, ID.Service, EventLogEntryType.Error);
                Log((e.ExceptionObject as Exception).InnerException?.Message, ID.Service, EventLogEntryType.Error);
            }
        }
        /// <summary>
        /// Writes two entries under the same ID when an inner exception exists, one for each
        /// message. Otherwise it writes one entry.
        /// </summary>
        internal static void Exception(Exception e, ID id)
        {
            Log(e.Message, id, EventLogEntryType.Error);
            if (e.InnerException != null)
                Log(e.InnerException.Message, id, EventLogEntryType.Error);
        }


        /// <summary>
        /// Maps the configured device type to its startup message. Any value not listed falls to
        /// the default branch and is logged as an error.
        /// </summary>
        internal static void DeviceListenerStart(DeviceType kind)
        {
            switch (kind)
            {
                case DeviceType.Danjeh:
                    DeviceListenerStartDanjeh();
                    break;
                case DeviceType.TildaKish:
                    DeviceListenerStartTilda();
                    break;
                case DeviceType.OjeSegal:
                    DeviceListenerStartOjUsb();
                    break;
                default: // config no device
                    DeviceListenerStartNoType();
                    break;
            }
        }
        internal static void DeviceListenerStartNoType()
        {
            Log("Startup -> no CallerId device type defined on machine " + Environment.MachineName, ID.StaticConfig, EventLogEntryType.Error);
        }
        private static void DeviceListenerStartOjUsb() {
            Log("Startup -> listen to OjeSegal USB on machine " + Environment.MachineName, ID.StaticConfig, EventLogEntryType.SuccessAudit);
        }
        private static void DeviceListenerStartTilda()
        {
            Log("Startup -> listen to TildaKish USB HID on machine " + Environment.MachineName, ID.StaticConfig, EventLogEntryType.SuccessAudit);
        }
        private static void DeviceListenerStartDanjeh()
        {
            Log("Startup -> listen to Danjeh COM devices on machine " + Environment.MachineName, ID.StaticConfig, EventLogEntryType.SuccessAudit);
        }

        /// <summary>
        /// For example, (3, 0) logs "End -&gt; 3 serial ports and 0 VOIP accounts freed".
        /// </summary>
        internal static void DeviceListenerDispose(int serialPorts, int VoIPs)
        {
            Log(string.Format("End -> {0} serial ports and {1} VOIP accounts freed", serialPorts, VoIPs), ID.StaticConfig, EventLogEntryType.SuccessAudit);
        }

        internal static void DeviceListenerDisposeOj(bool freed)
        {
            // The freed flag picks both the wording and the level: SuccessAudit when freed,
            // Warning when not.
            Log("End -> POS_CIDR " + (freed ? "freed" : "not freed"), ID.StaticConfig, freed ? EventLogEntryType.SuccessAudit : EventLogEntryType.Warning);
        }

        /// <summary>
        /// The four startup registration helpers use the StaticConfig ID. Their CheckForChanges
        /// counterparts below use DynamicConfig, which separates startup registration from changes
        /// made while the service is running.
        /// </summary>
        internal static void DeviceListenerRegisterDevicesStart(DeviceInfo device)
        {
            Log(string.Format("Startup -> registering device Id:{0} {1}", device.Id, device.ToString()), ID.StaticConfig);
        }
        internal static void DeviceListenerRegisterDevicesOk(DeviceInfo device)
        {
            Log(string.Format("Startup -> registered {0} for deviceId:{1}", device.PortName, device.Id), ID.StaticConfig, EventLogEntryType.SuccessAudit);
        }
        internal static void DeviceListenerRegisterDevicesDenied(DeviceInfo device)
        {
            Log(string.Format("Startup -> Could NOT Open Serial Port {0} for deviceId:{1}", device.PortName, device.Id), ID.StaticConfig, EventLogEntryType.Error);
        }
        internal static void DeviceListenerRegisterDevicesDuplicate(DeviceInfo device)
        {
            Log(string.Format("Startup -> Device at Serial Port {0} already exists for deviceId:{1}", device.PortName, device.Id), ID.StaticConfig, EventLogEntryType.Warning);
        }
        internal static void DeviceListenerParseError(ControllerBuffer cb, Exception ex)
        {
            Log(string.Format("PARSE -> Error parsing {0} for device {1} {2}, exception: {3} {4}", cb.Buffer, cb.Controller.DeviceInfo.Id, cb.Controller.DeviceInfo.ToString(), ex.Message, ex.InnerException != null ? ex.InnerException.Message : string.Empty), ID.Data, EventLogEntryType.Error);
        }

        internal static void DeviceListenerCheckForChangesDeleteStart(DeviceInfo device)
        {
            Log("Delete -> closing serial port " + device.PortName, ID.DynamicConfig);
        }
        internal static void DeviceListenerCheckForChangesDeleteSucceed(DeviceInfo device)
        {
            Log("Delete -> serial port " + device.PortName + " is closed", ID.DynamicConfig, EventLogEntryType.SuccessAudit);
        }
        internal static void DeviceListenerCheckForChangesDeleteFailed(DeviceInfo device)
        {
            Log("DELETE -> serial port " + device.PortName + " was already closed", ID.DynamicConfig, EventLogEntryType.Error);
        }
        internal static void DeviceListenerCheckForChangesInsertStart(DeviceInfo device)
        {
            Log("Insert -> registering serial port " + device.PortName, ID.DynamicConfig);
        }
        internal static void DeviceListenerCheckForChangesInsertOk(DeviceInfo device)
        {
            Log(string.Format("Insert -> registered {0} for deviceId:{1}", device.PortName, device.Id), ID.DynamicConfig, EventLogEntryType.SuccessAudit);
        }
        internal static void DeviceListenerCheckForChangesInsertDenied(DeviceInfo device)
        {
            Log(string.Format("Insert -> Could NOT Open Serial Port {0} for deviceId:{1}", device.PortName, device.Id), ID.DynamicConfig, EventLogEntryType.Error);
        }
        internal static void DeviceListenerCheckForChangesInsertDuplicate(DeviceInfo device)
        {
            Log(string.Format("Insert -> Device at Serial Port {0} already exists for deviceId:{1}", device.PortName, device.Id), ID.DynamicConfig, EventLogEntryType.Warning);
        }
        internal static void DeviceListenerCheckForChangesUpdateStart(DeviceInfo device)
        {
            Log(string.Format("Update -> re-registering device {0} on serial port {1}", device.Id, device.PortName), ID.DynamicConfig);
        }

        /// <summary>
        /// Each device becomes "Id:{id} {text}" and the parts are joined with "; ". An empty
        /// sequence leaves the list blank.
        /// </summary>
        internal static void TildaRegisterationStarted(IEnumerable<DeviceInfo> devices)
        {
            var deviceList = string.Join("; ", devices.Select(x => string.Format("Id:{0} {1}", x.Id, x.ToString())));
            Log("Start -> Searching for these Tilda devices (and maybe more) to register: " + deviceList, ID.StaticConfig);
        }

        /// <summary>
        /// A count of zero is an error. Otherwise the level is Information only when both counts
        /// match, so (2, 3) logs a Warning.
        /// </summary>
        internal static void TildaKishHIDFound(int hidCount, int dbCount)
        {
            if (hidCount == 0)
                Log(string.Format("Start -> ERROR: No Tilda Kish devices is connected, {0} devices found in database", dbCount), ID.DynamicConfig, EventLogEntryType.Error);
            else
                Log(string.Format("Start -> Total of {0} Tilda Kish devices found in HID port, {1} devices found in database", hidCount, dbCount), ID.DynamicConfig, hidCount == dbCount ? EventLogEntryType.Information : EventLogEntryType.Warning);

        }

        /// <summary>
        /// Logged at Warning level even though the add succeeded, like the calibration message
        /// below.
        /// </summary>
        internal static void TildaKishDeviceAddSucceed(int oldId, int newId)
        {
            Log(string.Format("Start -> Tilda  Kish device added to database with API Id:{0} and Db Id:{1}", oldId, newId), ID.DynamicConfig, EventLogEntryType.Warning);
        }
        internal static void TildaKishDeviceAddedFailed(int oldId, Exception ex)
        {
            Log(string.Format("Start -> ERROR: Tilda Kish device adding to database failed with API Id:{0}. {1}\r\n{2}", oldId, ex.Message, ex.InnerException?.Message), ID.DynamicConfig, EventLogEntryType.Error);
        }
        internal static void TildaKishDeviceCalibrated(int oldId, int newId, string msg)
        {
            Log(string.Format("Start -> Tilda Kish device calibration from API Id:{0} to Db Id:{1} with API Message: {2}", oldId, newId, msg), ID.DynamicConfig, EventLogEntryType.Warning);
        }

        internal static void TildaKishHIDNotFound()
        {
            Log("Start -> Tilda Kish devices failed to be found", ID.DynamicConfig, EventLogEntryType.Error);
        }

        internal static void TildaKishConnected(int id)
        {
            Log(string.Format("Update -> Tilda Kish device #{0} connected", id), ID.DynamicConfig);
        }

        internal static void TildaKishDisconnected(int id)
        {
            Log(string.Format("Update -> Tilda Kish device #{0} disconnected", id), ID.DynamicConfig, EventLogEntryType.Warning);
        }

        /// <summary>
        /// Index 0 holds the fallback suffix; indexes 1 to 3 hold the suffixes for those numbers.
        /// </summary>
        private static string[] ordinals = new string[] { "th", "st", "nd", "rd" };

        /// <summary>
        /// Only n from 1 to 3 takes its own suffix; everything else uses ordinals[0]. For example,
        /// 2 becomes "2nd" and 5 becomes "5th".
        /// </summary>
        private static string ConvertToOrdinal(int n)
        {
            return string.Format("{0}{1}", n, (1 <= n && n <= 3) ? ordinals[n] : ordinals[0]);
        }

        internal static void TildaKishRetryConnection(DeviceInfo device, int retryNumber)
        {
            Log(string.Format("Update -> {0} try Tilda Kish device {1} tries to connect to serial port {2}", ConvertToOrdinal(retryNumber), device.Id, device.PortName), ID.DynamicConfig, EventLogEntryType.Warning);
        }

        internal static void TildaKishIdOutOfBounds()
        {
            // The SQL text is only part of the message for an operator to run by hand with the
            // service stopped; nothing here executes it.
            Log("TildaKish Id OutOfBounds. \"DELETE [dbo].[CallerIdDevices] DBCC CHECKIDENT([CallerIdDevices], reseed, 0)\" --stop service, execute this script, start service.", ID.DynamicConfig, EventLogEntryType.Error);
        }

        internal static void OjeSegalGetInfoReturnedNumberOfLines(int lines)
        {
            // A positive count is logged as SuccessAudit. Zero or a negative count is logged as a
            // Warning.
            if (lines > 0)
                Log(string.Format("OjeSegal device has {0} lines (it is finalized)", lines), ID.DebugConfig, EventLogEntryType.SuccessAudit);
            else
                Log("OjeSegal device has no lines (trying to find more)", ID.DebugConfig, EventLogEntryType.Warning);
        }

        /// <summary>
        /// Reads the shared controller list from DeviceManager and compares it with the given
        /// device list.
        /// </summary>
        internal static void PeriodicIntegrityLog(List<DeviceInfo> devices)
        {
            // The Any check is needed because All returns true on an empty sequence; without it,
            // having no controllers would count as all open.
            var allOpen = Business.DeviceManagers.DeviceManager.DeviceControllers.Any() && Business.DeviceManagers.DeviceManager.DeviceControllers.All(x => x.IsOpen);
            var allGood = !devices.Any(x => x.HasError);
            var ctlCount = Business.DeviceManagers.DeviceManager.DeviceControllers.Count();
            var devCount = devices.Count;
            // For example, two open controllers, two devices and no HasError gives true. One
            // closed port, one erroring device or a count mismatch gives false.
            var itemOk = allOpen && allGood && ctlCount == devCount;
            // Writes only on the first call and whenever the result flips, so steady states do not
            // repeat entries every period.
            if (_integrityAllOk != null && _integrityAllOk.Value == itemOk)
                return;
            _integrityAllOk = itemOk;

            // The first number is the total controller count, not the open count. For example, the
            // output is "2 open ports True, 2 registered True" at Information level, or Error
            // level when the check fails.
            Log(string.Format("{0} open ports {1}, {2} registered {3}", ctlCount, allOpen, devCount, allGood), ID.DebugConfig, itemOk ? EventLogEntryType.Information : EventLogEntryType.Error);

        }
        internal static void BufferLog(ControllerBuffer cb)
        {
            // Passing !IsDebugMode keeps buffer dumps out of the event log unless the service runs
            // in debug mode. The other Debug helpers with this argument behave the same way.
            Log(string.Format("BUFFER dev#{0} -> {1}", cb.Controller.DeviceInfo.Id, cb.Buffer), ID.DebugData, EventLogEntryType.Information, !ZennenexCallerIdService.IsDebugMode);
        }
        internal static void LineError(ParsedBuffer parsedBuffer, ControllerBuffer cb)
        {
            // Shows both the controller's actual line array length and the configured LineCount,
            // so a mismatch between them is visible.
            Log(string.Format("PARSE - INVALID LINE NUMBER = {0}, IN BUFFER = {1}, expected {2}|{3}", parsedBuffer.LineNumber, cb.Buffer, cb.Controller.Lines.Length, cb.Controller.DeviceInfo.LineCount), ID.Data, EventLogEntryType.Error);
        }
        internal static void BufferParseLog(ParsedBuffer parsedBuffer, ControllerBuffer cb)
        {
            // A call ID below 1 is printed as "NA".
            Log(string.Format("PARSE - (dev#,line#,call#)::({0},{1},{2}) -> {3}", cb.Controller.DeviceInfo.Id, parsedBuffer.LineNumber, parsedBuffer.CallId < 1 ? "NA" : parsedBuffer.CallId.ToString(), parsedBuffer.EventKind), ID.DebugData, EventLogEntryType.Information, !ZennenexCallerIdService.IsDebugMode);
        }
        internal static void BufferParseError(ControllerBuffer cb)
        {
            Log(string.Format("PARSE ERROR - devId{0} buffer={1}", cb.Controller.DeviceInfo.Id, cb.Buffer), ID.DebugData, EventLogEntryType.Error, !ZennenexCallerIdService.IsDebugMode);
        }
        internal static void CallIncoming(CallerIdEventArgs e)
        {
            Log(string.Format("  RING-STARTED on dev{0} line{1} phone number: {2}", e.Info.Device.Id, e.Info.LineNumber, e.Info.PhoneNumber), ID.DebugEvent, EventLogEntryType.Information, !ZennenexCallerIdService.IsDebugMode);
        }
        internal static void CallAnswer(LineEventArgs e)
        {
            Log(string.Format("  ANSWER on dev{0} line{1}", e.DeviceId, e.Line), ID.DebugEvent, EventLogEntryType.Information, !ZennenexCallerIdService.IsDebugMode);
        }
        /// <summary>
        /// The error variants of answer, hang-up and missed pass no suppression flag, so they reach
        /// the event log even outside debug mode.
        /// </summary>
        internal static void CallAnswerError(LineEventArgs e, int id)
        {
            Log(string.Format("  ANSWER-ERROR call id{0} not found on dev{1} line{2}", id, e.DeviceId, e.Line), ID.DebugEvent, EventLogEntryType.Warning);
        }
        internal static void CallFinish(LineEventArgs e)
        {
            Log(string.Format("  HANG-UP on dev{0} line{1}", e.DeviceId, e.Line), ID.DebugEvent, EventLogEntryType.Information, !ZennenexCallerIdService.IsDebugMode);
        }
        internal static void CallFinishError(LineEventArgs e, int id)
        {
            Log(string.Format("  HANG-UP-ERROR call id{0} not found on dev{1} line{2}", id, e.DeviceId, e.Line), ID.DebugEvent, EventLogEntryType.Warning);
        }
        internal static void CallMissed(int id)
        {
            Log(string.Format("  MISSED call id{0}", id), ID.DebugEvent, EventLogEntryType.Information, !ZennenexCallerIdService.IsDebugMode);
        }
        internal static void CallMissedError(int id)
        {
            Log(string.Format("  MISSED-ERROR call id{0} not found", id), ID.DebugEvent, EventLogEntryType.Warning);
        }
        internal static void CallDialed(LineEventArgs e)
        {
            Log(string.Format("  DIALED on dev{0} line{1}", e.DeviceId, e.Line), ID.DebugEvent, EventLogEntryType.Information, !ZennenexCallerIdService.IsDebugMode);
        }

        /// <summary>
        /// Each value is cast to int and written as the entry's event ID. None writes 0.
        /// </summary>
        public enum ID
        {
            None = 0,
            Service = 1,
            Version = 20,
            StaticConfig = 4,
            DynamicConfig = 5,
            Data = 8,
            DebugConfig = 14,
            DebugData = 18,
            DebugEvent = 19
        }
    }
}
