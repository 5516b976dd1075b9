/*
 * Keeps one LegacySystemController per path and relays each controller's ring events through the
 * inherited onRingStarted. RegisterPath creates the controller and subscribes to it before storing
 * it, and nothing here ever removes a controller, so each one lives as long as the singleton.
 */
using Zennenex.CallerId.Business.DeviceControllers;
using Zennenex.CallerId.Model;
using System.Collections.Generic;

namespace Zennenex.CallerId.Business.DeviceManagers
{
    class LegacySystemDeviceManager : BaseDeviceController
    {
        private static LegacySystemDeviceManager _instance;
        public static LegacySystemDeviceManager Instance
        {
            get { if (_instance == null) _instance = new LegacySystemDeviceManager(); return _instance; }
        }

        private Dictionary<string, LegacySystemController> _controllers;

        private LegacySystemDeviceManager()
        {
            _controllers = new Dictionary<string, LegacySystemController>();
        }

        #region Public Methods

        public void RegisterPath(string path)
        {
            // The dictionary uses its default exact string key match, so the same location written
            // differently, with other casing or a trailing separator, gets a second controller.
            if (_controllers.ContainsKey(path)) return;

            LegacySystemController newController = new LegacySystemController(path);
            newController.RingStarted += controller_RingStarted;
            _controllers.Add(path, newController);
        }

        #endregion Public Methods

        #region Event Management

        private void controller_RingStarted(object sender, CallerIdEventArgs e)
        {
            onRingStarted(e);
        }

        #endregion Event Management
    }
}
