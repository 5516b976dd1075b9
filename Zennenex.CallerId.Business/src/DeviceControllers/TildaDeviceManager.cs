/*
 * Tilda devices reuse the Danjeh controller unchanged, including its fixed baud rate and parsing.
 */
using Zennenex.CallerId.Model;

namespace Zennenex.CallerId.Business.DeviceControllers
{
    internal class TildaDeviceManager : DanjehDeviceController
    {
        public TildaDeviceManager(DeviceInfo device) : base(device) { }
    }
}
