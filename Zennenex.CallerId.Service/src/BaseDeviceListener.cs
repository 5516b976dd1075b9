using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using Zennenex.CallerId.Business;
using Zennenex.CallerId.Business.DeviceManagers;
using Zennenex.CallerId.Business.Devices;
using Zennenex.CallerId.Business.SqlServer;
using Zennenex.CallerId.Model;

namespace Zennenex.CallerId.Service
{
    /// <summary>
    /// Registers this machine's devices and VoIP accounts, turns each parsed frame into a call-log
    /// change, and on every periodic pass marks missed calls and applies device changes.
    /// </summary>
    public class BaseDeviceListener : IDisposable
    {
        protected readonly bool _isTest;
        protected List<DeviceInfo> _devices;

        public BaseDeviceListener(List<DeviceInfo> devices, bool isTest)
        {
            _isTest = isTest;
            _devices = devices;
            // The handler is attached before any device is registered, so frames raised as soon as
            // a port opens are handled.
            DeviceManager.ControllerBufferCompleted += OnControllerBufferCompleted;
            foreach (var device in devices)
            {
                Logger.DeviceListenerRegisterDevicesStart(device);
                Register(device, false);
            }
            // VoIP is registered only when VoipUserName is set. VoipServerPort must then hold a
            // valid integer, or int.Parse throws out of this constructor.
            var voipUserName = ConfigurationManager.AppSettings["VoipUserName"];
            if (!string.IsNullOrEmpty(voipUserName))
                DeviceManager.RegisterVoipDevice(voipUserName, ConfigurationManager.AppSettings["VoipPassword"],
                    ConfigurationManager.AppSettings["VoipServerAddress"], int.Parse(ConfigurationManager.AppSettings["VoipServerPort"]));
        }

        private void Register(DeviceInfo device, bool isChange)
        {
            DeviceManager.RegisterDeviceResult result;
            try
            {
                // Any exception is caught, so one failing device does not stop the remaining
                // devices from registering.
                result = DeviceManager.RegisterDevice(device, _isTest);
            }
            catch (Exception ex)
            {
                Logger.Exception(ex, isChange ? Logger.ID.DynamicConfig : Logger.ID.StaticConfig);
                device.HasError = true;
                return;
            }
            // Only Denied counts as an error. A duplicate registration leaves HasError false.
            device.HasError = result == DeviceManager.RegisterDeviceResult.Denied;
            switch (result)
            {
                case DeviceManager.RegisterDeviceResult.Ok:
                    if (isChange) Logger.DeviceListenerCheckForChangesInsertOk(device); else Logger.DeviceListenerRegisterDevicesOk(device);
                    break;
                case DeviceManager.RegisterDeviceResult.Denied:
                    if (isChange) Logger.DeviceListenerCheckForChangesInsertDenied(device); else Logger.DeviceListenerRegisterDevicesDenied(device);
                    break;
                default:
                    if (isChange) Logger.DeviceListenerCheckForChangesInsertDuplicate(device); else Logger.DeviceListenerRegisterDevicesDuplicate(device);
                    break;
            }
        }

        private void UnRegister(DeviceInfo device)
        {
            Logger.DeviceListenerCheckForChangesDeleteStart(device);
            if (DeviceManager.UnRegisterDevice(device))
                Logger.DeviceListenerCheckForChangesDeleteSucceed(device);
            else
                Logger.DeviceListenerCheckForChangesDeleteFailed(device);
        }

        /// <summary>
        /// The checks run in a fixed order: parse exception, null result, NA event, then line
        /// range. Only a frame that passes all of them reaches OnCallEvent.
        /// </summary>
        internal void OnControllerBufferCompleted(ControllerBuffer cb)
        {
            Logger.BufferLog(cb);
            ParsedBuffer parsed;
            try
            {
                parsed = cb.Controller.Parse(cb.Buffer);
            }
            catch (Exception ex)
            {
                Logger.DeviceListenerParseError(cb, ex);
                return;
            }
            // A null parse result is dropped without any log entry.
            if (parsed == null)
                return;
            if (parsed.EventKind == CallerIdEventType.NA)
            {
                Logger.BufferParseError(cb);
                return;
            }
            // This check guards the Lines index in OnCallEvent. Lines are zero-based, so with two
            // lines only 0 and 1 pass. The bound is Lines.Length, not DeviceInfo.LineCount.
            if (parsed.LineNumber < 0 || parsed.LineNumber >= cb.Controller.Lines.Length)
            {
                Logger.LineError(parsed, cb);
                return;
            }
            Logger.BufferParseLog(parsed, cb);
            OnCallEvent(cb.Controller, parsed);
        }

