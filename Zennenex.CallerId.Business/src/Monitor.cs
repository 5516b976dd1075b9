/*
 * Acts as the single public entry point, merging ring events from the COM, VoIP and legacy
 * managers into one RingStarted event. Creating this singleton subscribes to all three managers,
 * which also creates them, so every registration made through it reaches a manager that is already
 * wired up. The registration methods only delegate, and rings arrive later through
 * deviceManager_RingStarted.
 */
using System;
using Zennenex.CallerId.Business.DeviceManagers;
using Zennenex.CallerId.Model;

namespace Zennenex.CallerId.Business
{
    public class Monitor
    {
        private static Monitor _instance;
        public static Monitor Instance
        {
            get { if (_instance == null) _instance = new Monitor(); return _instance; }
        }

        public event EventHandler<CallerIdEventArgs> RingStarted;

        private Monitor()
        {
            ComDeviceManager.Instance.RingStarted += deviceManager_RingStarted;
            VoipDeviceManager.Instance.RingStarted += deviceManager_RingStarted;
            LegacySystemDeviceManager.Instance.RingStarted += deviceManager_RingStarted;
        }

        #region Public Methods

        public void RegisterComDevice(DeviceInfo device)
        {
            ComDeviceManager.Instance.RegisterDevice(device);
        }

        public void RegisterVoipDevice(string username, string password, string serverAddress, int port)
        {
            VoipDeviceManager.Instance.RegisterAccount(username, password, serverAddress, port);
        }

        public void RegisterLegacySystem(string path)
        {
            LegacySystemDeviceManager.Instance.RegisterPath(path);
        }

        public void AddCallerIdItemDummy(string lineNumber, string phoneNumber)
        {
            // Builds a synthetic ring. For example, line "2" and phone "555" give the string
            // "L2:555@", and the line number and phone are also passed as the other two values.
            onRingStarted(new CallerIdEventArgs(new CallerIdInfo(string.Format("L{0}:{1}@", lineNumber, phoneNumber), lineNumber, phoneNumber)));
        }

        #endregion Public Methods

        #region Event Management

        private void deviceManager_RingStarted(object sender, CallerIdEventArgs e)
        {
            // Re-raises the event with Monitor as the sender, so subscribers cannot tell which
            // manager the ring came from.
            onRingStarted(e);
        }

        private void onRingStarted(CallerIdEventArgs e)
        {
            // With no subscribers, the ring is dropped.
            if (RingStarted != null)
                RingStarted(this, e);
        }

        #endregion Event Management
    }
}
