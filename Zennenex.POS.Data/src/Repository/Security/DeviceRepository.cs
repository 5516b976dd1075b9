/*
 * Looks up single ConnectedDevice rows by id, IP address, MAC address, name, Guid identifier or
 * DeviceId, and lists the devices flagged Blocked. GetLastDeviceLockId gives the highest
 * LockDeviceId within one device category.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Zennenex.POS.Data.Context;
using Zennenex.POS.Entity;

namespace Zennenex.POS.Data.Repository.Security
{
    public class DeviceRepository : Base.Repository <ConnectedDevice>,IDeviceRepository
    {

        public DeviceRepository(ZennenexDbContext context) : base(context)
        {
        }

        public IEnumerable<ConnectedDevice> GetBlockedDevice()
        {
            return this.GetMany(d => d.Blocked);
        }

        public ConnectedDevice GetDeviceById(int id)
        {
            return this.Get(id);
        }

        public ConnectedDevice GetDeviceByIpAddress(string ipAddress)
        {
            // No ordering is passed, so if several devices share an address, which one is returned
            // is not fixed.
            return this.FirstOrDefault(d => d.IpAddress == ipAddress);
        }

        public ConnectedDevice GetDeviceByMacAddress(string macAddress)
        {
            return this.FirstOrDefault(d => d.MacAddress == macAddress);
        }

        public ConnectedDevice GetDeviceByName(string deviceName)
        {
            return this.FirstOrDefault(d => d.DeviceName == deviceName);
        }

        public ConnectedDevice GetDeviceByIdentifier(System.Guid identifier)
        {
            return this.FirstOrDefault(d => identifier.Equals(d.Identifier));
        }

        public int GetLastDeviceLockId(byte deviceCategory)
        {
            // Only devices whose DeviceCategory equals the argument are counted. With lock ids 4
            // and 9 in category 1 and 12 in category 2, category 1 gives 9.
            return this.Max(d => d.LockDeviceId,f=>f.DeviceCategory == deviceCategory);
        }

        public ConnectedDevice GetDeviceByDeviceId(string deviceId)
        {
            return FirstOrDefault(d => d.DeviceId == deviceId);
        }
    }
}
