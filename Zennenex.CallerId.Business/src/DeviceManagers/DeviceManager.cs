/*
 * Keeps a static registry of hardware caller-ID controllers keyed by port name. It funnels each
 * controller's completed buffers into one shared ControllerBufferCompleted callback. VoIP accounts
 * go to the VoipDeviceController singleton instead. Registration creates the controller through
 * the factory, wires its callback, stores it and then opens it.
 */
using Zennenex.CallerId.Business.Devices;
using Zennenex.CallerId.Business.SqlServer;
using Zennenex.CallerId.Model;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Zennenex.CallerId.Business.DeviceManagers
{
    public static class DeviceManager
    {
        /// <summary>
        /// The key is DeviceInfo.PortName, so each port can hold only one controller.
        /// </summary>
        private static readonly Dictionary<string, IDeviceController> _deviceControllers = new Dictionary<string, IDeviceController>();

        public static IEnumerable<IDeviceController> DeviceControllers { get { return _deviceControllers.Select(x => x.Value); } }
        public static IDeviceController GetDeviceController(int id)
        {
            // Returns null when no controller has this id. If several match, the first one in
            // dictionary order is returned.
            return DeviceControllers.Any(x => x.DeviceInfo.Id == id) ? DeviceControllers.FirstOrDefault(x => x.DeviceInfo.Id == id) : null;
        }

        /// <summary>
        /// These getters use First(), so each throws InvalidOperationException when no controller
        /// of that type is registered.
        /// </summary>
        public static DanjehDeviceController DanjehTestDeviceController { get { return DeviceControllers.OfType<DanjehDeviceController>().First(); } }
        public static OjeSegalDeviceController OjeSegalTestDeviceController { get { return DeviceControllers.OfType<OjeSegalDeviceController>().First(); } }
        /// <summary>
        /// The setter stores or replaces the controller under its port name. Unlike RegisterDevice,
        /// it does not call Open or wire BufferCompleted.
        /// </summary>
        public static TildaKishDeviceController TildaDeviceController { get { return DeviceControllers.OfType<TildaKishDeviceController>().First(); } set { _deviceControllers[value.DeviceInfo.PortName] = value; } }

        public enum RegisterDeviceResult
        {
            Ok,
            Denied,
            Duplicate
        }

        /// <summary>
        /// Single listener shared by every registered controller. Buffers are dropped while it is
        /// null.
        /// </summary>
        public static Action<ControllerBuffer> ControllerBufferCompleted;
        private static void OnControllerBufferCompleted(ControllerBuffer arg)
        {
            if (ControllerBufferCompleted != null)
                ControllerBufferCompleted(arg);
        }

        public static RegisterDeviceResult RegisterDevice(DeviceInfo device, bool isTest = false)
        {
            try
            {
                if (_deviceControllers.ContainsKey(device.PortName)) return RegisterDeviceResult.Duplicate;

                IDeviceController cntlDevice = DeviceControllerFactory.CreateDeviceController(device, isTest);
                cntlDevice.BufferCompleted = arg => OnControllerBufferCompleted(arg);
                // The controller is stored before Open, so a controller that returns Denied stays
                // registered. A later call for the same port then returns Duplicate.
                _deviceControllers.Add(device.PortName, cntlDevice);
                
                if (cntlDevice.Open()) return RegisterDeviceResult.Ok;

                return RegisterDeviceResult.Denied;
            }
            catch (Exception ex)
            {
                // A null device throws NullReferenceException inside the try. It is rewrapped here
                // with "NULL" in the message.
                throw new Exception("REGISTER ERROR " + (device?.ToString() ?? "NULL") + "\r\n" + ex.Message + "\r\n" + ex.InnerException?.Message);
            }
        }

        public static bool UnRegisterDevice(DeviceInfo device)
        {
            if (!_deviceControllers.ContainsKey(device.PortName)) return false;

            // The entry is removed even if Close fails, and Close's result is returned.
            var res = _deviceControllers[device.PortName].Close();
            _deviceControllers.Remove(device.PortName);
            return res;
        }

        public static int UnRegisterAllDevices()
        {
            int res = 0;
            foreach (var cntlDevice in _deviceControllers)
            {
                // Counts only the controllers that closed successfully, yet every entry is cleared
                // afterwards.
                if (cntlDevice.Value.Close()) res++;
            }
            _deviceControllers.Clear();
            return res;
        }

        public static int UnRegisterAllVoipDevices()
        {
            return VoipDeviceController.Instance.UnregisterAll();
        }

        public static void RegisterVoipDevice(string username, string password, string serverAddress, int port)
        {
            // Comma-separated usernames register several accounts. With "a, b" and "x,y", the
            // comma counts match, giving (a,x) and (b,y). With "a,b" and "p", both accounts get
            // "p". Usernames are trimmed but passwords are not.
            if (username.Contains(','))
            {
                var usernameArr = username.Split(',').Select(x => x.Trim());
                if (password.Count(x => x == ',') == username.Count(x => x == ','))
                {
                    var passwordArr = password.Split(',');
                    for (int i = 0; i < usernameArr.Count(); i++)
                    {
                        VoipDeviceController.Instance.RegisterAccount(VoipDeviceController.GetAccount(usernameArr.ElementAt(i),
                                                                                                      passwordArr.ElementAt(i),
                                                                                                      serverAddress,
                                                                                                      port));
                    }
                }
                else
                {
                    foreach (var item in usernameArr)
                    {
                        VoipDeviceController.Instance.RegisterAccount(VoipDeviceController.GetAccount(item, password, serverAddress, port));
                    }
                }
            }
            else
            {
                VoipDeviceController.Instance.RegisterAccount(VoipDeviceController.GetAccount(username, password, serverAddress, port));
            }
        }
    }
}
