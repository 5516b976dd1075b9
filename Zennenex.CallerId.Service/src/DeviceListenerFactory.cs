using System;
using System.Linq;
using Zennenex.CallerId.Business;
using Zennenex.CallerId.Model;

namespace Zennenex.CallerId.Service
{
    /// <summary>
    /// Picks the listener for the device type this machine's devices have in the caller-id table;
    /// null when the machine has none.
    /// </summary>
    public static class DeviceListenerFactory
    {
        public static BaseDeviceListener CreateDeviceListener(IntPtr serviceHandle, bool isTest)
        {
            var devices = DataService.GetDevices(Environment.MachineName.ToLower());
            var kind = devices.Select(x => x.DeviceType).FirstOrDefault();
            switch (kind)
            {
                case DeviceType.Danjeh:
                case DeviceType.TildaKish:
                case DeviceType.TildaWhite:
                    Logger.DeviceListenerStart(kind);
                    return new BaseDeviceListener(devices, isTest);
                case DeviceType.OjeSegal:
                    Logger.DeviceListenerStart(kind);
                    return new OjeSegalDeviceListener(devices, isTest);
                default:
                    return null;
            }
        }
    }
}
