using Zennenex.CallerId.Business.Devices;

namespace Zennenex.CallerId.Business
{
    /// <summary>
    /// One completed frame from a device controller, handed to DeviceManager.ControllerBufferCompleted.
    /// </summary>
    public class ControllerBuffer
    {
        public IDeviceController Controller { get; set; }
        public ICidrMessage Buffer { get; set; }
    }
}
