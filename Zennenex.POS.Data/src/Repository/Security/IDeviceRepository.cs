/*
 * Declares ConnectedDevice lookups by id, name, MAC, IP, Guid identifier or device id string, plus
 * the blocked-device list.
 */
using Zennenex.POS.Entity;
using System.Collections.Generic;

namespace Zennenex.POS.Data.Repository.Security
{
    public interface IDeviceRepository : Base.IRepository<ConnectedDevice>
    {
        ConnectedDevice GetDeviceById(int id);
        ConnectedDevice GetDeviceByName(string deviceName);
        ConnectedDevice GetDeviceByMacAddress(string macAddress);
        ConnectedDevice GetDeviceByIpAddress(string ipAddress);
        IEnumerable<ConnectedDevice> GetBlockedDevice();
        ConnectedDevice GetDeviceByIdentifier(System.Guid identifier);
        /// <summary>
        /// Takes a byte device category and returns an int lock id, not a device.
        /// </summary>
        int GetLastDeviceLockId(byte deviceCategory);
        ConnectedDevice GetDeviceByDeviceId(string deviceId);
    }
}
