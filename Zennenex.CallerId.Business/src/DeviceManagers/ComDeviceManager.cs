/*
 * Keeps one controller per serial port name and relays each controller's ring events through the
 * inherited onRingStarted. RegisterDevice builds a controller with BaseComDeviceController's
 * factory, subscribes to its RingStarted, then stores it under the port name.
 */
using System.Collections.Generic;
using Zennenex.CallerId.Model;
using System.IO.Ports;

namespace Zennenex.CallerId.Business.DeviceManagers
{
    internal class ComDeviceManager : BaseDeviceController
    {
        private static ComDeviceManager _instance;
        public static ComDeviceManager Instance
        {
            get { if (_instance == null) _instance = new ComDeviceManager(); return _instance; }
        }

        private Dictionary<string, BaseComDeviceController> _deviceControllers;

        private ComDeviceManager()
        {
            _deviceControllers = new Dictionary<string, BaseComDeviceController>();
        }

        #region Public Methods

        public void RegisterDevice(DeviceInfo device)
        {
            // A port that is already registered is skipped, so a later DeviceInfo for the same
            // port is ignored even if its other settings differ.
            if (_deviceControllers.ContainsKey(device.PortName)) return;

            var newController = BaseComDeviceController.GetDeviceController(device);
            newController.RingStarted += comDeviceController_RingStarted;
            _deviceControllers.Add(device.PortName, newController);
        }

        #endregion Public Methods

        #region Event Management

        private void comDeviceController_RingStarted(object sender, CallerIdEventArgs e)
        {
            onRingStarted(e);
        }

        #endregion Event Management
    }
}
