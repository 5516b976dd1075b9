/*
 * Fallback controller for unrecognized device types: it opens the serial port like the others but
 * ignores all incoming data.
 */
using Zennenex.CallerId.Model;

namespace Zennenex.CallerId.Business.DeviceControllers
{
    internal class DummyDeviceController : BaseComDeviceController
    {
        public DummyDeviceController(DeviceInfo device) : base(device) { }

        protected override void dataRecieved(System.IO.Ports.SerialDataReceivedEventArgs e)
        {
        }
    }
}