        /// <summary>
        /// Ring logs a new incoming call, Answer and End update the line's call, the other events
        /// only move the line's state.
        /// </summary>
        private void OnCallEvent(IDeviceController controller, ParsedBuffer parsed)
        {
            var device = controller.DeviceInfo;
            var lineArgs = new LineEventArgs(device.Id, parsed.LineNumber);
            // The line's current call. It is used in the error entries and passed to OnNewEvent.
            // Ring replaces it with a newly inserted id.
            int callId = controller.Lines[parsed.LineNumber].CallId;
            switch (parsed.EventKind)
            {
                case CallerIdEventType.Ring:
                    // Ring returns early: OnNewIncomingCall takes the place of the OnNewEvent call
                    // at the end.
                    callId = CallOperationDataService.InsertNewIncomingPhoneCall(device.Id, parsed.LineNumber, parsed.PhoneNumber);
                    controller.OnNewIncomingCall(callId, parsed.LineNumber);
                    Logger.CallIncoming(new CallerIdEventArgs(CallerIdInfo.CreateCallerID(callId, device, parsed.LineNumber, parsed.PhoneNumber, null)));
                    return;
                case CallerIdEventType.Answer:
                    // The update is keyed by device and line, not by callId. callId appears only
                    // in the error entry.
                    if (CallOperationDataService.AnswerPhoneCall(device.Id, parsed.LineNumber, null))
                        Logger.CallAnswer(lineArgs);
                    else
                        Logger.CallAnswerError(lineArgs, callId);
                    break;
                case CallerIdEventType.End:
                    if (CallOperationDataService.HangupPhoneCall(device.Id, parsed.LineNumber))
                        Logger.CallFinish(lineArgs);
                    else
                        Logger.CallFinishError(lineArgs, callId);
                    break;
                case CallerIdEventType.Dail:
                    Logger.CallDialed(lineArgs);
                    break;
            }
            // Every event without its own case, such as CID, Onhook or Offhook, also reaches this
            // call with the line's existing callId.
            controller.OnNewEvent(callId, parsed.LineNumber, parsed.EventKind);
        }

        public virtual void DoPeriodicWork()
        {
            // Only controllers with Lines set are visited. Both loops copy their sequence first
            // because OnNewEvent changes line state that the enumeration may read.
            foreach (var controller in DeviceManager.DeviceControllers.Where(x => x.Lines != null).ToList())
            {
                foreach (var line in controller.GetMissedCalls().ToList())
                {
                    if (CallOperationDataService.SetPhoneCallAsMissed(line.CallId))
                        Logger.CallMissed(line.CallId);
                    else
                        Logger.CallMissedError(line.CallId);
                    // The line is reset to NA whether or not the database update succeeded, so a
                    // failed update is not retried on a later pass.
                    controller.OnNewEvent(line.CallId, line.LineNumber, CallerIdEventType.NA);
                }
            }
            // The machine name is lower-cased to match the lower-case ComputerName that DeviceInfo
            // stores.
            CheckForChanges(DataService.GetDevices(Environment.MachineName.ToLower()));
            Logger.PeriodicIntegrityLog(_devices);
        }

        /// <summary>
        /// Devices gone from the table are closed, new ones opened, and a device whose port, type
        /// or line count changed is opened again with its new settings.
        /// </summary>
        private void CheckForChanges(List<DeviceInfo> devices)
        {
            // Removals run before inserts, so a port released by a deleted device is free when a
            // new device asks for it in the same pass.
            foreach (var old in _devices.Where(x => !devices.Any(d => d.Id == x.Id)))
                UnRegister(old);
            foreach (var device in devices)
            {
                var old = _devices.FirstOrDefault(x => x.Id == device.Id);
                if (old == null)
                {
                    Logger.DeviceListenerCheckForChangesInsertStart(device);
                    Register(device, true);
                }
                else if (old.PortName != device.PortName || old.DeviceType != device.DeviceType || old.LineCount != device.LineCount)
                {
                    Logger.DeviceListenerCheckForChangesUpdateStart(device);
                    UnRegister(old);
                    Register(device, true);
                }
                else
                    device.HasError = old.HasError;
            }
            // The next pass compares against these instances.
            _devices = devices;
        }

        public virtual void Dispose()
        {
            // The handler is detached first, so no frame is handled while ports are being closed.
            DeviceManager.ControllerBufferCompleted -= OnControllerBufferCompleted;
            Logger.DeviceListenerDispose(DeviceManager.UnRegisterAllDevices(), DeviceManager.UnRegisterAllVoipDevices());
        }
    }
}
