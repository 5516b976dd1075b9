using System.Collections.Generic;
using System.Linq;
using Zennenex.CallerId.Business.DeviceManagers;
using Zennenex.CallerId.Business.Devices;
using Zennenex.CallerId.Model;

namespace Zennenex.CallerId.Service
{
    /// <summary>
    /// The OjeSegal USB device reports its lines through POS_CIDR only once it is hooked, so each
    /// pass tries to hook it first.
    /// </summary>
    public class OjeSegalDeviceListener : BaseDeviceListener
    {
        public OjeSegalDeviceListener(List<DeviceInfo> devices, bool isTest) : base(devices, isTest) { }

        public override void DoPeriodicWork()
        {
            foreach (var controller in DeviceManager.DeviceControllers.OfType<OjeSegalDeviceController>())
            {
                var lines = controller.TryHook();
                if (lines != null)
                    Logger.OjeSegalGetInfoReturnedNumberOfLines(lines.Value);
            }
            base.DoPeriodicWork();
        }

        public override void Dispose()
        {
            var freed = DeviceManager.DeviceControllers.OfType<OjeSegalDeviceController>().All(x => x.Close());
            base.Dispose();
            Logger.DeviceListenerDisposeOj(freed);
        }
    }
}
