/*
 * Picks the controller class for a device's DeviceType and passes the test flag through. TildaKish
 * and TildaWhite both get TildaKishDeviceController.
 */
using Zennenex.CallerId.Model;
using System;

namespace Zennenex.CallerId.Business.Devices
{
    public static class DeviceControllerFactory
    {

        public static IDeviceController CreateDeviceController(DeviceInfo device, bool isTest = false)
        {
            switch (device.DeviceType)
            {
                case DeviceType.Danjeh:
                    return new DanjehDeviceController(device, isTest);
                case DeviceType.TildaKish:
                    return new TildaKishDeviceController(device, isTest);
                case DeviceType.TildaWhite:
                    return new TildaKishDeviceController(device, isTest);
                case DeviceType.OjeSegal:
                    return new OjeSegalDeviceController(device, isTest);
                default:
                    // Any other DeviceType value, including an undefined integer cast to the enum,
                    // throws instead of returning null.
                    throw new InvalidOperationException("Unknown DeviceType: " + device.DeviceType);
            }
        }
    }
}
